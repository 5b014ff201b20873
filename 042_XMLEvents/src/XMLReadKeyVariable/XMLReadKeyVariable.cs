/*
 * Reads one value from an XML document already held in a variable, such as one loaded by XMLOpen,
 * and stores the node's text in a string variable. Execute builds the activity, whose constructor
 * copies properties and parses JSON parameters. RunReadKeyValueDocumentVariableEvent calls
 * XMLReadFromVariable and turns its exceptions into error results. Unlike XMLReadKeyFile, nothing
 * is read from disk; the document's in-memory state is what is queried.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Extensions;
using Logger;
using Parser;

namespace XMLEvents.XMLReadKeyVariable
{
    public class XMLReadKeyVariable : IEvent
    {
        public string EventName { get; set; } = "XMLReadKeyDocumentVariable";
        public string Description { get; set; } = "XML Read key from variable Event";

        public async Task<ActivityResult> Execute(
                IExecutionContextData contextExecutionData,
                BaseActivity activity,
                ILogger logger,
                CancellationToken cancellationToken)
        {
            // Constructor errors escape Execute because they occur before the run method's try
            // block.
            XMLReadKeyVariableActivity eventActivity = new XMLReadKeyVariableActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunReadKeyValueDocumentVariableEvent(contextExecutionData.Variables, logger);
        }
        
        public object Clone()
        {
            var result = (XMLReadKeyVariable)MemberwiseClone();
            return result;
        }
    }

    class XMLReadKeyVariableActivity : BaseActivity
    {
        private readonly XMLReadKeyVariableParameters _parameters;

        public XMLReadKeyVariableActivity(BaseActivity activity, List<Variable> variables)
        {
            // Property copy by name; a property missing or read-only on this class makes the
            // constructor throw.
            foreach (var item in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(item.Name)!.SetValue(this, item.GetValue(activity, null), null);
            }
            
            var mappedObj = JsonActivityParser.MapJsonToClass<XMLReadKeyVariableParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(mappedObj, variables)!;
        }

        public ActivityResult RunReadKeyValueDocumentVariableEvent(List<Variable> variables, ILogger logger)
        {
            bool result = false;
            try
            {
                // DocumentVariableName is used as read from the JSON; only the key comes from its
                // underscored copy.
                result = XMLReadFromVariable(ref variables,
                    _parameters.DocumentVariableName,
                    _parameters._Key!,
                    _parameters.OutputVariableName!);
                
                return BuildActivityResult(result, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exceptions.generic.XMLException ex)
            {
                return BuildActivityResult(result, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, ex);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(result, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null,
                    new Exceptions.generic.XMLException(Translator.Localization.Translate("XML_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }
    
        public static bool XMLReadFromVariable(ref List<Variable> variables, string? DocumentVariableName, string key, string outputVariableName)
        {
            // The cast requires the variable to hold an XmlDocument. Any other value type throws
            // InvalidCastException, which the run method reports with the generic message.
            var doc = (System.Xml.XmlDocument?)variables.GetVariableValue(DocumentVariableName);
            // A null document is reported with the localized XML_ExceptionFileDoesNotExist
            // message.
            if (doc == null)
            {
                throw new Exceptions.generic.XMLException(Translator.Localization.Translate("XML_ExceptionFileDoesNotExist", "BasicPackageTranslator"));
            }

            // Key is an XPath expression; only the first matching node is used, and its InnerText
            // includes all descendant text.
            System.Xml.XmlNode? node = doc.SelectSingleNode(key);

            if (node != null)
            {
                Methods.AddKeyValueVariable(ref variables, node.InnerText, outputVariableName);
            }
            else
            {
                // No match is an error and leaves the output variable untouched.
                throw new Exceptions.generic.XMLException(Translator.Localization.Translate("XML_ExceptionKeyDoesNotExist", "BasicPackageTranslator"));
            }

            return true;
        }
    }

    public class XMLReadKeyVariableParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        
        public string? DocumentVariableName { get; set; }

        [DataModels.Parameters.ParameterWithVariables]
        public string? Key { get; set; }
        
        [System.Text.Json.Serialization.JsonIgnore]
        public string? _Key{ get; set; }

        public string? OutputVariableName { get; set; }
    }
}
