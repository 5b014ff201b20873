using DataModels;
using Exceptions;
using Extensions;
using GlobalVariables;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.Globalization;
using Translator;

namespace InputDialogEvents
{
    class InputDialogActivity : BaseActivity
    {
        private readonly InputDialogParameters _parameters;

        public InputDialogActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var parameters = JsonActivityParser.MapJsonToClass<InputDialogParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public ActivityResult RunInputDialog(List<Variable> variables, ILogger logger)
        {
            try
            {
                // El robot pide el valor por consola: nombre y tipo de la variable, y una línea de respuesta
                Console.Write($"{_parameters.OutputVariableName} ({_parameters.OutputVariableType}): ");
                string answer = Console.In.ReadLine();

                // Respuesta vacía o fin de la entrada: cancelar
                if (string.IsNullOrEmpty(answer))
                    return BuildActivityResult(false, false, SingleOutput, 0, null, _parameters.IdNextActivityFalse);

                object value = _parameters.OutputVariableType switch
                {
                    "Boolean" => bool.Parse(answer),
                    "Datetime" => DateTime.Parse(answer, CultureInfo.InvariantCulture),
                    "Decimal" => double.Parse(answer, CultureInfo.InvariantCulture),
                    "Integer" => int.Parse(answer, CultureInfo.InvariantCulture),
                    _ => answer
                };

                if (variables.ContainsVariable(_parameters.OutputVariableName))
                    variables.ModifyVariable(value, _parameters.OutputVariableName);
                else
                    variables.AddVariable(new Variable(_parameters.OutputVariableName, Globals.VariableTypes[_parameters.OutputVariableType], value));

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new CustomException(Localization.Translate("InputDialog_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }
    }
}
