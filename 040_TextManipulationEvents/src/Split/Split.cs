/*
 * Runs the Split text step: Execute builds a SplitActivity, and RunSplit hands the text, delimiter
 * and position plus two output names to Methods.Split.SplitMethod, reporting its boolean as the
 * result. The text is passed straight from _Text, not looked up in the variable list with
 * GetVariableValue.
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
using Newtonsoft.Json;
using Translator;
using Extensions;

namespace TextManipulationEvents.Split
{
    public class Split : IEvent
    {
        public string EventName { get; set; } = "Split";
        public string Description { get; set; } = "Split Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new SplitActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunSplit(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            Split returnValue = (Split)this.MemberwiseClone();

            return returnValue;
        }
    }
    internal class SplitActivity : BaseActivity
    {
        private SplitParameters _parameters;
        public SplitActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies each public property of the incoming activity by name; this must finish
            // before ActivityParameters is read below.
            foreach (var property in activity.GetType().GetProperties())
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);

            SplitParameters baseActivityParameters = JsonActivityParser.MapJsonToClass<SplitParameters>(base.ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<SplitParameters>(baseActivityParameters, variables, true);
        }
        public ActivityResult RunSplit(List<Variable> variables, ILogger logger)
        {
            try
            {
                // Two outputs are named here, OutputList then OutputPosition, which is the reverse
                // of their declaration order in SplitParameters.
                bool result = Methods.Split.SplitMethod(ref variables, _parameters._Text, _parameters._Delimiter, _parameters._Position, _parameters.OutputList, _parameters.OutputPosition);
                return BuildActivityResult(result, false, SingleOutput, default, _parameters.IdNextActivityTrue);
            }
            catch (Exception e)
            {
                // All exceptions get the same localized generic message, and the original
                // exception is passed along with it.
                return BuildActivityResult(false, true, SingleOutput, default, _parameters.IdNextActivityTrue, default, new TextManipulationException(Localization.Translate("TextManipulation_ExceptionGeneric", "BasicPackageTranslator", null), e));
            }
        }
    }
    public class SplitParameters
    {
        public static string NameStatic = "Split", DisplayNameStatic = "Split", ImageSVGBase64Static = "", FolderStatic = "BasicPackage", TypeStatic = "Event";

        public Guid? IdNextActivityTrue { get; set; }
        /// <summary>
        /// Each [ParameterWithVariables] string is paired with an underscore twin. Here JsonIgnore
        /// is the Newtonsoft attribute, so it affects Newtonsoft serialization only. RunSplit reads
        /// only the twins.
        /// </summary>
        [ParameterWithVariables]
        public string Text { get; set; }
        [JsonIgnore]
        public string _Text { get; set; }
        [ParameterWithVariables]
        public string Delimiter { get; set; }
        [JsonIgnore]
        public string _Delimiter { get; set; }
        [ParameterWithVariables]
        public string Position { get; set; }
        /// <summary>
        /// _Position is an int while Position is a string, so whatever fills it must convert the
        /// text; it stays 0 if nothing does.
        /// </summary>
        [JsonIgnore]
        public int _Position { get; set; }
        public string OutputPosition { get; set; }
        public string OutputList { get; set; }
    }
}
