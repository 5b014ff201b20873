/*
 * Holds a list of condition groups and lets groups be added or removed and conditions moved
 * between them. Groups and conditions keep back-references to their owner. Clone rebuilds the
 * whole tree so that every reference in the copy points into the copy.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Security.Policy;

namespace TableEvents.ConditionalParameters
{
    public class ConditionBuilder
    {
        /// <summary>
        /// A new builder has no groups; groups are added only through AddGroup, Clone or direct
        /// list edits.
        /// </summary>
        public List<ConditionGroup> ConditionGroups;

        public ConditionBuilder()
        {
            ConditionGroups = new List<ConditionGroup>();
        }

        public void AddGroup()
        {
            // Each new group starts with one blank condition.
            ConditionGroups.Add(new ConditionGroup(this));
        }

        /// <summary>
        /// Both groups must be in ConditionGroups, or FirstOrDefault yields null and the call
        /// throws. Removing the source's last condition also removes the source group.
        /// </summary>
        public void MoveCondition(Condition condition, ConditionGroup initialConditionGroup, ConditionGroup destinationConditionGroup)
        {
            ConditionGroups.Where(cg => cg == initialConditionGroup).FirstOrDefault().RemoveCondition(condition);
            condition.ConditionGroup = destinationConditionGroup;
            ConditionGroups.Where(cg => cg == destinationConditionGroup).FirstOrDefault().AddCondition(condition);
        }

        public void RemoveGroup(ConditionGroup group)
        {

            ConditionGroups.Remove(group);
        }

        /// <summary>
        /// Deep copy: each group and condition is cloned with its Id, and back-references are
        /// rebound to newBuilder.
        /// </summary>
        public ConditionBuilder Clone()
        {
            var newBuilder = new ConditionBuilder();
            foreach (var group in this.ConditionGroups)
            {
                var newGroup = group.Clone(newBuilder);
                newBuilder.ConditionGroups.Add(newGroup);
            }
            return newBuilder;
        }
    }
}
