/*
 * Runs the Substring text step. RunSubstring resolves Text through the variable list and passes it
 * to Methods.Substring.SubstringMethod, together with the integer _Position and _SubstringLength
 * and the output name. The constructor must have copied the incoming activity and parsed
 * SubstringParameters before RunSubstring runs.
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

namespace TextManipulationEvents.Substring
{
    public class Substring : IEvent
    {
        public string EventName { get; set; } = "Substring";
        public string Description { get; set; } = "Substring Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new SubstringActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunSubstring(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            Substring returnValue = (Substring)this.MemberwiseClone();

            return returnValue;
        }
    }
    internal class SubstringActivity : BaseActivity
    {
        private SubstringParameters _parameters;
        public SubstringActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies every public property of the incoming activity onto this instance by name,
            // before ActivityParameters is read.
            foreach (var property in activity.GetType().GetProperties())
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);

            SubstringParameters baseActivityParameters = JsonActivityParser.MapJsonToClass<SubstringParameters>(base.ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<SubstringParameters>(baseActivityParameters, variables, true);
        }
        public ActivityResult RunSubstring(List<Variable> variables, ILogger logger)
        {
            try
            {
                // The two integers are passed as held in _parameters. When nothing has assigned
                // them they are -1, per the initializers in SubstringParameters.
                bool result = Methods.Substring.SubstringMethod(ref variables, (string)VariableExtensions.GetVariableValue(variables, _parameters.Text), _parameters._Position, _parameters._SubstringLength, _parameters.Output);
                return BuildActivityResult(result, false, SingleOutput, default, _parameters.IdNextActivityTrue);
            }
            catch (Exception e)
            {
                // Any exception, cast failures included, becomes a failed result with the
                // localized generic message.
                return BuildActivityResult(false, true, SingleOutput, default, _parameters.IdNextActivityTrue, default, new TextManipulationException(Localization.Translate("TextManipulation_ExceptionGeneric", "BasicPackageTranslator", null), e));
            }
        }
    }
    public class SubstringParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string Text { get; set; }
        [ParameterWithVariables]
        public string Position {  get; set; }
        /// <summary>
        /// Defaults to -1 rather than 0, so an unassigned position differs from position 0.
        /// Position itself is a string and must be converted to fill this.
        /// </summary>
        [JsonIgnore]
        public int _Position {  get; set; } = -1;
        [ParameterWithVariables]
        public string SubstringLength { get; set; }
        /// <summary>
        /// Same -1 default as _Position, so an unset length differs from a length of 0.
        /// </summary>
        [JsonIgnore]
        public int _SubstringLength { get; set; } = -1;
        public string Output { get; set; }
    }
}
