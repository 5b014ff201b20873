using DataModels;
using Engine;
using Exceptions.generic;
using Extensions;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Edge;
using OpenQA.Selenium.Firefox;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Support.Extensions;
using OpenQA.Selenium.Support.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Translator;

namespace SelectorsWebEvents
{
    public class SelectorsWebMethods
    {
        // Ajusta este ID al de tu extensión
        private const string extensionId = "jbdaeijaffeaigocoofmhjojfdcikalk";


        /// <summary>
        /// Click element
        /// </summary>
        /// <param name="webElement">IWebElement</param>
        /// <returns>bool</returns>
        public static bool ClickElement(By by, IWebElement webElement, int timeOut)
        {
            try
            {
                if (!webElement.Enabled)
                    SupportMethods.WaitUntil(by, webElement, timeOut, "Enabled");
                SupportMethods.ScrollToElement(webElement);
                webElement.Click();

                return true;
            }
            catch (Exception ex)
            {
                throw new SelectorsWebException(ex);
            }
        }

        /// <summary>
        /// Close alert dialog
        /// </summary>
        /// <param name="browser">IWebDriver</param>
        /// <param name="acceptAlert">bool</param>
        /// <returns>bool</returns>
        /// <summary>
        /// Close alert dialog, esperando hasta timeOutSeconds segundos
        /// </summary>
        public static async Task<bool> CloseAlert(
            IWebDriver browser,
            bool acceptAlert,
            int timeOutSeconds,
            CancellationToken cancellationToken)
        {
            // 1) Preparo el tiempo máximo y el intervalo de polling
            TimeSpan timeout = TimeSpan.FromSeconds(timeOutSeconds);
            TimeSpan pollingInterval = TimeSpan.FromMilliseconds(250);
            DateTime stopAt = DateTime.UtcNow + timeout;

            try
            {
                // 2) Bucle mientras no se supere el plazo
                while (DateTime.UtcNow < stopAt)
                {
                    // Chequeo de cancelación
                    cancellationToken.ThrowIfCancellationRequested();

                    try
                    {
                        if (SupportMethods.IsAlertPresent(browser))
                        {
                            IAlert alert = browser.SwitchTo().Alert();
                            if (acceptAlert)
                                alert.Accept();
                            else
                                alert.Dismiss();

                            return true;
                        }
                    }
                    catch
                    {
                        // No había alerta o el switch falló: sigo buscando
                    }

                    // 3) Espera asíncrona antes de volver a intentar
                    await Task.Delay(pollingInterval, cancellationToken);
                }

                // 4) Timeout agotado sin encontrar alerta
                return false;
            }
            catch (OperationCanceledException)
            {
                // Propagar cancelación sin envolver en tu genérica
                throw;
            }
            catch
            {
                // Si algo falló internamente, prefiero devolver false
                // en lugar de reintentar de nuevo
                return false;
            }
        }


        /// <summary>
        /// Close tab
        /// </summary>
        /// <param name="browser">IWebDriver</param>
        /// <returns>bool</returns>
        public static bool CloseTab(IWebDriver browser)
        {
            try
            {
                browser.Close();
                return true;
            }
            catch (Exception e)
            {
                throw new SelectorsWebException(e);
            }
        }


        /// <summary>
        /// Close window
        /// </summary>
        /// <param name="browser">IWebDriver</param>
        /// <returns>bool</returns>

        public static bool CloseWindow(IWebDriver browser)
        {
            try
            {
                browser.Close();
                browser.Dispose();

                return true;
            }
            catch (Exception e)
            {
                throw new SelectorsWebException(e);
            }
        }

        /// <summary>
        /// Double click element
        /// </summary>
        /// <param name="by">By</param>
        /// <param name="webElement">IWebElement</param>
        /// <param name="timeOut">int</param>
        /// <returns>bool</returns>
        public static bool DoubleClickElement(By by, IWebElement webElement, int timeOut)
        {
            try
            {
                IWebDriver browser = SupportMethods.GetIWebDriverFromIWebElement(webElement);
                Actions builder = new Actions(browser);
                if (!webElement.Enabled)
                    SupportMethods.WaitUntil(by, webElement, timeOut, "Enabled");
                SupportMethods.ScrollToElement(webElement);
                builder.DoubleClick(webElement).Build().Perform();

                return true;
            }
            catch (Exception ex)
            {
                throw new SelectorsWebException(ex);
            }
        }

