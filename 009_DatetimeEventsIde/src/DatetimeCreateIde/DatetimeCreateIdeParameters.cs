using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace DatetimeEventsIde.DatetimeCreateIde
{
    public class DatetimeCreateIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parametersCollection = [];


            List<string> datetimeOptions = [
                "",
                "Now",
                "Today",
                "Utc"
            ];

            List<ParameterTemplate> oldParameters = [
                // Input tab
                new ParameterTemplateEmbeddedVariable(
                    name: "Year",
                    type: InputTypes.DatetimeSelector,
                    code: null,
                    toolTipText: "Indique los años para generar la fecha",
                    parentEvent: parentEvent,
                    validationArguments: new ParameterValidationParameters(
                        requireCodeValidation: false,
                        requireValueValidation: false,
                        validationRules: null,
                        incompatibleWithSiblingsParameters: null,
                        incompatibleCharacters: null,
                        requiresSiblingsParameters: ["DefaultDate"]
                    )
                ),
                new ParameterTemplateEmbeddedVariable(
                    name: "Month",
                    type: InputTypes.DatetimeSelector,
                    code: null,
                    toolTipText: "Indique los meses para generar la fecha",
                    parentEvent: parentEvent,
                    validationArguments: new ParameterValidationParameters(
                        requireCodeValidation: false,
                        requireValueValidation: false,
                        validationRules: null,
                        incompatibleWithSiblingsParameters: null,
                        incompatibleCharacters: null,
                        requiresSiblingsParameters: ["DefaultDate"]
                    )
                ),
                new ParameterTemplateEmbeddedVariable(
                    name: "Day",
                    type: InputTypes.DatetimeSelector,
                    code: null,
                    toolTipText: "Indique los días para generar la fecha",
                    parentEvent: parentEvent,
                    validationArguments: new ParameterValidationParameters(
                        requireCodeValidation: false,
                        requireValueValidation: false,
                        validationRules: null,
                        incompatibleWithSiblingsParameters: null,
                        incompatibleCharacters: null,
                        requiresSiblingsParameters: ["DefaultDate"]
                    )
                ),
                new ParameterTemplateEmbeddedVariable(
                    name: "Hour",
                    type: InputTypes.DatetimeSelector,
                    code: null,
                    toolTipText: "Indique las horas para generar la fecha",
                    parentEvent: parentEvent,
                    validationArguments: new ParameterValidationParameters(
                        requireCodeValidation: false,
                        requireValueValidation: false,
                        validationRules: null,
                        incompatibleWithSiblingsParameters: null,
                        incompatibleCharacters: null,
                        requiresSiblingsParameters: ["DefaultDate"]
                    )
                ),
                new ParameterTemplateEmbeddedVariable(
                    name: "Minutes",
                    type: InputTypes.DatetimeSelector,
                    code: null,
                    toolTipText: "Indique los minutos para generar la fecha",
                    parentEvent: parentEvent,
                    validationArguments: new ParameterValidationParameters(
                        requireCodeValidation: false,
                        requireValueValidation: false,
                        validationRules: null,
                        incompatibleWithSiblingsParameters: null,
                        incompatibleCharacters: null,
                        requiresSiblingsParameters: ["DefaultDate"]
                    )
                ),
                new ParameterTemplateEmbeddedVariable(
                    name: "Seconds",
                    type: InputTypes.DatetimeSelector,
                    code: null,
                    toolTipText: "Indique los segundos para generar la fecha",
                    parentEvent: parentEvent,
                    validationArguments: new ParameterValidationParameters(
                        requireCodeValidation: false,
                        requireValueValidation: false,
                        validationRules: null,
                        incompatibleWithSiblingsParameters: null,
                        incompatibleCharacters: null,
                        requiresSiblingsParameters: ["DefaultDate"]
                    )
                ),
                // Input tab
                new ParameterTemplate(
                    name: "DefaultDate",
                    type: InputTypes.DropDown,
                    code: "",
                    toolTipText: null,
                    parentEvent: false,
                    executeActionOnChange: null,
                    context: null,
                    dropDownItems: new DropDownItem(datetimeOptions),
                    validationArguments: new ParameterValidationParameters(
                        requireCodeValidation: false,
                        requireValueValidation: false,
                        validationRules: null,
                        incompatibleWithSiblingsParameters: null,
                        incompatibleCharacters: null,
                        requiresSiblingsParameters: ["Year", "Month", "Day", "Hour", "Minutes", "Seconds"]
                    )
                ),

                // Output tab
                new ParameterTemplateVariable(
                    name: "Output",
                    type: InputTypes.DropDown,
                    code: null,
                    toolTipText: "Indique el nombre de la variable donde se encuentra la fecha",
                    parentEventDataModel: "Datetime",
                    parentEvent: parentEvent,
                    dropDownItems: null,
                    singleInputMode: false,
                    validationArguments: new ParameterValidationParameters(
                        requireCodeValidation: true,
                        requireValueValidation: false,
                        validationRules: null,
                        incompatibleWithSiblingsParameters: null,
                        incompatibleCharacters: null,
                        requiresSiblingsParameters: null,
                        requiresChildrenParameters: null
                    )
                )
            ];


            parametersCollection.AddRange(oldParameters);


            return parametersCollection;
        }


        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroupsCollection = [];

            ParameterGroup inputGroup = new("Data Entry");
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf(sourceParameterName: "DefaultDate", displayName: "DefaultDate"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf(sourceParameterName: "Year", displayName: "Years"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf(sourceParameterName: "Month", displayName: "Months"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf(sourceParameterName: "Day", displayName: "Days"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf(sourceParameterName: "Hour", displayName: "Hours"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf(sourceParameterName: "Minutes", displayName: "Minutes"));
            inputGroup.ParameterLeaves.Add(new ParameterGroupLeaf(sourceParameterName: "Seconds", displayName: "Seconds"));

            ParameterGroup outputGroup = new("Output");
            outputGroup.ParameterLeaves.Add(new ParameterGroupLeaf(sourceParameterName: "Output", displayName: "Output"));

            parameterGroupsCollection.Add(inputGroup);
            parameterGroupsCollection.Add(outputGroup);
            return parameterGroupsCollection;
        }

    }
}
