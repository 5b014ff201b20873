/*
 * Looks up a variable by name and returns it only when the variable exists and its expanded type
 * is named "Table". A missing name and a wrongly typed variable both raise the same translated
 * TableEventsException.
 */
using DataModels;
using Exceptions.generic;
using System.Collections.Generic;
using Translator;
using Extensions;

namespace TableEvents
{
    public static class CommonMethods
    {
        public static Variable GetDataTableVariable(this List<Variable> variables, string name)
        {
            if(variables.ContainsVariable(name))
            {
                Variable tableVariable = variables.GetVariable(name);
                // The type check compares the type's name exactly, so only "Table" passes.
                if(tableVariable.ExpandedType.Name == "Table")
                {
                    return tableVariable;
                }
            }
            throw new TableEventsException(Localization.Translate("Table_ExceptionVariableNotTable"));
        }
    }
}
