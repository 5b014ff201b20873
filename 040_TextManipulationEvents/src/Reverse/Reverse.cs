/*
 * Runs the Reverse text step. Execute creates a ReverseActivity, whose constructor copies the
 * incoming activity and parses ReverseParameters from its ActivityParameters. RunReverse then
 * passes the looked-up text and the output name to Methods.Reverse.ReverseMethod. The returned
 * boolean becomes the result's first argument, and exceptions are caught and wrapped.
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

namespace TextManipulationEvents.Reverse
{
    public class Reverse : IEvent
    {
        public string EventName { get; set; } = "Reverse";
        public string Description { get; set; } = "Reverse Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ReverseActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunReverse(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            // MemberwiseClone gives a shallow copy; with only two string properties, the copy
            // shares nothing that can be changed in place.
            Reverse returnValue = (Reverse)this.MemberwiseClone();

            return returnValue;
        }
    }
    internal class ReverseActivity : BaseActivity
    {
        private ReverseParameters _parameters;
        public ReverseActivity(BaseActivity activity, List<Variable> variables)
        {
            // Reflection copy of every public property of the incoming activity, done before
            // ActivityParameters is read.
            foreach (var property in activity.GetType().GetProperties())
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);

            ReverseParameters baseActivityParameters = JsonActivityParser.MapJsonToClass<ReverseParameters>(base.ActivityParameters);
            // MapJsonToClass first builds ReverseParameters from ActivityParameters, then
            // ParseActivity2 receives that object with the variable list. The value it returns is
            // what RunReverse uses.
            _parameters = JsonActivityParser.ParseActivity2<ReverseParameters>(baseActivityParameters, variables, true);
        }
        public ActivityResult RunReverse(List<Variable> variables, ILogger logger)
        {
            try
            {
                // Text is a key into the variable list. The cast to string throws for any
                // non-string value, and that exception is wrapped by the catch below.
                bool result = Methods.Reverse.ReverseMethod(ref variables, (string)VariableExtensions.GetVariableValue(variables, _parameters.Text), _parameters.Output);
                return BuildActivityResult(result, false, SingleOutput, default, _parameters.IdNextActivityTrue);
            }
            catch (Exception e)
            {
                return BuildActivityResult(false, true, SingleOutput, default, _parameters.IdNextActivityTrue, default, new TextManipulationException(Localization.Translate("TextManipulation_ExceptionGeneric", "BasicPackageTranslator", null), e));
            }
        }
    }
    public class ReverseParameters
    {
        public static string NameStatic = "Reverse", DisplayNameStatic = "Reverse", ImageSVGBase64Static = "", FolderStatic = "BasicPackage", TypeStatic = "Event";

        /// <summary>
        /// The only forward link; both the success and the error result name this id.
        /// </summary>
        public Guid? IdNextActivityTrue { get; set; }
        public string Text { get; set; }
        public string Output { get; set; }
    }
}
