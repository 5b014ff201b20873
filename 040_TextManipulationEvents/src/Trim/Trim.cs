/*
 * Runs the Trim text step. RunTrim resolves Text through the variable list and passes it with the
 * _TrimType string and the output name to Methods.Trim.TrimMethod, reporting the returned boolean.
 * The constructor must first copy the incoming activity and parse TrimParameters from its
 * ActivityParameters.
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

namespace TextManipulationEvents.Trim
{
    public class Trim : IEvent
    {
        public string EventName { get; set; } = "Trim";
        public string Description { get; set; } = "Trim Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new TrimActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunTrim(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            Trim returnValue = (Trim)this.MemberwiseClone();

            return returnValue;
        }
    }
    internal class TrimActivity : BaseActivity
    {
        private TrimParameters _parameters;
        public TrimActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies each public property of the incoming activity onto this instance by name,
            // before ActivityParameters is read.
            foreach (var property in activity.GetType().GetProperties())
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);

            TrimParameters baseActivityParameters = JsonActivityParser.MapJsonToClass<TrimParameters>(base.ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<TrimParameters>(baseActivityParameters, variables, true);
        }
        public ActivityResult RunTrim(List<Variable> variables, ILogger logger)
        {
            try
            {
                // _TrimType is passed as a string and is not parsed here; the values it may take
                // are decided inside TrimMethod.
                bool result = Methods.Trim.TrimMethod(ref variables, (string)VariableExtensions.GetVariableValue(variables, _parameters.Text), _parameters._TrimType, _parameters.Output);
                return BuildActivityResult(result, false, SingleOutput, default, _parameters.IdNextActivityTrue);
            }
            catch (Exception e)
            {
                // Any exception gives a failed result with the localized generic message, still
                // naming IdNextActivityTrue.
                return BuildActivityResult(false, true, SingleOutput, default, _parameters.IdNextActivityTrue, default, new TextManipulationException(Localization.Translate("TextManipulation_ExceptionGeneric", "BasicPackageTranslator", null), e));
            }
        }
    }
    public class TrimParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// TrimType is the serialized form; _TrimType carries JsonIgnore and is the copy RunTrim
        /// reads.
        /// </summary>
        [ParameterWithVariables]
        public string TrimType { get; set; }
        [JsonIgnore]
        public string _TrimType { get; set; }
        /// <summary>
        /// Name of the output, passed unchanged to TrimMethod.
        /// </summary>
        public string Output { get; set; }
    }
}
