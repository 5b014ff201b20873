/*
 * Builds the parameter setup for a leap-year date event: a single drop-down variable parameter of
 * type "Datetime" and a "Data Entry" group that shows it as "Date variable". The two static
 * methods are linked only by the shared key "VariableName".
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace DatetimeEventsIde.DatetimeLeapYearIde
{
    class DatetimeLeapYearIdeParameters
    {
        /// <summary>
        /// Builds a new collection on each call and passes parentEvent to the template.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection collection = new ParameterTemplateCollection();

            List<ParameterTemplate> params1 = new List<ParameterTemplate>
            {
                new ParameterTemplateVariable("VariableName", InputTypes.VariableDropDown, null, "Indique el nombre de la variable donde se encuentra la fecha",  "Datetime", parentEvent: parentEvent,  dropDownItem: null, false, validationParameters: null) 
            }; 

            collection.AddRange(params1); 

            return collection;
        }

        public static ParameterGroupCollection Groups() 
        { 
            ParameterGroupCollection collection = new ParameterGroupCollection();  

            ParameterGroup entry = new ParameterGroup("Data Entry", true); 
            // The leaf refers to the template by the same "VariableName" key used in Parameters,
            // so keep both strings in step.
            entry.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Date variable")); 

            collection.Add(entry); 

            return collection;
        }
    }
}
