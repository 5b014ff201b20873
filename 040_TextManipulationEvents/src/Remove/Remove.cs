/*
 * Runs the Remove text step: Execute turns the generic activity and the context's variables into a
 * RemoveActivity, whose RunRemove calls Methods.Remove.RemoveMethod and wraps its boolean in an
 * ActivityResult. The constructor must copy the activity's properties before it reads
 * ActivityParameters, and RunRemove depends on the _parameters that the constructor builds.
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

namespace TextManipulationEvents.Remove
{
    public class Remove : IEvent
    {
        public string EventName { get; set; } = "Remove";
        public string Description { get; set; } = "Remove Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new RemoveActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunRemove(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            Remove returnValue = (Remove)this.MemberwiseClone();

            return returnValue;
        }
    }
    internal class RemoveActivity : BaseActivity
    {
        private RemoveParameters _parameters;
        public RemoveActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies every public property of the incoming activity onto this instance by name.
            // The incoming runtime type must not have a property this class lacks, or GetProperty
            // yields null and SetValue throws.
            foreach (var property in activity.GetType().GetProperties())
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);

            RemoveParameters baseActivityParameters = JsonActivityParser.MapJsonToClass<RemoveParameters>(base.ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<RemoveParameters>(baseActivityParameters, variables, true);
        }
        public ActivityResult RunRemove(List<Variable> variables, ILogger logger)
        {
            try
            {
                // Text names a variable whose value is cast to string, so a non-string value
                // throws and reaches the general catch. The list passed by ref is the context's
                // own object, so edits to its contents persist.
                bool result = Methods.Remove.RemoveMethod(ref variables, (string)VariableExtensions.GetVariableValue(variables, _parameters.Text), _parameters._StartPosition, _parameters._EndPosition, _parameters._Length, _parameters.Output);
                return BuildActivityResult(result, false, SingleOutput, default, _parameters.IdNextActivityTrue);
            }
            catch (TextManipulationException f)
            {
                return BuildActivityResult(false, true, SingleOutput, default, _parameters.IdNextActivityTrue, default, f);
            }
            catch (Exception e)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, default, new TextManipulationException("Error al borrar texto.", e));
            }
        }
    }
}
