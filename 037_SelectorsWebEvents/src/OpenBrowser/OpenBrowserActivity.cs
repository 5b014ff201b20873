/*
 * Starts a browser driver, optionally loads a first URL, and stores the driver with its type as
 * BrowserData in the variable named by BrowserName. The constructor copies the activity's
 * properties and parses its parameters before RunOpenBrowserEvent uses them.
 */
using BasicPackageCommonData;
using DataModels;
using Exceptions.generic;
using Logger;
using Parser;
using System.Collections.Generic;
using System.Linq;
using Translator;
using Exceptions;
using System;
using Extensions;
using System.Reflection;

namespace SelectorsWebEvents.OpenBrowser
{
    public class OpenBrowserActivity : BaseActivity
    {
        private OpenBrowserParameters _parameters;

        public OpenBrowserActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (PropertyInfo propertyInfo in activity.GetType().GetProperties())
            {
                var result = GetType().GetProperty(propertyInfo.Name);
                result.SetValue(this, propertyInfo.GetValue(activity, null), null);
            }

            OpenBrowserParameters parameters = JsonActivityParser.MapJsonToClass<OpenBrowserParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public ActivityResult RunOpenBrowserEvent(List<Variable> variables, ILogger logger)
        {
            // This lookup runs before BrowserAlreadyOpened, so it captures the variable that
            // existed on entry, or null when none has this name.
            var browser = variables.FirstOrDefault(var => var.Name == _parameters.BrowserName);
            try
            {
                SupportMethods.BrowserAlreadyOpened(ref variables, _parameters.BrowserName);

                // Reopening an existing variable keeps its recorded browser type and overrides the
                // configured BrowserType; a value that is not BrowserData throws into the catch.
                if (browser != null)
                    _parameters.BrowserType = ((BrowserData)browser.Value).BrowserName;

                // ProxyPassword is passed as written, while the other proxy values use their
                // underscore-prefixed copies.
                var driver = SupportMethods.InitDriver(_parameters.BrowserType, _parameters._ProxyAddress, _parameters._ProxyPort, _parameters._ProxyUsername, _parameters.ProxyPassword, _parameters.AcceptInsecureCertificates);

                var browserData = new BrowserData
                {
                    BrowserName = _parameters.BrowserType,
                    Browser = driver
                };

                if (!string.IsNullOrEmpty(_parameters._Url))
                {
                    try
                    {
                        browserData.Browser.Navigate().GoToUrl(_parameters._Url);
                    }
                    catch
                    {
                        // Quits the new driver before rethrowing, so a failed first navigation
                        // leaves no browser running and the variable unchanged.
                        driver.Quit();
                        throw;
                    }
                }

                // Reached only on success; ModifyVariable receives the new BrowserData and the
                // variable name.
                variables.ModifyVariable(browserData, _parameters.BrowserName);

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue,null, new SelectorsWebException(Localization.Translate("SelectorsWeb_ExceptionGeneric"), ex));
            }
        }
    }
}