        /// <summary>
        /// Get attribute from webElement
        /// </summary>
        /// <param name="variables">reference to variable list</param>
        /// <param name="webElement">IWebElement</param>
        /// <param name="attributeToRetrieve">string</param>
        /// <param name="clipboard">bool</param>
        /// <param name="outputVariableName">string</param>
        /// <returns>bool</returns>
        public static bool GetAttribute(ref List<Variable> variables, IWebElement webElement, string attributeToRetrieve, bool clipboard, string outputVariableName)
        {
            try
            {
                string attribute = webElement.GetAttribute(attributeToRetrieve);

                if (attribute == null || attribute.Replace(" ", "").Equals(""))
                    attribute = Localization.Translate("SelectorsWeb_AttributeNotFound", "BasicPackageTranslator") + " " + attributeToRetrieve + ".";

                return SupportMethods.UpdateStringOutput(ref variables, outputVariableName, attribute, clipboard);
            }
            catch (Exception ex)
            {
                throw new SelectorsWebException(Localization.Translate("SelectorsWeb_ExceptionGetAttribute", "BasicPackageTranslator"), ex);
            }
        }

        /// <summary>
        /// Get values of selected radio buttons given name by iterating through elements on page.
        /// No ID required, but the returned values are limited to the active frame.
        /// </summary>
        /// <param name="variables">reference to variable list</param>
        /// <param name="browser">IWebDriver</param>
        /// <param name="elementName">string</param>
        /// <param name="outputVariableName">string</param>
        /// <returns>bool</returns>
        public static bool GetSelectedValues(ref List<Variable> variables, IWebDriver browser, string elementName, string outputVariableName)
        {
            try
            {
                ReadOnlyCollection<IWebElement> radioButtons = browser.FindElements(By.XPath("//input[@name='" + elementName + "']"));
                List<string> selectedValues = new List<string>();

                for (int i = 0; i < radioButtons.Count; i++)
                {
                    if (radioButtons[i].Selected)
                        selectedValues.Add(radioButtons[i].GetAttribute("value"));
                }

                return SupportMethods.UpdateListStringOutput(ref variables, outputVariableName, selectedValues);
            }
            catch (Exception ex)
            {
                throw new SelectorsWebException(ex);
            }
        }

        /// <summary>
        /// Get selected option text from select web element
        /// </summary>
        /// <param name="variables">reference to variable list</param>
        /// <param name="browser">IWebDriver</param>
        /// <param name="by">By</param>
        /// <param name="outputVariableName">string</param>
        /// <param name="clipboard">bool</param>
        /// <returns>bool</returns>
        public static bool GetSelectedOption(ref List<Variable> variables, IWebDriver browser, By by, string outputVariableName, bool clipboard)
        {
            try
            {
                SelectElement selectElement = new SelectElement(browser.FindElement(by));

                return SupportMethods.UpdateStringOutput(ref variables, outputVariableName, selectElement.SelectedOption.Text, clipboard);
            }
            catch (Exception ex)
            {
                throw new SelectorsWebException(ex);
            }
        }

        /// <summary>
        /// Indicate if element is selected
        /// </summary>
        /// <param name="webElement">IWebElement</param>
        /// <returns>bool</returns>
        public static bool IsSelected(IWebElement webElement)
        {
            return webElement.Selected;
        }

        /// <summary>
        /// Indicate if element is displayed
        /// </summary>
        /// <param name="webElement">IWebElement</param>
        /// <returns>bool</returns>
        public static bool IsDisplayed(IWebElement webElement)
        {
            return webElement.Displayed;
        }

        /// <summary>
        /// Indicate if element is enabled
        /// </summary>
        /// <param name="webElement">IWebElement</param>
        /// <returns>bool</returns>
        public static bool IsEnabled(IWebElement webElement)
        {
            return webElement.Enabled;
        }

        /// <summary>
        /// Maximize window
        /// </summary>
        /// <param name="browser">IWebDriver</param>
        /// <returns>bool</returns>
        public static bool Maximize(IWebDriver browser)
        {
            try
            {
                browser.Manage().Window.Maximize();
                return true;
            }
            catch (Exception e)
            {
                throw new SelectorsWebException(e);
            }
        }

        /// <summary>
        /// Move to element
        /// </summary>
        /// <param name="webElement">IWebElement</param>
        /// <returns>bool</returns>
        public static bool MoveToElement(IWebElement webElement, By by, int timeOut)
        {
            try
            {
                IWebDriver browser = SupportMethods.GetIWebDriverFromIWebElement(webElement);
                Actions builder = new Actions(browser);
                if (!webElement.Displayed)
                {
                    SupportMethods.WaitUntil(by, webElement, timeOut, "Visible");
                }
                builder.MoveToElement(webElement).Build().Perform();

                return true;
            }
            catch (Exception ex)
            {
                throw new SelectorsWebException(ex);
            }
        }

