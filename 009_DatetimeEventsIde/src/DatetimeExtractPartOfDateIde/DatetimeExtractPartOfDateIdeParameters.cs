using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace DatetimeEventsIde.DatetimeExtractPartOfDateIde
{
    class DatetimeExtractPartOfDateIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
          var collection  = new ParameterTemplateCollection();

          List<ParameterTemplate> parameters = new List<ParameterTemplate>
          {
            new ParameterTemplateVariable(
                    name: "Date",
                    type: InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    description: "Indique el nombre de la variable donde se encuentra la fecha",
                    variableType: "Datetime",
                    eventIde: parentEvent,
                    validationParameters: null),

            new ParameterTemplateVariable(
                    name: "Year",
                    type: InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    description: "Indique el nombre de la variable donde guardar el año",
                    variableType: "Integer",
                    eventIde: parentEvent,
                    validationParameters: null),

            new ParameterTemplateVariable(
                    name: "Month",
                    type: InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    description: "Indique el nombre de la variable donde guardar el mes",
                    variableType: "Integer",
                    eventIde: parentEvent,
                    validationParameters: null),

            new ParameterTemplateVariable(
                    name: "Day",
                    type: InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    description: "Indique el nombre de la variable donde guardar el día",
                    variableType: "Integer",
                    eventIde: parentEvent,
                    validationParameters: null),

             new ParameterTemplateVariable(
                    name: "Hour",
                    type: InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    description: "Indique el nombre de la variable donde guardar la hora",
                    variableType: "Integer",
                    eventIde: parentEvent,
                    validationParameters: null),

             new ParameterTemplateVariable(
                    name: "Minute",
                    type: InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    description: "Indique el nombre de la variable donde guardar los minutos",
                    variableType: "Integer",
                    eventIde: parentEvent,
                    validationParameters: null),

             new ParameterTemplateVariable(
                    name: "Second",
                    type: InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    description: "Indique el nombre de la variable donde guardar los segundos",
                    variableType: "Integer",
                    eventIde: parentEvent,
                    validationParameters: null),
             new ParameterTemplateVariable(
                    name: "DayOfWeek",
                    type: InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    description: "Indique el nombre de la variable donde guardar los minutos",
                    variableType: "String",
                    eventIde: parentEvent,
                    validationParameters: null),

             new ParameterTemplateVariable(
                    name: "DayOfYear",
                    type: InputTypes.ComboBoxStringVariables,
                    defaultValue: null,
                    description: "Indique el nombre de la variable donde guardar los segundos",
                    variableType: "Integer",
                    eventIde: parentEvent,
                    validationParameters: null),
          };

          collection.AddRange(parameters);

          return collection;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection collection = new ParameterGroupCollection();

            ParameterGroup dataEntryGroup = new ParameterGroup("Data Entry", isGroupInternal: true);
            dataEntryGroup.ParameterLeaves.Add(new ParameterGroupLeaf(name: "Date", displayText: "Date variable"));

            ParameterGroup outGroup = new ParameterGroup("Out", isGroupInternal: true);
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf(name: "Year", displayText: "Year"));
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf(name: "Month", displayText: "Month"));
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf(name: "Day", displayText: "Day"));
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf(name: "Hour", displayText: "Hour"));
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf(name: "Minute", displayText: "Minute"));
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf(name: "Second", displayText: "Second"));
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf(name: "DayOfWeek", displayText: "Day of week"));
            outGroup.ParameterLeaves.Add(new ParameterGroupLeaf(name: "DayOfYear", displayText: "Day of year"));

            collection.Add(dataEntryGroup);
            collection.Add(outGroup);

            return collection;
        }
    }
}
