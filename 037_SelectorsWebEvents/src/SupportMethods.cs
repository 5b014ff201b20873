using BasicPackageCommonData;
using DataModels;
using Exceptions.generic;
using Extensions;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Common;
using OpenQA.Selenium.Edge;
using OpenQA.Selenium.Firefox;
using OpenQA.Selenium.IE;
using OpenQA.Selenium.Support.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Translator;

namespace SelectorsWebEvents
{
    public class SupportMethods
    {


        /// <summary>
        /// Get all frames of current page in order to find the target frame.
        /// </summary>
        /// <param name="browser">IWebDriver</param>
        /// <returns>List of IWebElement</returns>
        public static List<IWebElement> GetFramesInAppearanceOrder(IWebDriver browser)
        {
            List<IWebElement> framesInAppearanceOrder = new List<IWebElement>();

            var frames = browser.FindElements(By.TagName("iframe"));

            foreach (IWebElement frame in frames)
            {
                if (!framesInAppearanceOrder.Contains(frame))
                {
                    framesInAppearanceOrder.Add(frame);
                }
            }
            return framesInAppearanceOrder;
        }

        /// <summary>
        /// Get IWebDriver from a IWebElement
        /// </summary>
        /// <param name="webElement">IWebElement</param>
        /// <returns>IWebDriver</returns>
        public static IWebDriver GetIWebDriverFromIWebElement(IWebElement webElement)
        {
            IWrapsDriver wrappedElement = (IWrapsDriver)webElement;
            return wrappedElement.WrappedDriver;
        }
        public static IWebDriver InitDriver(
    string browser,
    string proxyAddress,
    int proxyPort,
    string proxyUsername,
    string proxyPassword,
    bool acceptInsecureCertificates)
        {
            // Ruta donde están tus EXEs de driver
            string driverPath = Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().Location);

            // ¿Usamos proxy?
            bool useProxy = false;

            // Objeto Proxy, sólo se aplica si useProxy==true
            var proxy = new OpenQA.Selenium.Proxy();

            IWebDriver driverInstance = null;

            switch (browser)
            {
                case "Chrome":
                    {
                        // Opciones de Chrome
                        var chromeOptions = new ChromeOptions();
                        chromeOptions.AddArguments("--disable-notifications");
                        chromeOptions.PageLoadStrategy = PageLoadStrategy.None;
                        chromeOptions.AcceptInsecureCertificates = acceptInsecureCertificates;
                        if (useProxy) chromeOptions.Proxy = proxy;

                        var chromeService = ChromeDriverService.CreateDefaultService(Path.Combine(driverPath, "chromedriver.exe"));
                        chromeService.HideCommandPromptWindow = true;

                        driverInstance = new ChromeDriver(chromeService, chromeOptions);
                        break;
                    }
                case "Firefox":
                    {
                        // Opciones de Firefox
                        var firefoxOptions = new FirefoxOptions();
                        firefoxOptions.AddArguments("--disable-notifications", "--disable-popup-blocking");
                        firefoxOptions.PageLoadStrategy = PageLoadStrategy.None;
                        firefoxOptions.AcceptInsecureCertificates = acceptInsecureCertificates;
                        if (useProxy) firefoxOptions.Proxy = proxy;

                        var geckoService = FirefoxDriverService.CreateDefaultService(Path.Combine(driverPath, "geckodriver.exe"));
                        geckoService.HideCommandPromptWindow = true;

                        driverInstance = new FirefoxDriver(geckoService, firefoxOptions);
                        break;
                    }
                case "Edge":
                    {
                        // Opciones de Edge
                        var edgeOptions = new EdgeOptions();
                        edgeOptions.AddArguments("--disable-notifications");
                        edgeOptions.PageLoadStrategy = PageLoadStrategy.None;
                        edgeOptions.AcceptInsecureCertificates = acceptInsecureCertificates;
                        if (useProxy) edgeOptions.Proxy = proxy;

                        var edgeService = EdgeDriverService.CreateDefaultService(Path.Combine(driverPath, "msedgedriver.exe"));
                        edgeService.HideCommandPromptWindow = true;

                        driverInstance = new EdgeDriver(edgeService, edgeOptions);
                        break;
                    }
            }

            // Maximizar y establecer timeout
            driverInstance.Manage().Window.Maximize();
            driverInstance.Manage().Timeouts().ImplicitWait = TimeSpan.FromSeconds(0);

            return driverInstance;
        }




        /// <summary>
        /// Look for the browser variable; an already opened browser is kept as it is
        /// </summary>
        /// <param name="variables">reference to variable list</param>
        /// <param name="browserName">string</param>
        public static void BrowserAlreadyOpened(ref List<Variable> variables, string browserName)
        {
            for (int i = 0; i < variables.Count; i++)
            {
                if (variables[i].Name.Equals(browserName, StringComparison.OrdinalIgnoreCase))
                {
                    // El navegador existente no se cierra ni se elimina de las variables.
                }
            }
        }


        /// <summary>
        /// Indicate if exists a alert
        /// </summary>
        /// <param name="browser">IWebDriver</param>
        /// <returns>bool</returns>
        public static bool IsAlertPresent(IWebDriver browser)
        {
            IAlert alert = ExpectedConditions.AlertIsPresent().Invoke(browser);
            return alert != null;
        }

        /// <summary>
        /// Scroll screen until the element is found and may be interacted
        /// </summary>
        /// <param name="webElement">IWebElement</param>
        public static void ScrollToElement(IWebElement webElement)
        {
            IWebDriver browser = GetIWebDriverFromIWebElement(webElement);

            // Scroll up to allow locate the element
            SelectorsWebMethods.ScrollToTop(browser);

            // Scroll down until the element is located
            IJavaScriptExecutor je = (IJavaScriptExecutor)browser;
            je.ExecuteScript("arguments[0].scrollIntoView(false)", webElement);
        }

