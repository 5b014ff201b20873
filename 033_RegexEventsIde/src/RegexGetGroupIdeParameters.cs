/*
 * Declares the parameters and editor layout for a regex get-group activity: a RegexResult input
 * variable, a match number, a group index and a String output variable. Parameters builds the
 * templates, each bound to the parent event. Groups places them into In and Out sections by
 * matching name.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace RegexEventsIde
{
    public static class RegexGetGroupIdeParameters
    {
        /// <summary>
        /// A new collection is built per call. Unlike the find activity, every template here
        /// receives the parent event, the String output is mandatory, and there is no RegexResult
        /// output.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection p =
            [
                new ParameterTemplateVariable
                {
                    // This uses the same type string as the find activity's RegexOutputVariable,
                    // so a result stored there matches this input.
                    Name = "RegexInputVariable",
                    InputType = InputTypes.Variable,
                    DefaultValue = null,
                    Description = "RegexInputVariable",
                    ParentEvent = parentEvent,
                    Type = "RegexResult",
                    ParameterValidationParameters = new()
                    {
                        IsMandatory = true
                    }
                },
                new ParameterTemplateEmbeddedVariable
                {
                    Name = "MatchNumber",
                    InputType = InputTypes.VariableOrTextArea,
                    DefaultValue = null,
                    Description = "Match to store",
                    ParentEvent = parentEvent,
                    ParameterValidationParameters = new()
                    {
                        MinVal = 1
                    }
                },
                new ParameterTemplateEmbeddedVariable
                {
                    Name = "Group",
                    InputType = InputTypes.VariableOrTextArea,
                    DefaultValue = null,
                    Description = "Group of the result (0 = whole match)",
                    ParentEvent = parentEvent,
                    ParameterValidationParameters = new()
                    {
                        MinVal = 0
                    }
                },
                new ParameterTemplateVariable
                {
                    Name = "OutputVariable",
                    InputType = InputTypes.Variable,
                    DefaultValue = null,
                    Description = "Variable with the result value",
                    Type = "String",
                    ParentEvent = parentEvent,
                    ParameterValidationParameters = new ()
                    {
                        IsMandatory = true
                    }
                },
            ];

            return p;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection p = new();
            // Both groups are declared in one statement. The input variable and both selectors go
            // into In, and only the output goes into Out.
            ParameterGroup parameterGroup1 = new("In"), parameterGroup2 = new("Out");

            //inputs
            parameterGroup1.ParameterLeaves.Add(new("RegexInputVariable", "Regex Input Variable",
                "Regex Input Variable"));

            // MatchNumber counts from 1 and Group from 0, following the templates' MinVal values,
            // where group 0 is the whole match.
            parameterGroup1.ParameterLeaves.Add(new("MatchNumber", "Match number",
                "Match result to store"));

            parameterGroup1.ParameterLeaves.Add(new("Group", "Group",
                "Group of the result to store"));


            //outputs
            parameterGroup2.ParameterLeaves.Add(new("OutputVariable", "Output variable", "Variable where the value is stored"));

            p.Add(parameterGroup1);
            p.Add(parameterGroup2);

            return p;
        }
    }
}
