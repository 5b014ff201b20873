/*
 * Loads an XML file from disk into a workflow variable. XMLOpen.Execute builds an XMLOpenActivity,
 * whose constructor copies the incoming activity's properties and parses its JSON parameters
 * against the current variables. RunCreateDocumentEvent then calls the static XMLOpen, which
 * resolves the file name, loads the document and stores it through Methods.AddXMLVariable.
 * Failures inside the run step become error results rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Logger;
using Parser;

namespace XMLEvents.XMLOpen
{
    public class XMLOpen : IEvent
    {
        public string EventName { get; set; } = "XMLOpen";
        public string Description { get; set; } = "XML Open Event";

        public async Task<ActivityResult> Execute(
                IExecutionContextData contextExecutionData,
                BaseActivity activity,
                ILogger logger,
                CancellationToken cancellationToken)
        {
            // The constructor runs outside the try block in RunCreateDocumentEvent. Errors while
            // copying properties or parsing parameters therefore leave Execute as exceptions
            // instead of error results.
            XMLOpenActivity eventActivity = new XMLOpenActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunCreateDocumentEvent(contextExecutionData.Variables, logger);
        }
        
        public object Clone()
        {
            var result = (XMLOpen)MemberwiseClone();
            return result;
        }
    }

    class XMLOpenActivity : BaseActivity
    {
        private readonly XMLOpenParameters _parameters;

        public XMLOpenActivity(BaseActivity activity, List<Variable> variables)
        {
            // Each public property of the passed activity's runtime type must also exist,
            // writable, on this class; otherwise the lookup returns null or SetValue throws.
            foreach (var item in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(item.Name)!.SetValue(this, item.GetValue(activity, null), null);
            }
            
            var mappedObj = JsonActivityParser.MapJsonToClass<XMLOpenParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(mappedObj, variables)!;
        }

        public ActivityResult RunCreateDocumentEvent(List<Variable> variables, ILogger logger)
        {
            // Stays false when XMLOpen throws, so both catch paths report false.
            bool result = false;
            try
            {
                result = XMLOpen(ref variables, _parameters._Path!, _parameters._FileName!, _parameters.OutputVariableName!);
                
                return BuildActivityResult(result, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exceptions.generic.XMLException ex)
            {
                return BuildActivityResult(result, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, ex);
            }
            catch (Exception ex)
            {
                // Any other exception, such as malformed XML from Load, is wrapped in an
                // XMLException with the localized generic message, keeping the original as the
                // inner exception.
                return BuildActivityResult(result, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null,
                    new Exceptions.generic.XMLException(Translator.Localization.Translate("XML_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }
    
        public static bool XMLOpen(ref List<Variable> variables, string path, string fileName, string outputVariableName)
        {
            // Example: path "in" with file name "orders" gives in/orders.xml, while "ORDERS.XML"
            // keeps its name because the check ignores case.
            if (!fileName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)) fileName += ".xml";
            
            string filePath = System.IO.Path.Combine(path, fileName);

            // A missing file gets its own localized message instead of the generic one.
            if (!System.IO.File.Exists(filePath))
            {
                throw new Exceptions.generic.XMLException(Translator.Localization.Translate("XML_ExceptionFileDoesNotExist", "BasicPackageTranslator"));
            }
            
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(filePath);
            
            Methods.AddXMLVariable(ref variables, doc, outputVariableName);

            return true;
        }
    }

    public class XMLOpenParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        
        public string? OutputVariableName { get; set; }

        [DataModels.Parameters.ParameterWithVariables]
        public string? Path { get; set; }
        
        /// <summary>
        /// Ignored by System.Text.Json when deserializing; the run step reads this property, not
        /// Path.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public string? _Path{ get; set; }

        [DataModels.Parameters.ParameterWithVariables]
        public string? FileName { get; set; }
        
        [System.Text.Json.Serialization.JsonIgnore]
        public string? _FileName { get; set; }
    }
}
