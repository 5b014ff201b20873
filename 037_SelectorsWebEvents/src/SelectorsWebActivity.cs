/*
 * Performs one action on a page element or on the browser itself for a workflow step. The
 * constructor copies the activity's properties and parses its parameters. RunSelectorsWeb passes
 * the resolved values to RunAction, which fetches the driver and tries each active target in turn
 * to locate an element. The first element found goes to ExecuteAction, which dispatches on the
 * action name. Cancellation propagates as an exception, while other failures become error results.
 */
using Exceptions.generic;
using Newtonsoft.Json;
using OpenQA.Selenium;
using SelectorsWebEvents.OpenBrowser;
using System.Collections.Generic;
using DataModels;
using System.Linq;
using System.Threading.Tasks;
using Parser;
using System;
using Translator;
using Exceptions;
using DataModels.Parameters;
using Extensions;
using DataModels.ExecutionContext.V1;
using System.Threading;
using System.Reflection;
using BasicPackageCommonData;

namespace SelectorsWebEvents
{
    public class SelectorsWebActivity : BaseActivity
    {
        private SelectorsWebParameters _parameters;

        public SelectorsWebActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies each public property of the incoming activity by name, so ActivityParameters
            // is present for MapJsonToClass below.
            foreach (PropertyInfo propertyInfo in activity.GetType().GetProperties())
            {
                var result = GetType().GetProperty(propertyInfo.Name);
                result.SetValue(this, propertyInfo.GetValue(activity, null), null);
            }

            SelectorsWebParameters parameters = JsonActivityParser.MapJsonToClass<SelectorsWebParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public async Task<ActivityResult> RunSelectorsWeb(List<Variable> variables, CancellationToken cancellationToken)
        {
            try
            {
                // Passes the underscore-prefixed copies for the string and timeout values, and
                // passes the Frame and Targets objects whole.
                bool result = await RunAction(variables, _parameters.BrowserVariableName, _parameters.Action, _parameters.Targets, _parameters._Url, _parameters._AttributeToRetrieve, _parameters._Text, _parameters._ElementName, _parameters._TimeOut, _parameters._Path, _parameters._FileName, _parameters.Frame, _parameters.AcceptAlert, _parameters.SelectorType, _parameters._ItemToSelect, _parameters._TabUrl, _parameters.Clipboard, _parameters.Output, cancellationToken);

                return BuildActivityResult(result, false, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse);
            }
            catch (OperationCanceledException)
            {
                // Rethrown ahead of the general catch, so a cancelled run stops the caller instead
                // of being reported as a failed step.
                throw;
            }
            catch (SelectorsWebException selectorsWebException)
            {
                // Already carries a translated message, so it is returned without wrapping.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, selectorsWebException);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new SelectorsWebException(Localization.Translate("SelectorsWeb_ExceptionGeneric"), ex));
            }
        }

