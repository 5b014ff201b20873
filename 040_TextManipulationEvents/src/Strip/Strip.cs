/*
 * Runs the Strip text step. StripActivity copies the incoming activity and parses StripParameters
 * from its ActivityParameters. RunStrip then passes the looked-up text, the _Text2 value and the
 * output name to Methods.Strip.StripMethod. Its boolean becomes the result, and any exception
 * gives a failed result with a localized TextManipulationException.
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

namespace TextManipulationEvents.Strip
{
    public class Strip : IEvent
    {
        public string EventName { get; set; } = "Strip";
        public string Description { get; set; } = "Strip Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new StripActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunStrip(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            Strip returnValue = (Strip)this.MemberwiseClone();

            return returnValue;
        }
    }
    internal class StripActivity : BaseActivity
    {
        private StripParameters _parameters;
        public StripActivity(BaseActivity activity, List<Variable> variables)
        {
            // Reflection copy of each public property of the incoming activity, done before
            // ActivityParameters is read.
            foreach (var property in activity.GetType().GetProperties())
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);

            StripParameters baseActivityParameters = JsonActivityParser.MapJsonToClass<StripParameters>(base.ActivityParameters);
            // ParseActivity2 receives the mapped object and the variable list, with true as a
            // third argument. The object it returns replaces the one from MapJsonToClass.
            _parameters = JsonActivityParser.ParseActivity2<StripParameters>(baseActivityParameters, variables, true);
        }
        public ActivityResult RunStrip(List<Variable> variables, ILogger logger)
        {
            try
            {
                // Text is resolved through the variable list, while _Text2 and Output are passed
                // as stored strings.
                bool result = Methods.Strip.StripMethod(ref variables, (string)VariableExtensions.GetVariableValue(variables, _parameters.Text), _parameters._Text2, _parameters.Output);
                return BuildActivityResult(result, false, SingleOutput, default, _parameters.IdNextActivityTrue);
            }
            catch (Exception e)
            {
                // All exceptions are caught here and wrapped with the localized generic message;
                // the result still names IdNextActivityTrue.
                return BuildActivityResult(false, true, SingleOutput, default, _parameters.IdNextActivityTrue, default, new TextManipulationException(Localization.Translate("TextManipulation_ExceptionGeneric", "BasicPackageTranslator", null), e));
            }
        }
    }
    public class StripParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string Text { get; set; }
        [ParameterWithVariables]
        public string Text2 { get; set; }
        [JsonIgnore]
        public string _Text2 { get; set; }
        public string Output { get; set; }
    }
}
