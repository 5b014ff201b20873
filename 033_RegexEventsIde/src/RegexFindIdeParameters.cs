/*
 * Describes the parameters of a regex find activity and how they are laid out in the editor.
 * Parameters builds the templates and binds the ones that read or write variables to the given
 * parent event. Groups sorts the same names into In and Out sections. AdvancedEditButton supplies
 * the fragment that opens the find assistant. Templates and group leaves are linked only by
 * matching name strings, so renaming one side means renaming the other.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using IDELibrary.Services;
using Microsoft.AspNetCore.Components;
using RegexEventsIde.RegexBuilderAssistant.Setters;
using RegexEventsIde.RegexFindIde;
using Translator;

namespace RegexEventsIde
{
    public static class RegexFindIdeParameters
    {
        /// <summary>
        /// Builds a new collection on every call, so callers can change the returned templates
        /// without affecting other events. Only the variable-aware templates get ParentEvent. The
        /// regular expression, Patterns and the three checkboxes are plain templates without it.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection p = new();

            // Templates are added in list order. MatchNumber has a minimum of 1, while Group has a
            // minimum of 0, where group 0 means the whole match. The two output variables are both
            // optional and differ only in type: String takes the result value, and RegexResult
            // takes the match result for use by other regex activities. Both carry the same OnLoad
            // list naming both of them, so a rename must change both lists.
            p.AddRange(
            [
                new ParameterTemplate
                {
                    // This entry is mandatory but created with IsEnabled false. In the replace
                    // assistant in this document, the same parameter name is written from the
                    // joined Patterns and the anchor flags rather than typed directly.
                    Name = "RegularExpression",
                    InputType = InputTypes.TextArea,
                    DefaultValue = null,
                    Description = "Regular expression to match in the text",
                    ParameterValidationParameters = new()
                    {
                        IsMandatory = true,
                        IsEnabled = false,
                
                    }

                },
                new ParameterTemplateEmbeddedVariable
                {
                    Name = "Text",
                    InputType = InputTypes.VariableOrTextArea,
                    DefaultValue = null,
                    Description = "Text",
                    ParentEvent = parentEvent,
                    ParameterValidationParameters = new()
                    {
                        IsMandatory = true,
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
                    ParameterValidationParameters = new()
                    {
                        IsMandatory = false,
                        OnLoad = new(){
                            "OutputVariable",
                            "RegexOutputVariable"
                        }
                    }
                },
                new ParameterTemplateVariable
                {
                    Name = "RegexOutputVariable",
                    InputType = InputTypes.Variable,
                    DefaultValue = null,
                    Description = "Variable with the result value",
                    Type = "RegexResult",
                    ParentEvent = parentEvent,
                    ParameterValidationParameters = new()
                    {
                        IsMandatory = false,
                        OnLoad = new(){
                            "OutputVariable",
                            "RegexOutputVariable"
                        }
                    }
                },
                new ParameterTemplate
                {
                    Name ="Patterns",
                    InputType = InputTypes.CompleteRegexParser,
                    DefaultValue = null,
                },
                new ParameterTemplate()
                {
                    Name = "StartOfString",
                    InputType= InputTypes.CheckBox,
                    DefaultValue = false,
                },
                new ParameterTemplate()
                {
                    Name = "EndOfString",
                    InputType= InputTypes.CheckBox,
                    DefaultValue = false,
                },
                new ParameterTemplate()
                {
                    Name = "IgnoreCase",
                    InputType= InputTypes.CheckBox,
                    DefaultValue = false,
                },
            ]);
            return p;
        }

        /// <summary>
        /// Every template from Parameters appears in exactly one group here: six under In and four
        /// under Out.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection p = new();

            ParameterGroup parameterGroup1 = new("In");
            //inputs
            parameterGroup1.ParameterLeaves.Add(new("RegularExpression", "Regular expression",
                "Regular expression to match in the text", true, false));

            parameterGroup1.ParameterLeaves.Add(new("Text", "Text", "Text"));
            // Patterns and the checkboxes get an empty label and description and pass false for
            // both trailing flags, unlike the RegularExpression leaf, which passes true for the
            // first.
            parameterGroup1.ParameterLeaves.Add(new("Patterns", "", "", false, false));
            parameterGroup1.ParameterLeaves.Add(new("StartOfString", "", "", false, false));
            parameterGroup1.ParameterLeaves.Add(new("EndOfString", "", "", false, false));
            parameterGroup1.ParameterLeaves.Add(new("IgnoreCase", "", "", false, false));


            //outputs
            ParameterGroup parameterGroup2 = new("Out");

            // Here MatchNumber and Group sit under Out, as the choice of which part of the result
            // to store, whereas the get-group activity lists them under In.
            parameterGroup2.ParameterLeaves.Add(new("MatchNumber", "Match number",
                "Match result to store"));

            parameterGroup2.ParameterLeaves.Add(new("Group", "Group",
                "Group of the result to store"));

            parameterGroup2.ParameterLeaves.Add(new("OutputVariable", "Output variable", "Variable where the value is stored"));
            // The RegexOutputVariable leaf is the one whose stored result the get-group activity's
            // RegexResult input can read.
            parameterGroup2.ParameterLeaves.Add(new("RegexOutputVariable", "Regex output variable", "Variable where the whole match result is stored to use in other Regex activities"));

            p.Add(parameterGroup1);
            p.Add(parameterGroup2);

            return p;
        }

        /// <summary>
        /// Each time the fragment renders, it opens a RegexFindAssistant at sequence 0 with no
        /// attributes, so the component gets its inputs only through cascading values or injected
        /// services.
        /// </summary>
        public static RenderFragment AdvancedEditButton() => (builder) =>
        {
            builder.OpenComponent<RegexFindAssistant>(0);
            builder.CloseComponent();
        };
    }
}
