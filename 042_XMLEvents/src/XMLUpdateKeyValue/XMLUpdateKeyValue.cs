/*
 * Changes the text of one node in an XML document held in a variable and writes the document back
 * to that variable. Execute builds an XMLUpdateKeyValueActivity, whose constructor copies
 * properties and parses JSON parameters. RunReadKeyValueDocumentVariableEvent calls the static
 * XMLReadFromVariable, which performs the update, and maps exceptions to error results. The change
 * stays in memory; XMLSaveAs is what writes a document to a file.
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

namespace XMLEvents.XMLUpdateKeyValue
{
    public class XMLUpdateKeyValue : IEvent
    {
        public string EventName { get; set; } = "XMLUpdateKeyValue";
        public string Description { get; set; } = "XML Update key value from variable Event";

        public async Task<ActivityResult> Execute(
                IExecutionContextData contextExecutionData,
                BaseActivity activity,
                ILogger logger,
                CancellationToken cancellationToken)
        {
            // Errors in the constructor, such as bad parameter JSON, occur before the run method's
            // try block and leave Execute as exceptions.
            XMLUpdateKeyValueActivity eventActivity = new XMLUpdateKeyValueActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunReadKeyValueDocumentVariableEvent(contextExecutionData.Variables, logger);
        }
        
        public object Clone()
        {
            var result = (XMLUpdateKeyValue)MemberwiseClone();
            return result;
        }
    }

    class XMLUpdateKeyValueActivity : BaseActivity
    {
        private readonly XMLUpdateKeyValueParameters _parameters;

        public XMLUpdateKeyValueActivity(BaseActivity activity, List<Variable> variables)
        {
            // Property copy by name; the source's properties must all exist and be writable here.
            foreach (var item in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(item.Name)!.SetValue(this, item.GetValue(activity, null), null);
            }
            
            var mappedObj = JsonActivityParser.MapJsonToClass<XMLUpdateKeyValueParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(mappedObj, variables)!;
        }

        public ActivityResult RunReadKeyValueDocumentVariableEvent(List<Variable> variables, ILogger logger)
        {
            bool result = false;
            try
            {
                // The new text comes from _KeyValue and the XPath from _Key; DocumentVariableName
                // is used as read.
                result = XMLReadFromVariable(ref variables,
                    _parameters.DocumentVariableName,
                    _parameters._Key!,
                    _parameters._KeyValue!);
                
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
    
        public static bool XMLReadFromVariable(ref List<Variable> variables, string? DocumentVariableName, string key, string keyValue)
        {
            // The cast fails with InvalidCastException if the variable holds something other than
            // an XmlDocument, which the generic catch reports.
            var doc = (System.Xml.XmlDocument?)variables.GetVariableValue(DocumentVariableName);
            if (doc == null)
            {
                throw new Exceptions.generic.XMLException(Translator.Localization.Translate("XML_ExceptionDocuemntDoesNotExist", "BasicPackageTranslator"));
            }
        
            // Only the first node matching the XPath key is changed; other matches keep their
            // text.
            System.Xml.XmlNode? node = doc.SelectSingleNode(key);

            if (node != null)
            {
                // Setting InnerText replaces all child nodes, including child elements, with one
                // text node. For example, an element a holding element b with text 1, updated to
                // "2", ends up holding only the text 2.
                node.InnerText = keyValue;
                // Stores the changed document under the same name it was read from, so later
                // events see the new value.
                variables.ModifyVariable(doc, DocumentVariableName);
            }
            else
            {
                // A key without a match changes nothing and is reported as an error.
                throw new Exceptions.generic.XMLException(Translator.Localization.Translate("XML_ExceptionKeyDoesNotExist", "BasicPackageTranslator"));
            }

            return true;
        }
    }

    public class XMLUpdateKeyValueParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        
        public string? DocumentVariableName { get; set; }

        [DataModels.Parameters.ParameterWithVariables]
        public string? Key { get; set; }
        
        [Newtonsoft.Json.JsonIgnore]
        public string? _Key{ get; set; }

        [DataModels.Parameters.ParameterWithVariables]
        public string? KeyValue { get; set; }
        
        [Newtonsoft.Json.JsonIgnore]
        public string? _KeyValue { get; set; }
    }
}
