/*
 * Runs the Replace text step: Execute builds a ReplaceActivity from the generic activity and the
 * context's variables. RunReplace then passes the text, the search value, the replacement and the
 * output name to Methods.Replace.ReplaceMethod. Any exception from that call becomes a failed
 * result carrying a localized TextManipulationException. ReplaceParameters describes the
 * parameters the activity carries.
 */
using TextManipulationEvents.Methods;
using DataModels;
using DataModels.ExecutionContext.V1;
using Logger;
using Exceptions;
using Exceptions.generic;
using DataModels.Interfaces;
using Parser;
using System.Collections.Generic;
using DataModels.Parameters;
using System.Text.Json.Serialization;
using Translator;
using Extensions;

namespace TextManipulationEvents.Replace
{
    public class Replace : IEvent
    {
        public string EventName { get; set; } = "Replace";
        public string Description { get; set; } = "Replace Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            // A new activity is built on every call, so no parsed parameters carry over between
            // executions.
            var eventActivity = new ReplaceActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunReplace(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            Replace returnValue = (Replace)this.MemberwiseClone();

            return returnValue;
        }
    }
    internal class ReplaceActivity : BaseActivity
    {
        private ReplaceParameters _parameters;
        public ReplaceActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies each public property of the incoming activity onto this one by name, before
            // ActivityParameters is read on the next step.
            foreach (var property in activity.GetType().GetProperties())
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);

            ReplaceParameters baseActivityParameters = JsonActivityParser.MapJsonToClass<ReplaceParameters>(base.ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<ReplaceParameters>(baseActivityParameters, variables, true);
        }
        public ActivityResult RunReplace(List<Variable> variables, ILogger logger)
        {
            try
            {
                // A null _ReplaceNewValue is sent as an empty string, while _Text2 is sent as it
                // is, null included.
                bool result = Methods.Replace.ReplaceMethod(ref variables, (string)VariableExtensions.GetVariableValue(variables, _parameters.Text), _parameters._Text2, _parameters._ReplaceNewValue ?? "", _parameters.Output);
                return BuildActivityResult(result, false, SingleOutput, default, _parameters.IdNextActivityTrue);
            }
            catch (Exception e)
            {
                // Every failure, whatever its type, is wrapped with the localized generic message
                // and still names IdNextActivityTrue as the next activity.
                return BuildActivityResult(false, true, SingleOutput, default, _parameters.IdNextActivityTrue, default, new TextManipulationException(Localization.Translate("TextManipulation_ExceptionGeneric", "BasicPackageTranslator", null), e));
            }
        }
    }
    public class ReplaceParameters
    {
        /// <summary>
        /// Type-level name, display name, image, folder and type strings, shared by all instances
        /// and not tied to any single activity's parameters.
        /// </summary>
        public static string NameStatic = "Replace", DisplayNameStatic = "Replace", ImageSVGBase64Static = "", FolderStatic = "BasicPackage", TypeStatic = "Event";

        public Guid? IdNextActivityTrue { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Text2 and ReplaceNewValue are the serialized forms. Their underscore twins carry
        /// System.Text.Json's JsonIgnore, and RunReplace reads only the twins.
        /// </summary>
        [ParameterWithVariables]
        public string Text2 { get; set; }
        [JsonIgnore]
        public string _Text2 { get; set; }
        [ParameterWithVariables]
        public string ReplaceNewValue { get; set; }
        [JsonIgnore]
        public string _ReplaceNewValue { get; set; }
        public string Output { get; set; }
    }
}
