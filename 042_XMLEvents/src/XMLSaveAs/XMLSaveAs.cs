/*
 * Writes an XML document held in a variable to a file. Execute builds an XMLSaveAsActivity, whose
 * constructor copies the incoming activity's properties and parses JSON parameters. RunSaveAsEvent
 * calls XMLSaveAsFile and converts any exception into an error result. The variable list is only
 * read here, not changed.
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

namespace XMLEvents.XMLSaveAs
{
    public class XMLSaveAs : IEvent
    {
        public string EventName { get; set; } = "XMLSaveAs";
        public string Description { get; set; } = "XML Save file";

        public async Task<ActivityResult> Execute(
                IExecutionContextData contextExecutionData,
                BaseActivity activity,
                ILogger logger,
                CancellationToken cancellationToken)
        {
            // The constructor runs before RunSaveAsEvent's try block, so parsing failures
            // propagate from Execute.
            XMLSaveAsActivity eventActivity = new XMLSaveAsActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunSaveAsEvent(contextExecutionData.Variables, logger);
        }
        
        public object Clone()
        {
            var result = (XMLSaveAs)MemberwiseClone();
            return result;
        }
    }

    class XMLSaveAsActivity : BaseActivity
    {
        private readonly XMLSaveAsParameters _parameters;

        public XMLSaveAsActivity(BaseActivity activity, List<Variable> variables)
        {
            // Each public property of the source activity is copied by name and must exist,
            // writable, on this class.
            foreach (var item in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(item.Name)!.SetValue(this, item.GetValue(activity, null), null);
            }
            
            var mappedObj = JsonActivityParser.MapJsonToClass<XMLSaveAsParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(mappedObj, variables)!;
        }

        public ActivityResult RunSaveAsEvent(List<Variable> variables, ILogger logger)
        {
            // False only if XMLSaveAsFile throws; the skipped-save case also returns true.
            bool result = false;
            try
            {
                result = XMLSaveAsFile(ref variables,
                    _parameters.DocumentVariableName,
                    _parameters._Path!,
                    _parameters._FileName!,
                    _parameters.Overwrite);
                
                return BuildActivityResult(result, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exceptions.generic.XMLException ex)
            {
                return BuildActivityResult(result, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, ex);
            }
            catch (Exception ex)
            {
                // Other exceptions, such as a missing directory or denied access during Save, are
                // wrapped with the generic localized message.
                return BuildActivityResult(result, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null,
                    new Exceptions.generic.XMLException(Translator.Localization.Translate("XML_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }
    
        public static bool XMLSaveAsFile(ref List<Variable> variables, string? DocumentVariableName, string path, string fileName, bool overwrite)
        {
            // Example: file name "out" with path "exports" saves to exports/out.xml, and "out.XML"
            // is kept unchanged.
            if (!fileName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)) fileName += ".xml";
            
            string filePath = System.IO.Path.Combine(path, fileName);

            // The existence check comes before the document lookup. With Overwrite false and an
            // existing file, the method returns true at once, so even a missing document variable
            // is reported as success and the file is left untouched.
            if (System.IO.File.Exists(filePath))
            {
                if (!overwrite)
                {
                    return true;
                }
            }
        
            // A value of another type throws InvalidCastException and lands in the generic catch.
            var doc = (System.Xml.XmlDocument?)variables.GetVariableValue(DocumentVariableName);
            if (doc == null)
            {
                throw new Exceptions.generic.XMLException(Translator.Localization.Translate("XML_ExceptionDocuemntDoesNotExist", "BasicPackageTranslator"));
            }
                
            // Save replaces an existing file when Overwrite allowed reaching this point.
            doc.Save(filePath);
            

            return true;
        }
    }

    public class XMLSaveAsParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        
        public string? DocumentVariableName { get; set; }

        [DataModels.Parameters.ParameterWithVariables]
        public string? Path { get; set; }
        
        [System.Text.Json.Serialization.JsonIgnore]
        public string? _Path{ get; set; }

        [DataModels.Parameters.ParameterWithVariables]
        public string? FileName { get; set; }
        
        [System.Text.Json.Serialization.JsonIgnore]
        public string? _FileName { get; set; }
        
        /// <summary>
        /// A bool that is false unless set, so saving onto an existing file is skipped unless this
        /// is true.
        /// </summary>
        public bool Overwrite { get; set; }
    }
}
