/*
 * Stores XML event results in the shared variable list. Each helper updates the variable if the
 * name already exists, and otherwise appends a new one typed as an XML document or as a string.
 * Both helpers always return true.
 */
using System.Collections.Generic;
using BasicPackageCommonData;
using DataModels;
using Extensions;
using GlobalVariables;

namespace XMLEvents
{
    public class Methods
    {
    
        /// <summary>
        /// The name stored here is what later events pass as DocumentVariableName to fetch the
        /// document.
        /// </summary>
        public static bool AddXMLVariable(ref List<Variable> variables, System.Xml.XmlDocument doc, string variableName)
        {
            // An empty or null name stores nothing but still reports success, so the loaded
            // document is dropped.
            if (string.IsNullOrEmpty(variableName)) return true;

            if (variables.ContainsVariable(variableName))
            {
                variables.ModifyVariable(doc, variableName);
            }
            else
            {
                Variable var = new Variable
                {
                    Value = doc,
                    Name = variableName,
                    IsList = false,
                    IsTable = false,
                    ExpandedType = VariableTypeDefinitions.VariableTypes["XmlDocument"],
                    IsInternal = false
                };
                variables.AddVariable(var);
            }

            return true;
        }
        
        /// <summary>
        /// Both key-reading events store a node's text through this. An existing name goes through
        /// ModifyVariable, so no second entry is added.
        /// </summary>
        public static bool AddKeyValueVariable(ref List<Variable> variables, string keyValue, string variableName)
        {
            if (string.IsNullOrEmpty(variableName)) return true;

            if (variables.ContainsVariable(variableName))
            {
                variables.ModifyVariable(keyValue, variableName);
            }
            else
            {
                Variable var = new Variable
                {
                    Value = keyValue,
                    Name = variableName,
                    IsList = false,
                    IsTable = false,
                    ExpandedType = Globals.VariableTypes["String"],
                    IsInternal = false
                };
                variables.AddVariable(var);
            }

            return true;
        }
    }
}
