using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Exceptions;
using Exceptions.generic;
using Logger;
using System.Threading.Tasks;
using DataModels;

namespace FilesEvents.Files.CreateFile
{
    /// <summary>
    /// Create a file configuration and execution event.
    /// </summary>
    public class CreateFile : DataModels.Interfaces.IEvent
    {
        /// <summary>
        /// Executes customized event logic.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, System.Threading.CancellationToken cancellationToken)
        {

            CreateFileActivity eventActivity = new CreateFileActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunCreate();

        }

        /// <summary>Makes a shallow copy of this event instance.</summary>
        /// <returns>Type: <see cref="T:System.Object" />  
        /// A new object that is a copy of this instance.</returns>
        /// <filterpriority>2</filterpriority>
        public object Clone()
        {
            CreateFile eventForClone = (CreateFile)this.MemberwiseClone();

            return eventForClone;
        }

        /// <summary>
        /// Holds event name.
        /// </summary>
        public string EventName { get; set; } = "CreateFile";

        /// <summary>
        /// Holds event description.
        /// </summary>
        public string Description { get; set; } = "Create file Events";
    }
}
