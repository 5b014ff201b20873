/*
 * Exposes attachment saving as the "SaveAttachment" IEvent. Execute wraps the generic activity in
 * a SaveAttachmentActivity built from the context's variables and returns its result; Clone
 * returns a shallow MemberwiseClone.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;

namespace EmailEvents.SaveAttachment
{
    public class SaveAttachment : IEvent
    {
        public string EventName { get; set; } = "SaveAttachment";
        public string Description { get; set; } = "Save Attachment Event";

        /// <summary>
        /// Nothing is awaited, so the work runs synchronously and the cancellation token is not
        /// passed on.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity,
            ILogger logger, CancellationToken cancellationToken)
        {

            SaveAttachmentActivity eventActivity = new SaveAttachmentActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunSaveAttachment(contextExecutionData.Variables, logger);           
        }

        public object Clone()
        {
            var emailRecord = (SaveAttachment)this.MemberwiseClone();
            return emailRecord;
        }
    }
}
