/*
 * Runs the ToLower text step. Execute builds a ToLowerActivity from the generic activity and the
 * context's variables. RunToLower then passes the looked-up text and the output name to
 * Methods.ToLower.ToLowerMethod and reports its boolean. Any exception gives a failed result
 * carrying a localized TextManipulationException.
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

namespace TextManipulationEvents.ToLower
{
    public class ToLower : IEvent
    {
        public string EventName { get; set; } = "ToLower";
        public string Description { get; set; } = "ToLower Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            // A new activity is built per call, so parameters are parsed afresh against the
            // current variable list each time.
            var eventActivity = new ToLowerActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunToLower(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            ToLower returnValue = (ToLower)this.MemberwiseClone();

            return returnValue;
        }
    }
    internal class ToLowerActivity : BaseActivity
    {
        private ToLowerParameters _parameters;
        public ToLowerActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies every public property of the incoming activity by name. The incoming runtime
            // type must not have a property this class lacks, or GetProperty yields null and
            // SetValue throws.
            foreach (var property in activity.GetType().GetProperties())
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);

            ToLowerParameters baseActivityParameters = JsonActivityParser.MapJsonToClass<ToLowerParameters>(base.ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<ToLowerParameters>(baseActivityParameters, variables, true);
        }
        public ActivityResult RunToLower(List<Variable> variables, ILogger logger)
        {
            try
            {
                // Text names a variable, and the cast to string throws for a non-string value. The
                // ref list is the context's own object, so writes to its contents persist.
                bool result = Methods.ToLower.ToLowerMethod(ref variables, (string)VariableExtensions.GetVariableValue(variables, _parameters.Text), _parameters.Output);
                return BuildActivityResult(result, false, SingleOutput, default, _parameters.IdNextActivityTrue);
            }
            catch (Exception e)
            {
                // The error result still names IdNextActivityTrue and carries the localized
                // generic message.
                return BuildActivityResult(false, true, SingleOutput, default, _parameters.IdNextActivityTrue, default, new TextManipulationException(Localization.Translate("TextManipulation_ExceptionGeneric", "BasicPackageTranslator", null), e));
            }
        }
    }
    public class ToLowerParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string Text { get; set; }
        public string Output { get; set; }
    }
}
