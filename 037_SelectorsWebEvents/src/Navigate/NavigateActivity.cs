/*
 * Runs one browser-level action, such as navigating, switching tabs, closing an alert or taking a
 * screenshot, on the browser stored in a workflow variable. The constructor copies the activity's
 * properties and parses its parameters; RunNavigate hands the resolved values to RunAction, which
 * fetches the driver and lets ExecuteAction dispatch on the action name. Failures come back as
 * error results rather than exceptions.
 */
using DataModels;
using Exceptions;
using Exceptions.generic;
using OpenQA.Selenium;
using SelectorsWebEvents.OpenBrowser;
using System.Collections.Generic;
using System.Threading.Tasks;
using Parser;
using System;
using Translator;
using Extensions;
using System.Reflection;
using BasicPackageCommonData;
using System.Threading;

namespace SelectorsWebEvents.Navigate
{
    public class NavigateActivity : BaseActivity
    {
        private NavigateParameters _parameters;

        public NavigateActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies each public property of the incoming activity by name; ActivityParameters
            // must be set this way before MapJsonToClass reads it.
            foreach (PropertyInfo propertyInfo in activity.GetType().GetProperties())
            {
                var result = GetType().GetProperty(propertyInfo.Name);
                result.SetValue(this, propertyInfo.GetValue(activity, null), null);
            }

            NavigateParameters parameters = JsonActivityParser.MapJsonToClass<NavigateParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public async Task<ActivityResult> RunNavigate(List<Variable> variables, CancellationToken cancellationToken)
        {
            try
            {
                // Uses the underscore-prefixed copies of Url, TimeOut, Path, FileName and IndexTab
                // rather than the raw JSON strings.
                bool result = await RunAction(variables, _parameters.Browser, _parameters.Action, _parameters._Url, _parameters._TimeOut, _parameters._Path, _parameters._FileName, _parameters.AcceptAlert, _parameters._IndexTab, cancellationToken);

                return BuildActivityResult(result, false, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, null);
            }
            catch (SelectorsWebException selectorsWebException)
            {
                // A SelectorsWebException, including the one raised for an unknown action, is
                // returned as is; any other exception is wrapped below. A false result without an
                // exception comes from the action itself.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, selectorsWebException);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new SelectorsWebException(Localization.Translate("SelectorsWeb_ExceptionGeneric"), ex));
            }
        }

        public static async Task<bool> RunAction(List<Variable> variables, string browserName, string action, string url, int timeOut, string directory, string fileName, bool acceptAlertValue,int indexTab, CancellationToken cancellationToken)
        {
            // A missing variable or a value that is not BrowserData throws here and ends up in
            // RunNavigate's generic catch.
            var browser = ((BrowserData)browserName.GetVariableValue(variables)).Browser;

            return await ExecuteAction(variables, action, browser, url, timeOut, directory, fileName, acceptAlertValue,indexTab, cancellationToken);
        }

        public static async Task<bool> ExecuteAction(List<Variable> variables, string action, IWebDriver browser, string url, int timeOut, string directory, string fileName, bool acceptAlertValue, int indexTab, CancellationToken cancellationToken)
        {
            // Matches the exact, case-sensitive action name. Only CloseAlert is awaited and uses
            // timeOut and the token; Screenshot alone uses directory and fileName, and SwitchToTab
            // alone uses indexTab.
            return action switch
            {
                "NavigateTo" => SelectorsWebMethods.NavigateTo(browser, url),
                "SwitchToTab" => SelectorsWebMethods.SwitchToTab(browser, indexTab),
                "CloseAlert" => await SelectorsWebMethods.CloseAlert(browser, acceptAlertValue, timeOut, cancellationToken),
                "CloseTab" => SelectorsWebMethods.CloseTab(browser),
                "CloseWindow" => SelectorsWebMethods.CloseWindow(browser),
                "Maximize" => SelectorsWebMethods.Maximize(browser),
                "Refresh" => SelectorsWebMethods.Refresh(browser),
                "Screenshot" => SelectorsWebMethods.Screenshot(browser, directory, fileName),
                "ScrollToBottom" => SelectorsWebMethods.ScrollToBottom(browser),
                "ScrollToTop" => SelectorsWebMethods.ScrollToTop(browser),
                _ => throw new SelectorsWebException(Localization.Translate("SelectorsWeb_ExceptionActionNotAllowed")),
            };
        }
    }
}
