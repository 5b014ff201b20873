/*
 * Closes the Process stored in a named variable through CommonMethods.CloseProcess, then removes
 * that variable. Any failure becomes an ActivityResult that carries an ExecuteAppException.
 */
using DataModels;
using Exceptions.generic;
using Extensions;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Translator;

namespace ExecuteAppEvents.CloseApp;

internal class CloseAppActivity : BaseActivity
{
    private CloseAppParameters _parameters;

    public CloseAppActivity(BaseActivity activity, List<Variable> variables)
    {
        foreach (var property in activity.GetType().GetProperties())
        {
            GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
        }

        var parameters = JsonActivityParser.MapJsonToClass<CloseAppParameters>(ActivityParameters);
        _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
    }

    public ActivityResult RunCloseApp(List<Variable> variables, ILogger logger)
    {
        try
        {
            // A value that is not a Process fails the cast, and a null value fails inside
            // CloseProcess; both land in the catch. The variable is removed only after the close
            // succeeds, so a failed close leaves it in place.
            CommonMethods.CloseProcess((Process)variables.GetVariableValue(_parameters.VariableProcessName));
            variables.RemoveVariable(_parameters.VariableProcessName);
            return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
        }
        catch (Exception ex)
        {
            return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new ExecuteAppException(Localization.Translate("ExecuteApp_ExceptionClosingApp", "BasicPackageTranslator"), ex));
        }
    }
}