        /// <summary>
        /// Resolves the browser variable first. When targets is non-null, it walks the active
        /// entries in list order, without consulting Priority, and runs the action on the first
        /// element found. An empty or all-inactive list, or one where every target fails, returns
        /// false without running anything. A null list instead runs the action with no element,
        /// locator or target, which suits browser-level actions.
        /// </summary>
        public static async Task<bool> RunAction(List<Variable> variables, string browserName, string action, List<Target> targets, string url, string attributeToRetrieve, string text, string elementName, int timeOut, string directory, string fileName, Target frame, bool acceptAlertValue, string selectorType, string itemToSelect, string tabUrl, bool clipboard, string outputVariableName, CancellationToken cancellationToken)
        {
            try
            {

                IWebElement element = null;

                var browser = ((BrowserData)browserName.GetVariableValue(variables)).Browser;

                if (targets != null)
                {
                    foreach (var target in targets.Where(t => t.Active))
                    {
                        // Entries whose raw TargetData is null or empty are skipped, but the
                        // locator itself is built from the resolved _TargetData.
                        if (!string.IsNullOrEmpty(target.TargetData))
                        {
                            try
                            {
                                By by = SupportMethods.SetBy(target.TargetType, target._TargetData);
                                // timeOut is in seconds and becomes milliseconds: the default 5
                                // gives 5000, while 0 or a negative value falls back to 10000.
                                element = SupportMethods.SearchWElement(browser, by, timeOut <= 0 ? 10000 : timeOut * 1000, frame, cancellationToken);

                                if (element != null)
                                    return await ExecuteAction(variables, element, action, browser, by, target, url, attributeToRetrieve, text, elementName, timeOut, directory, fileName, frame, acceptAlertValue, selectorType, itemToSelect, clipboard, outputVariableName, cancellationToken);
                            }
                            catch (OperationCanceledException)
                            {
                                throw;
                            }
                            catch (Exception)
                            {
                                // A failure in the search or in the action itself moves on to the
                                // next target, so one bad locator does not end the step.
                                continue;
                            }
                        }
                    }

                    return false;
                }

               // With no target list, element-level actions receive null for the element, the
               // locator and the target.
               return await ExecuteAction(variables, element, action, browser, null, null, url, attributeToRetrieve, text, elementName, timeOut, directory, fileName, frame, acceptAlertValue, selectorType, itemToSelect, clipboard, outputVariableName, cancellationToken);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (SelectorsWebException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Anything else, such as a browser variable whose value is not BrowserData, is
                // wrapped with the generic translated message.
                throw new SelectorsWebException(Localization.Translate("SelectorsWeb_ExceptionGeneric"), ex);
            }
        }

        /// <summary>
        /// Dispatches on the exact, case-sensitive action name. Browser-level cases use only the
        /// driver, and element-level cases use the element and locator found by RunAction.
        /// GetAttribute, GetSelectedOption and GetSelectedValues receive the variables list by ref
        /// together with outputVariableName. An unrecognized name throws a SelectorsWebException
        /// that callers pass through unchanged.
        /// </summary>
        public static async Task<bool> ExecuteAction(List<Variable> variables, IWebElement webElement, string action, IWebDriver browser, By by, Target target, string url, string attributeToRetrieve, string text, string elementName, int timeOut, string directory, string fileName, Target frame, bool acceptAlertValue, string selectorType, string itemToSelect, bool clipboard, string outputVariableName, CancellationToken cancellationToken)
        {
            try
            {
                return action switch
                {
                    "NavigateTo" => SelectorsWebMethods.NavigateTo(browser, url),
                    "Click" => SelectorsWebMethods.ClickElement(by, webElement, timeOut),
                    "CloseAlert" => await SelectorsWebMethods.CloseAlert(browser, acceptAlertValue, timeOut, cancellationToken),
                    "CloseTab" => SelectorsWebMethods.CloseTab(browser),
                    "CloseWindow" => SelectorsWebMethods.CloseWindow(browser),
                    "DoubleClick" => SelectorsWebMethods.DoubleClickElement(by, webElement, timeOut),
                    "GetAttribute" => SelectorsWebMethods.GetAttribute(ref variables, webElement, attributeToRetrieve, clipboard, outputVariableName),
                    "GetSelectedOption" => SelectorsWebMethods.GetSelectedOption(ref variables, browser, by, outputVariableName, clipboard),
                    "GetSelectedValues" => SelectorsWebMethods.GetSelectedValues(ref variables, browser, elementName, outputVariableName),
                    "IsSelected" => SelectorsWebMethods.IsSelected(webElement),
                    "IsDisplayed" => SelectorsWebMethods.IsDisplayed(webElement),
                    "IsEnabled" => SelectorsWebMethods.IsEnabled(webElement),
                    "Maximize" => SelectorsWebMethods.Maximize(browser),
                    "MoveToElement" => SelectorsWebMethods.MoveToElement(webElement, by, timeOut),
                    "Refresh" => SelectorsWebMethods.Refresh(browser),
                    "Screenshot" => SelectorsWebMethods.Screenshot(browser, directory, fileName),
                    "ScrollToBottom" => SelectorsWebMethods.ScrollToBottom(browser),
                    "ScrollToTop" => SelectorsWebMethods.ScrollToTop(browser),
                    "Select" => SelectorsWebMethods.SelectElement(browser, by, itemToSelect, selectorType),
                    "Submit" => SelectorsWebMethods.Submit(webElement, target._TargetData, timeOut, frame, cancellationToken),
                    "Type" => SelectorsWebMethods.Type(by, webElement, text, timeOut),
                    _ => throw new SelectorsWebException(Localization.Translate("SelectorsWeb_ExceptionActionNotAllowed")),
                };
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (SelectorsWebException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Exceptions from the helpers that are neither cancellation nor
                // SelectorsWebException are wrapped here; inside RunAction's target loop they lead
                // on to the next target.
                throw new SelectorsWebException(Localization.Translate("SelectorsWeb_ExceptionGeneric"), ex);
            }
        }

        /// <summary>
        /// Returns true if the current page, or the page of any window handle, has a URL exactly
        /// equal to tabUrl, compared case-sensitively. It switches the driver to each handle in
        /// turn, so on a match focus stays on that tab, and with no match it stays on the last
        /// handle tried.
        /// </summary>
        private static bool CheckTabs(IWebDriver browser, string tabUrl)
        {
            string actualUrl = browser.Url;
            if (actualUrl.Equals(tabUrl))
                return true;
            else
            {
                foreach (string window in browser.WindowHandles.ToList())
                {
                    browser.SwitchTo().Window(window);

                    actualUrl = browser.Url;
                    if (actualUrl.Equals(tabUrl))
                        return true;
                }
                return false;
            }
        }
    }
}
