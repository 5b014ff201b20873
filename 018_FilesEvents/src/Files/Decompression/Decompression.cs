using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;

using Exceptions;
using Exceptions.generic;

using Logger;

using System.Threading.Tasks;
using DataModels;


using System;
using Parser;
using Translator;

namespace FilesEvents.Files.Decompression
{
    /// <summary>
    /// Decompression file configuration and execution event.
    /// </summary>
    public class Decompression : DataModels.Interfaces.IEvent
    {

        /// <summary>
        /// Executes customized event logic.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, System.Threading.CancellationToken cancellationToken)
        {

            DecompressionActivity eventActivity = new DecompressionActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunDecompress(contextExecutionData.Variables, logger);
        }

        /// <summary>Makes a shallow copy of this event instance.</summary>
        /// <returns>Type: <see cref="T:System.Object" />  
        /// A new object that is a copy of this instance.</returns>
        /// <filterpriority>2</filterpriority>
        public object Clone()
        {
            Decompression eventForClone = (Decompression)this.MemberwiseClone();

            return eventForClone;
        }

        /// <summary>
        /// Holds event name.
        /// </summary>
        public string EventName { get; set; } = "Decompression";

        /// <summary>
        /// Holds event description.
        /// </summary>
        public string Description { get; set; } = "Decompression file Events";
    }
}
