/*
 * Runs the ToUpper text step. ToUpperActivity copies the incoming activity and parses
 * ToUpperParameters. RunToUpper then passes the looked-up text and the output name to
 * Methods.ToUpper.ToUpperMethod, turning its boolean into the result. Any exception becomes a
 * failed result with a localized TextManipulationException.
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

namespace TextManipulationEvents.ToUpper
{
    public class ToUpper : IEvent
    {
        public string EventName { get; set; } = "ToUpper";
        public string Description { get; set; } = "ToUpper Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ToUpperActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunToUpper(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            ToUpper returnValue = (ToUpper)this.MemberwiseClone();

            return returnValue;
        }
    }
    internal class ToUpperActivity : BaseActivity
    {
        private ToUpperParameters _parameters;
        public ToUpperActivity(BaseActivity activity, List<Variable> variables)
        {
            // Reflection copy of each public property of the incoming activity, which has to run
            // before ActivityParameters is read.
            foreach (var property in activity.GetType().GetProperties())
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);

            ToUpperParameters baseActivityParameters = JsonActivityParser.MapJsonToClass<ToUpperParameters>(base.ActivityParameters);
            // MapJsonToClass builds the parameters from ActivityParameters, then ParseActivity2
            // gets them with the variable list; its result is kept in _parameters.
            _parameters = JsonActivityParser.ParseActivity2<ToUpperParameters>(baseActivityParameters, variables, true);
        }
        public ActivityResult RunToUpper(List<Variable> variables, ILogger logger)
        {
            try
            {
                // Text is a variable key whose value must be a string or null; any other type
                // makes the cast throw into the catch below.
                bool result = Methods.ToUpper.ToUpperMethod(ref variables, (string)VariableExtensions.GetVariableValue(variables, _parameters.Text), _parameters.Output);
                return BuildActivityResult(result, false, SingleOutput, default, _parameters.IdNextActivityTrue);
            }
            catch (Exception e)
            {
                // Wraps every exception with the localized generic message.
                return BuildActivityResult(false, true, SingleOutput, default, _parameters.IdNextActivityTrue, default, new TextManipulationException(Localization.Translate("TextManipulation_ExceptionGeneric", "BasicPackageTranslator", null), e));
            }
        }
    }
    public class ToUpperParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string Text { get; set; }
        public string Output { get; set; }
    }
}