        /// <summary>
        /// Starting at the top-most level, look inside the frame for the target element.
        /// Read iFrames in Chrome DevTools for possible memory implications
        /// </summary>
        /// <param name="browser">IWebDriver</param>
        /// <param name="by">By</param>
        /// <param name="timeOut">int</param>
        /// <param name="frame">FrameTarget</param>
        /// <param name="cancellationToken">CancellationToken</param>
        /// <returns>IWebElement</returns>
        public static IWebElement SearchWElement(IWebDriver browser, By by, int timeOut, Target frame, CancellationToken cancellationToken)
        {
            if (frame != null)
            {
                if (!SelectFrame(browser, frame))
                {
                    return null;
                }
            }

            TimeSpan timeout = TimeSpan.FromMilliseconds(timeOut);
            TimeSpan pollingInterval = TimeSpan.FromMilliseconds(50);
            DateTime stopAt = DateTime.UtcNow + timeout;

            while (DateTime.UtcNow < stopAt)
            {
                cancellationToken.ThrowIfCancellationRequested();


                try
                {
                    IWebElement element = browser.FindElement(by);
                    if (element != null)
                    {
                        return element;
                    }
                }
                catch (NoSuchElementException)
                {
                    // element not found yet  sigue el bucle  
                }

                Thread.Sleep(pollingInterval);

            }

            return null;


        }

        /// <summary>
        /// Access the frame
        /// </summary>
        /// <param name="browser">IWebDriver</param>
        /// <param name="frame">FrameTarget</param>
        /// <returns>bool</returns>
        public static bool SelectFrame(IWebDriver browser, Target frame)
        {
            var framesInAppearanceOrder = GetFramesInAppearanceOrder(browser);

            try
            {
                if (frame.TargetType.Equals("Index"))
                {
                    browser.SwitchTo().Frame(framesInAppearanceOrder.ElementAt(int.Parse(frame._TargetData)));
                }
                else if (frame.TargetType.Equals("Relative") && frame._TargetData.Equals("Parent"))
                {
                    browser.SwitchTo().ParentFrame();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Build the target according to user inputs
        /// </summary>
        /// <param name="targetType">string</param>
        /// <param name="targetData">string</param>
        /// <returns>By</returns>
        public static By SetBy(string targetType, string targetData)
        {

            if (!targetType.Equals("empty"))
            {
                return targetType switch
                {
                    "ID" => By.Id(targetData),
                    "NAME" => By.Name(targetData),
                    "XPATH" => By.XPath(targetData),
                    "SHORTXPATH" => By.XPath(targetData),
                    "LINK" => By.PartialLinkText(targetData),
                    "CSS" => By.CssSelector(targetData),
                    "CLASS" => By.ClassName(targetData),
                    _ => null,
                };
            }
            else
                return null;
        }

        /// <summary>
        /// Wait until some condition of the element is satisfied
        /// </summary>
        /// <param name="by">By</param>
        /// <param name="webElement">IWebElement</param>
        /// <param name="timeOut">int</param>
        /// <param name="type">string</param>
        /// <returns>IWebElement</returns>
        public static IWebElement WaitUntil(By by, IWebElement webElement, int timeOut, string type)
        {
            IWebDriver browser = GetIWebDriverFromIWebElement(webElement);
            var wait = new WebDriverWait(browser, TimeSpan.FromSeconds(timeOut));

            return type switch
            {
                "Visible" => wait.Until(ExpectedConditions.ElementIsVisible(by)),
                "Clickable" => wait.Until(ExpectedConditions.ElementToBeClickable(by)),
                "Enabled" => wait.Until(drv => webElement.Enabled ? webElement : null),
                "Exists" => wait.Until(ExpectedConditions.ElementExists(by)),
                _ => webElement,
            };
        }

        /// <summary>
        /// Update a single variable or clipboard with new data
        /// </summary>
        /// <param name="variables">reference to variable list</param>
        /// <param name="outputVariableName">string</param>
        /// <param name="result">string</param>
        /// <param name="clipboard">bool</param>
        /// <returns>bool</returns>
        public static bool UpdateStringOutput(ref List<Variable> variables, string outputVariableName, string result, bool clipboard)
        {
            try
            {
                if (clipboard)
                {
                    Engine.Clipboard.ClipboardEngine.ClipboardSetText(result);
                }

                if (outputVariableName != null && !outputVariableName.Equals(""))
                {
                    Variable variable = variables.GetVariable(outputVariableName);
                    variable.Value = result;                    
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new SelectorsWebException(Localization.Translate("SelectorsWeb_ExceptionUpdatingOutput","BasicPackageTranslator"), ex);
            }
        }

        /// <summary>
        /// Update a List variable with a new list of strings
        /// </summary>
        /// <param name="variables">reference to variable list</param>
        /// <param name="outputVariableName">string</param>
        /// <param name="result">List of string</param>
        /// <returns>bool</returns>
        public static bool UpdateListStringOutput(ref List<Variable> variables, string outputVariableName, List<string> result)
        {
            try
            {
                if (outputVariableName != null && !outputVariableName.Equals(""))
                {
                    Variable variable = variables.GetVariable(outputVariableName);
                    variable.Value = result;                   
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new SelectorsWebException(Localization.Translate("SelectorsWeb_ExceptionUpdatingOutput", "BasicPackageTranslator"), ex);
            }
        }
    }
}
