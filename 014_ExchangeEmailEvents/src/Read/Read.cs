/*
 * Exposes the ExchangeEmailRead event and the parameters it is configured with. Execute builds an
 * ExchangeEmailReadActivity from the incoming activity and the context variables and returns the
 * result of its RunExchangeEmail. ExchangeEmailReadParameters carries the account, filter, folder
 * and move settings, and its attributes describe how each setting is shown as an input.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Exceptions.generic;
using Exceptions;
using Extensions;
using Logger;
using DataModels.Parameters;
using Microsoft.Exchange.WebServices.Data;
using System.Text.Json.Serialization;
using System.Text.Json;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Threading;
using Parser;
using ExchangeEmailEvents.Read.Methods;

namespace ExchangeEmailEvents.Read
{
    public class ExchangeEmailRead : IEvent
    {
        public string EventName { get; set; } = "ExchangeEmailRead";
        public string Description { get; set; } = "Exchange Email Read Event";

        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            var eventActivity = new ExchangeEmailReadActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunExchangeEmail(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            // MemberwiseClone makes a shallow copy that keeps the same event name and description.
            ExchangeEmailRead eventObject = (ExchangeEmailRead)this.MemberwiseClone();
            return eventObject;
        }
    }

    public class ExchangeEmailReadParameters
    {
        public Guid? IdNextActivityTrue { get; set; }

        public Guid? IdNextActivityFalse { get; set; }

        [DisplayName("User")]
        [InputType(InputTypes.TEXTBOX), ParameterWithVariables]
        public string? User { get; set; }

        /// <summary>
        /// Entered as a password input. Move passes this value through StringExtensions.Decrypt, so
        /// it holds the encrypted form.
        /// </summary>
        [DisplayName("Password")]
        [InputType(InputTypes.PASSWORD), ParameterWithVariables]
        public string? _Password { get; set; }

        [DisplayName("Domain")]
        [InputType(InputTypes.TEXTBOX), ParameterWithVariables]
        public string Domain { get; set; }

        /// <summary>
        /// TypeFilter and ValueFilter are the two columns of one selector table, type_filter and
        /// value_filter, and the type column takes its choices from combo_box_types.
        /// </summary>
        [DisplayName("Filter")]
        [InputType(InputTypes.SELECTOR_TABLE), TableOptions(new[] { "type_filter", "value_filter" }, new[] { "combo_box_types", "" })]
        public string? TypeFilter { get; set; }

        /// <summary>
        /// The underscored variants carry JsonIgnore, so they are not read from the JSON
        /// parameters.
        /// </summary>
        [JsonIgnore]
        public string? _TypeFilter { get; set; }

        [JsonIgnore]
        public string? __TypeFilter { get; set; }

        [InputType(InputTypes.SELECTOR_TABLE), TableOptions(new[] { "type_filter", "value_filter" }, new[] { "combo_box_types", "TYPE_VALUE" })]
        public string? ValueFilter { get; set; }

        [JsonIgnore]
        public string _ValueFilter { get; set; }

        /// <summary>
        /// Held as the text "False" by default rather than as a bool.
        /// </summary>
        [JsonIgnore]
        public string? allMails { get; set; } = "False";

        public string? MailFolder { get; set; } = "Inbox";

        public string? ResponseVariable { get; set; }

        /// <summary>
        /// The default "ArchiveFolder" is a name Move recognizes and maps to ArchiveRoot;
        /// unrecognized names move items to Inbox.
        /// </summary>
        public string? MoveTo { get; set; } = "ArchiveFolder";

    }
}
