using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Exceptions;
using Exceptions.generic;
using Logger;
using System.Threading.Tasks;
using DataModels;

using Parser;
using Translator;

namespace FilesEvents.Files.CopyFile
{
    /// <summary>
    /// Copy file configuration and execution event.
    /// </summary>
    public class CopyFile : DataModels.Interfaces.IEvent
    {
        /// <summary>
        /// Executes customized event logic.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, System.Threading.CancellationToken cancellationToken)
        {

            CopyFileActivity eventActivity = new CopyFileActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunCopy(contextExecutionData.ProjectPath, logger);

        }

        /// <summary>Makes a shallow copy of this event instance.</summary>
        /// <returns>Type: <see cref="T:System.Object" />  
        /// A new object that is a copy of this instance.</returns>
        /// <filterpriority>2</filterpriority>
        public object Clone()
        {
            CopyFile eventForClone = (CopyFile)this.MemberwiseClone();

            return eventForClone;
        }

        /// <summary>
        /// Holds event name.
        /// </summary>
        public string EventName { get; set; } = "CopyFile";

        /// <summary>
        /// Holds event description.
        /// </summary>
        public string Description { get; set; } = "Copy file Events";
    }
}
