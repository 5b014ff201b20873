/*
 * Adds one item to a list variable: the constructor copies the source activity's state and parses
 * its parameters, then RunAdd adds the parsed item and reports success or a wrapped failure.
 */
using DataModels;
using DataModels.Parameters;
using DataModels.ExecutionContext.V1;
using Exceptions.generic;
using Extensions;
using Parser;
using Translator;

namespace ListEvents.Add;

public class AddActivity : BaseActivity
{
    private AddParameters _parameters;

    public AddActivity(BaseActivity activity, List<Variable> variables)
    {
        // Copies each public property value of the source activity onto this instance, matching by
        // name.
        foreach (var property in activity.GetType().GetProperties())
        {
            GetType().GetProperty(property.Name)!.SetValue(this, property.GetValue(activity, null), null);
        }

        // ActivityParameters holds the value just copied from the source activity, so the copy
        // loop must run first.
        var addParameters = JsonActivityParser.MapJsonToClass<AddParameters>(ActivityParameters);
        _parameters = JsonActivityParser.ParseActivity2(addParameters, variables, true);
    }
    
    public ActivityResult RunAdd(List<Variable> variables, Logger.ILogger logger)
    {
        try
        {
            AddMethod(ref variables, _parameters.VariableName, _parameters._Item);
        }
        catch (Exception ex)
        {
            var exception = new ListException(Localization.Translate("Lists_ExceptionAddingElement", "BasicPackageTranslator"), ex);
            // Failure and success both route to IdNextActivityTrue; only the flags and the
            // exception differ.
            return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, default, exception);
        }
        return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue, default, null);
    }

    private void AddMethod(ref List<Variable> variables, string variableName, object? item)
    {
        var variable = variables.GetVariable(variableName);
        // For Boolean lists a string item is lowercased, e.g. "True" becomes "true".
        if (item is string sItem && variable.ExpandedType.Equals("Boolean"))
            item = sItem.ToLower();
        variable.AddElement(item);
    }
}
