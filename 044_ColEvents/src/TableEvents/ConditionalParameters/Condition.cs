/*
 * Models one comparison inside a condition group: a left operand, an operator name and a right
 * operand, each with an underscore-prefixed field for its resolved value. A condition keeps a
 * back-reference to its group, which is left out of JSON. Clone copies a condition into another
 * group while keeping its Id.
 */
using System;
using Newtonsoft.Json;
using DataModels;
using Parser;


namespace TableEvents.ConditionalParameters
{
    public class Condition
    {

        public Guid Id { get; set; }
        /// <summary>
        /// Excluded from JSON, so it is null after deserialization until the owning group sets it.
        /// </summary>
        [JsonIgnore]
        public ConditionGroup ConditionGroup { get; set; }
        public string CondInitial { get; set; }
        [JsonIgnore]
        public string _CondInitial { get; set; }

        public string Operator { get; set; }
        public string CondEnd { get; set; }
        [JsonIgnore]
        public string _CondEnd { get; set; }



        /// <summary>
        /// Leaves Id as Guid.Empty and every string null.
        /// </summary>
        public Condition()
        {
        }
        public Condition(ConditionGroup conditionGroup, string condInitial, string op, string condEnd)
        {
            ConditionGroup = conditionGroup;
            CondInitial = condInitial;
            Operator = op;
            CondEnd = condEnd;
            Id = Guid.NewGuid();
        }

        /// <summary>
        /// Creates a blank condition with empty strings and a new Id, as used when a group is first
        /// made.
        /// </summary>
        public Condition(ConditionGroup conditionGroup)
        {
            ConditionGroup = conditionGroup;
            CondInitial = "";
            Operator = "";
            CondEnd = "";
            Id = Guid.NewGuid();
        }


        /// <summary>
        /// The copy keeps the same Id and the already resolved values, but points to the given
        /// group.
        /// </summary>
        public Condition Clone(ConditionGroup newGroup)
        {
            return new Condition(newGroup)
            {
                Id = this.Id,
                CondInitial = this.CondInitial,
                _CondInitial = this._CondInitial,
                Operator = this.Operator,
                CondEnd = this.CondEnd,
                _CondEnd = this._CondEnd
            };
        }
    }

}
