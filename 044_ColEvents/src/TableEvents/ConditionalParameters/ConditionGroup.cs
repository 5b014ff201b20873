/*
 * Groups conditions under one builder. A new group starts with one blank condition, and removing
 * the last one removes the group from its builder. Clone builds a copy with the same Id under
 * another builder, cloning each condition into it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TableEvents.ConditionalParameters
{
    public class ConditionGroup
    {
        public Guid Id { get; set; }
        /// <summary>
        /// Excluded from JSON, so it is null after deserialization until set again.
        /// </summary>
        [JsonIgnore]
        public ConditionBuilder ConditionBuilder { get; set; }
        public List<Condition> Conditions { get; set; }



        /// <summary>
        /// Leaves Conditions null and Id as Guid.Empty.
        /// </summary>
        public ConditionGroup()
        {

        }
        public ConditionGroup(ConditionBuilder conditionBuilder)
        {
            ConditionBuilder = conditionBuilder;
            // Starting with one blank condition keeps a fresh group non-empty.
            this.Conditions = new List<Condition>() { new Condition(this) };
            Id = Guid.NewGuid();
        }


        public ConditionGroup Clone(ConditionBuilder newBuilder)
        {
            // The constructor adds a blank condition, so Conditions is replaced with an empty list
            // before the originals are copied in.
            var newGroup = new ConditionGroup(newBuilder)
            {
                Id = this.Id,
                Conditions = new List<Condition>()
            };
            foreach (var condition in this.Conditions)
            {
                newGroup.Conditions.Add(condition.Clone(newGroup));
            }
            return newGroup;
        }

        public void AddCondition(string CondInitial, string Operator, string CondEnd)
        {
            this.Conditions.Add(new Condition(this, CondInitial, Operator, CondEnd));
        }
        /// <summary>
        /// Adds the condition without changing its ConditionGroup. ConditionBuilder.MoveCondition
        /// sets that reference before calling here.
        /// </summary>
        public void AddCondition(Condition condition)
        {
            this.Conditions.Add(condition);

        }
        public void RemoveCondition(Condition condition)
        {
            this.Conditions.Remove(condition);
            // Emptying the group removes it from its builder, which requires ConditionBuilder to
            // be set.
            if (this.Conditions.Count == 0) this.ConditionBuilder.RemoveGroup(this);
        }

        public void MoveCondition(Condition condition, ConditionGroup destinationGroup)
        {
            ConditionBuilder.MoveCondition(condition, this, destinationGroup);
        }
    }
}
