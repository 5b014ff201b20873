/*
 * Reads one value from an XML file on disk into a string variable. Execute builds an
 * XMLReadKeyFileActivity, which copies the incoming activity's properties and parses its JSON
 * parameters. RunReadKeyValueDocumentFileEvent then calls XMLReadFromFile. That method loads the
 * file, selects the node named by the key as an XPath expression and stores its inner text via
 * Methods.AddKeyValueVariable. The file is loaded on every run and the document itself is not
 * kept.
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

namespace XMLEvents.XMLReadKeyFile
{
    public class XMLReadKeyFile : IEvent
    {
        public string EventName { get; set; } = "XMLReadKeyDocumentFile";
        public string Description { get; set; } = "XML Read key from file Event";

        public async Task<ActivityResult> Execute(
                IExecutionContextData contextExecutionData,
                BaseActivity activity,
                ILogger logger,
                CancellationToken cancellationToken)
        {
            // Parameter parsing happens here, outside the run method's try block, so its
            // exceptions are not turned into error results.
            XMLReadKeyFileActivity eventActivity = new XMLReadKeyFileActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunReadKeyValueDocumentFileEvent(contextExecutionData.Variables, logger);
        }
        
        public object Clone()
        {
            var result = (XMLReadKeyFile)MemberwiseClone();
            return result;
        }
    }

    class XMLReadKeyFileActivity : BaseActivity
    {
        private readonly XMLReadKeyFileParameters _parameters;

        public XMLReadKeyFileActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies every public property by name; each must exist and be writable on this class,
            // or the copy throws.
            foreach (var item in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(item.Name)!.SetValue(this, item.GetValue(activity, null), null);
            }
            
            var mappedObj = JsonActivityParser.MapJsonToClass<XMLReadKeyFileParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(mappedObj, variables)!;
        }

        public ActivityResult RunReadKeyValueDocumentFileEvent(List<Variable> variables, ILogger logger)
        {
            // Remains false if XMLReadFromFile throws, so every error result carries false.
            bool result = false;
            try
            {
                result = XMLReadFromFile(ref variables, _parameters._Path!, _parameters._FileName!, _parameters._Key!, _parameters.OutputVariableName!);
                
                return BuildActivityResult(result, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exceptions.generic.XMLException ex)
            {
                return BuildActivityResult(result, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, ex);
            }
            catch (Exception ex)
            {
                // Wraps anything else, such as an invalid XPath key or unreadable XML, in an
                // XMLException with the generic localized message and the original as the inner
                // exception.
                return BuildActivityResult(result, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null,
                    new Exceptions.generic.XMLException(Translator.Localization.Translate("XML_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }
    
        public static bool XMLReadFromFile(ref List<Variable> variables, string path, string fileName, string key, string outputVariableName)
        {
            // A name without the extension, in any case, gets ".xml" appended: "config" becomes
            // "config.xml", and "config.XML" is left as is.
            if (!fileName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)) fileName += ".xml";
            
            string filePath = System.IO.Path.Combine(path, fileName);
    
            if (!System.IO.File.Exists(filePath))
            {
                throw new Exceptions.generic.XMLException(Translator.Localization.Translate("XML_ExceptionFileDoesNotExist", "BasicPackageTranslator"));
            }

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(filePath);
            // SelectSingleNode returns only the first match: for key "/root/item" with two item
            // elements, the first one's text is stored. InnerText joins the text of all
            // descendants.
            System.Xml.XmlNode? node = doc.SelectSingleNode(key);

            if (node != null)
            {
                Methods.AddKeyValueVariable(ref variables, node.InnerText, outputVariableName);
            }
            else
            {
                // A key that matches nothing is an error rather than an empty value, and no
                // variable is written.
                throw new Exceptions.generic.XMLException(Translator.Localization.Translate("XML_ExceptionKeyDoesNotExist", "BasicPackageTranslator"));
            }

            return true;
        }
    }

    public class XMLReadKeyFileParameters
    {
        public Guid? IdNextActivityTrue { get; set; }

        [DataModels.Parameters.ParameterWithVariables]
        public string? Path { get; set; }
        
        [System.Text.Json.Serialization.JsonIgnore]
        public string? _Path{ get; set; }

        [DataModels.Parameters.ParameterWithVariables]
        public string? FileName { get; set; }
        
        [System.Text.Json.Serialization.JsonIgnore]
        public string? _FileName { get; set; }

        /// <summary>
        /// The run step reads this through _Key; the JsonIgnore on the underscored copies keeps
        /// them out of JSON deserialization.
        /// </summary>
        [DataModels.Parameters.ParameterWithVariables]
        public string? Key { get; set; }
        
        [System.Text.Json.Serialization.JsonIgnore]
        public string? _Key{ get; set; }

        public string? OutputVariableName { get; set; }
    }
}
