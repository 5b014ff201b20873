/*
 * Closes the browser held in a workflow variable and reports the outcome as an ActivityResult. The
 * constructor copies the incoming activity's properties and parses its parameters;
 * RunCloseBrowserEvent then looks up the browser and quits it.
 */
using BasicPackageCommonData;
using DataModels;
using Exceptions.generic;
using Extensions;
using Logger;
using OpenQA.Selenium;
using Parser;
using System;
using System.Collections.Generic;
using System.Reflection;
using Translator;

namespace SelectorsWebEvents.CloseBrowser
{
    public class CloseBrowserActivity : BaseActivity
    {
        private CloseBrowserParameters _parameters;

        public CloseBrowserActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies every public property by name from the incoming activity, so
            // ActivityParameters is filled before it is parsed below.
            foreach (PropertyInfo propertyInfo in activity.GetType().GetProperties())
            {
                var result = GetType().GetProperty(propertyInfo.Name);
                result.SetValue(this, propertyInfo.GetValue(activity, null), null);
            }

            CloseBrowserParameters parameters = JsonActivityParser.MapJsonToClass<CloseBrowserParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public ActivityResult RunCloseBrowserEvent(List<Variable> variables, ILogger logger)
        {
            try
            {
                // The Browser parameter names a variable whose value must be BrowserData; a
                // missing variable or a value of another type throws and lands in the catch.
                var browser = ((BrowserData)_parameters.Browser.GetVariableValue(variables)).Browser;
                var result = CloseBrowser(browser);

                return BuildActivityResult(result, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                // Any failure, including one from Quit, becomes a result with true as the second
                // argument and the wrapped exception; the next id stays IdNextActivityTrue.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue,null, new SelectorsWebException(Localization.Translate("SelectorsWeb_ExceptionGeneric"), ex));
            }
        }
        private static bool CloseBrowser(IWebDriver browser)
        {
            try
            {
                browser.Quit();

                return true;
            }
            catch (Exception ex)
            {
                throw new SelectorsWebException(ex);
            }
        }
    }
}
