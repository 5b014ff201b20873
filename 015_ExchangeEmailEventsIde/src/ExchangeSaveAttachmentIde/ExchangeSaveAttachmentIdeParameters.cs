/*
 * Declares the inputs of an Exchange save-attachment event and arranges them for display.
 * Parameters builds one template per input, each bound to the given parent event. Groups places
 * each input in a group, matching it by the same name string. Both methods build new collections
 * on every call.
 */
using BasicPackageCommonData;
using CompoundDataModels.Events;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using Extensions.EventsIde;
using System.Collections.Generic;
using StaticMethods = DataModels.Parameters.StaticMethods;

namespace ExchangeEmailEventsIde.ExchangeSaveAttachmentIde
{
    public class ExchangeSaveAttachmentIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection p = new ParameterTemplateCollection();

            List<ParameterTemplate> p1 = new()
            {
                new ParameterTemplateVariable("MailVariable", InputTypes.Variable, null, "Indique nombre de la variable de Email", "Mail", parentEvent, null, false, new ParameterValidationParameters(true)),
                new ParameterTemplateVariable("DownloadPathAttachment", InputTypes.FolderPath, null,"","String",parentEvent,null,false,new ParameterValidationParameters(true,false,null,new List<string>(){"_folderPath"}))
            };
            p.AddRange(p1);
            return p;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection p = new ParameterGroupCollection();
            ParameterGroup p0 = new ParameterGroup("DataEntry", true);
            // The leaf name repeats the template name from Parameters, and the second argument is
            // its display label.
            p0.ParameterLeaves.Add(new ParameterGroupLeaf("MailVariable", "Mail Variable"));

            ParameterGroup p1 = new ParameterGroup("Out", true);
            p1.ParameterLeaves.Add(new ParameterGroupLeaf("DownloadPathAttachment", "Download Path Attachment"));

            // DataEntry is added before Out.
            p.Add(p0);
            p.Add(p1);

            return p;
        }
    }
}