        /// <summary>
        /// Navigate to URL
        /// </summary>
        /// <param name="browser">IWebDriver</param>
        /// <param name="url">string</param>
        /// <returns>bool</returns>
        public static bool NavigateTo(IWebDriver browser, string url)
        {
            try
            {
                browser.Navigate().GoToUrl(url);
                System.Threading.Thread.Sleep(1000);
                return true;
            }
            catch (Exception e)
            {
                throw new SelectorsWebException(Localization.Translate("SelectorsWeb_ExceptionNavigateTo", "BasicPackageTranslator"), e);
            }

        }

        /// <summary>
        /// Switch to tab especified by index
        /// </summary>
        /// <param name="browser">IWebDriver</param>
        /// <param name="index">int</param>
        /// <returns>bool</returns>
        public static bool SwitchToTab(IWebDriver browser, int index)
        {
            ReadOnlyCollection<string> tabs = browser.WindowHandles;

            if (index >= 0 && index < tabs.Count)
            {
                browser.SwitchTo().Window(tabs[index]);

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Refresh page
        /// </summary>
        /// <param name="browser">IWebDriver</param>
        /// <returns>bool</returns>
        public static bool Refresh(IWebDriver browser)
        {
            try
            {
                browser.Navigate().Refresh();
                return true;
            }
            catch (Exception e)
            {
                throw new SelectorsWebException(e);
            }
        }

        /// <summary>
        /// Take screenshot
        /// </summary>
        /// <param name="browser">IWebDriver</param>
        /// <param name="path">string</param>
        /// <param name="fileName">string</param>
        /// <returns>bool</returns>
        public static bool Screenshot(IWebDriver browser, string path, string fileName)
        {
            try
            {
                Directory.CreateDirectory(path);
                browser.TakeScreenshot().SaveAsFile(Path.Combine(path, fileName + ".png"));
                return true;
            }
            catch (Exception e)
            {
                throw new SelectorsWebException(e);
            }
        }

        /// <summary>
        /// Scroll to bottom of the current page
        /// </summary>
        /// <param name="browser">IWebDriver</param>
        /// <returns>bool</returns>
        public static bool ScrollToBottom(IWebDriver browser)
        {
            try
            {
                IJavaScriptExecutor je = (IJavaScriptExecutor)browser;
                je.ExecuteScript("window.scrollTo(0, document.body.scrollHeight)");

                return true;
            }
            catch (Exception ex)
            {
                throw new SelectorsWebException(ex);
            }
        }

        /// <summary>
        /// Scroll to top of the current page
        /// </summary>
        /// <param name="browser">IWebDriver</param>
        /// <returns>bool</returns>
        public static bool ScrollToTop(IWebDriver browser)
        {
            try
            {
                IJavaScriptExecutor je = (IJavaScriptExecutor)browser;
                je.ExecuteScript("window.scrollTo(0, 0)");

                return true;
            }
            catch (Exception ex)
            {
                throw new SelectorsWebException(ex);
            }
        }

        /// <summary>
        /// Select item in dropdown list
        /// </summary>
        /// <param name="browser">IWebDriver</param>
        /// <param name="by">By</param>
        /// <param name="itemToSelect">string</param>
        /// <param name="selectorType">string</param>
        /// <returns>bool</returns>
        public static bool SelectElement(IWebDriver browser, By by, string itemToSelect, string selectorType)
        {
            try
            {
                var select = new SelectElement(browser.FindElement(by));

                switch (selectorType)
                {
                    case "Index":
                        select.SelectByIndex(int.Parse(itemToSelect));
                        break;
                    case "Text":
                        select.SelectByText(itemToSelect, false);
                        break;
                    case "Value":
                        select.SelectByValue(itemToSelect);
                        break;
                    default:
                        throw new SelectorsWebException(Localization.Translate("SelectorsWeb_SelectTypeNotAllowed", "BasicPackageTranslator"));
                }
                return true;
            }
            catch (SelectorsWebException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SelectorsWebException(Localization.Translate("SelectorsWeb_ExceptionGeneric", "BasicPackageTranslator"), ex);
            }
        }


        /// <summary>
        /// Submit form by WebElement
        /// </summary>
        /// <param name="webElement">IWebElement</param>
        /// <param name="targetData">string</param>
        /// <param name="timeOut">int</param>
        /// <param name="frame">Target</param>
        /// <param name="cancellationToken">CancellationToken</param>
        /// <returns>bool</returns>
        public static bool Submit(IWebElement webElement, string targetData, int timeOut, Target frame, CancellationToken cancellationToken)
        {
            IWebDriver browser = SupportMethods.GetIWebDriverFromIWebElement(webElement);
            try
            {
                webElement.Submit();

                return true;
            }
            catch
            {
                try
                {
                    IWebElement newElement = webElement.FindElement(By.CssSelector("*>input[type='submit']"));
                    newElement.Click();
                    return true;
                }
                catch
                {
                    try
                    {
                        webElement = SupportMethods.SearchWElement(browser, By.CssSelector("form#" + targetData + " > *"), timeOut, frame, cancellationToken);
                        webElement.Submit();
                        return true;
                    }
                    catch (OperationCanceledException)
                    {
                        throw;   // deja pasar ese error
                    }
                    catch (Exception ex)
                    {
                        throw new SelectorsWebException(ex);
                    }

                }
            }

        }

        /// <summary>
        /// Type given text into element
        /// </summary>
        /// <param name="webElement">IWebElement</param>
        /// <param name="text">string</param>
        /// <returns>bool</returns>
        public static bool Type(By by, IWebElement webElement, string text, int timeOut)
        {
            try
            {
                IWebDriver browser = SupportMethods.GetIWebDriverFromIWebElement(webElement);

                // Esperar al elemento antes de escribir.
                webElement = SupportMethods.WaitUntil(by, webElement, timeOut, "Enabled");





                SupportMethods.ScrollToElement(webElement);

                Thread.Sleep(500);
                webElement.Clear();
                webElement.SendKeys(text);
                return true;
            }
            catch (Exception e)
            {
                throw new SelectorsWebException(Localization.Translate("SelectorsWeb_ExceptionGeneric","BasicPackageTranslator"), e);
            }
        }


        /// <summary>
        /// Comprueba si la extensión está instalada según el navegador: chrome, firefox o edge
        /// </summary>
        /// <param name="navigator"></param>
        /// <returns></returns>
        public static bool IsOk(string navigator)
        {
            switch (navigator)
            {
                case "firefox":
                    return IsFirefoxExtensionInstalled();
                case "chrome":
                    return IsChromeExtensionInstalled();
                default:
                    return IsEdgeExtensionInstalled();
            }
        }

        /// <summary>
        /// Devuelve true si alguno de tus perfiles de Chrome tiene instalada la extensión indicada.
        /// </summary>
        public static bool IsChromeExtensionInstalled()
        {
            // Carpeta base de Chrome User Data
            string chromeUserData = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                @"Google\Chrome\User Data"
            );
            if (!Directory.Exists(chromeUserData))
                return false;

            // Recorre todas las subcarpetas de perfil
            foreach (var profileDir in Directory.GetDirectories(chromeUserData, "*", SearchOption.TopDirectoryOnly))
            {
                string extensionPath = Path.Combine(profileDir, "Extensions", extensionId);
                if (Directory.Exists(extensionPath))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Devuelve true si alguno de tus perfiles de Microsoft Edge tiene instalada la extensión indicada.
        /// </summary>
        public static bool IsEdgeExtensionInstalled()
        {
            // Microsoft Edge (Chromium) guarda sus perfiles en %LOCALAPPDATA%\Microsoft\Edge\User Data
            string edgeUserData = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                @"Microsoft\Edge\User Data"
            );
            if (!Directory.Exists(edgeUserData))
                return false;

            // Recorre todas las subcarpetas de perfil
            foreach (var profileDir in Directory.GetDirectories(edgeUserData, "*", SearchOption.TopDirectoryOnly))
            {
                string extensionPath = Path.Combine(profileDir, "Extensions", extensionId);
                if (Directory.Exists(extensionPath))
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Comprueba si alguno de los perfiles de Firefox tiene la extensión instalada.
        /// </summary>
        /// <returns>True si existe la extensión en al menos un perfil.</returns>
        public static bool IsFirefoxExtensionInstalled()
        {
            // 1. Ruta a la carpeta Profiles
            string extensionName = "Caltalor Broker";

            string profilesPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                @"Mozilla\Firefox\Profiles");
            if (!Directory.Exists(profilesPath))
                return false;

            // 2. Recorremos todos los perfiles (carpetas)
            foreach (var profileDir in Directory.GetDirectories(profilesPath))
            {
                // 3. Cada perfil debería tener un extensions.json
                string extJson = Path.Combine(profileDir, "extensions.json");
                if (!File.Exists(extJson))
                    continue;

                // 4. Leemos el JSON
                string json = File.ReadAllText(extJson);

                // 5. Comprobamos si el nombre aparece en el JSON
                if (json.Contains(extensionName, StringComparison.OrdinalIgnoreCase))
                    return true;
            }

            return false;
        }


    }
}
