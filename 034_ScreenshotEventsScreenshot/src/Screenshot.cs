/*
 * Exposes the screenshot step as an IEvent. Execute ignores the cancellation token and, although
 * declared async, synchronously hands the activity and the context's variables to
 * ScreenshotActivity and returns its result.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Exceptions;
using Exceptions.generic;
using Logger;
using Newtonsoft.Json;
using Parser;
using System.Drawing.Imaging;
using System.Threading;
using System.Threading.Tasks;
using Translator;

namespace ScreenshotEvents.Screenshot {
	public class Screenshot : IEvent {
		public string Description { get; set; }
		public string EventName { get; set; } = "Screenshot";
		public async Task<ActivityResult> Execute(
		   IExecutionContextData contextExecutionData,
		   BaseActivity activity,
		   ILogger logger,
		   CancellationToken cancellationToken) {
			return new ScreenshotActivity(activity, contextExecutionData.Variables).RunScreenshot(contextExecutionData.Variables, logger);
		}

		public object Clone() {
			// MemberwiseClone copies both string properties by reference, which is enough here
			// because strings are immutable.
			Screenshot f = (Screenshot)MemberwiseClone();
			return f;
		}
	}
}
