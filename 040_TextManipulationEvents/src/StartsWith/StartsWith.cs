/*
 * Runs the StartsWith check as a branch. RunStartsWith passes the looked-up text and _Text2 to
 * Methods.StartsWith.StartsWithMethod and picks the next activity from its boolean:
 * IdNextActivityTrue on true, IdNextActivityFalse on false. No output variable is named, so the
 * outcome is carried only by the branch taken.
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

namespace TextManipulationEvents.StartsWith
{
    public class StartsWith : IEvent
    {
        public string EventName { get; set; } = "StartsWith";
        public string Description { get; set; } = "Starts With Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new StartsWithActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunStartsWith(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            StartsWith returnValue = (StartsWith)this.MemberwiseClone();

            return returnValue;
        }
    }
    internal class StartsWithActivity : BaseActivity
    {
        private StartsWithParameters _parameters;
        public StartsWithActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);

            StartsWithParameters baseActivityParameters = JsonActivityParser.MapJsonToClass<StartsWithParameters>(base.ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<StartsWithParameters>(baseActivityParameters, variables, true);
        }
        public ActivityResult RunStartsWith(List<Variable> variables, ILogger logger)
        {
            try
            {
                // Text is resolved through the variable list and cast to string, while _Text2 is
                // passed as stored.
                bool result = Methods.StartsWith.StartsWithMethod(ref variables, (string)VariableExtensions.GetVariableValue(variables, _parameters.Text), _parameters._Text2);
                if (result)
                    return BuildActivityResult(true, false, false, default, _parameters.IdNextActivityTrue);
                else
                    return BuildActivityResult(false, false, SingleOutput, default, default, _parameters.IdNextActivityFalse);

            }
            catch (Exception e)
            {
                // An exception routes through IdNextActivityTrue, not IdNextActivityFalse.
                return BuildActivityResult(false, true, SingleOutput, default, _parameters.IdNextActivityTrue, default, new TextManipulationException(Localization.Translate("TextManipulation_ExceptionGeneric", "BasicPackageTranslator", null), e));
            }
        }
    }
    public class StartsWithParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        /// <summary>
        /// Used only when the check returns false without throwing.
        /// </summary>
        public Guid? IdNextActivityFalse { get; set; }
        public string Text { get; set; }
        [ParameterWithVariables]
        public string Text2 { get; set; }
        [JsonIgnore]
        public string _Text2 { get; set; }
    }
}
