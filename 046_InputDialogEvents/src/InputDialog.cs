using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using System.Threading;
using System.Threading.Tasks;

namespace InputDialogEvents
{
    public class InputDialog : IEvent
    {
        public string EventName { get; set; } = "InputDialog";
        public string Description { get; set; } = "Solicita un valor al usuario";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            return new InputDialogActivity(activity, contextExecutionData.Variables).RunInputDialog(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            InputDialog inputDialog = (InputDialog)MemberwiseClone();
            return inputDialog;
        }
    }
}
