// Stand-in for OpenQA.Selenium.Support.UI.ExpectedConditions of Selenium 3 (removed from Selenium.Support 4): the four
// conditions 037 calls, each a function of the driver that WebDriverWait.Until polls; plus a type that lets
// `using OpenQA.Selenium.Common;` stay.
namespace OpenQA.Selenium.Support.UI
{
    public sealed class ExpectedConditions
    {
        private ExpectedConditions() { }

        public static Func<IWebDriver, IAlert> AlertIsPresent() => driver =>
        {
            try { return driver.SwitchTo().Alert(); }
            catch (NoAlertPresentException) { return null; }
        };

        public static Func<IWebDriver, IWebElement> ElementExists(By locator) => driver => driver.FindElement(locator);

        public static Func<IWebDriver, IWebElement> ElementIsVisible(By locator) => driver =>
        {
            try { return ElementIfVisible(driver.FindElement(locator)); }
            catch (StaleElementReferenceException) { return null; }
        };

        public static Func<IWebDriver, IWebElement> ElementToBeClickable(By locator) => driver =>
        {
            try
            {
                IWebElement element = ElementIfVisible(driver.FindElement(locator));
                return element != null && element.Enabled ? element : null;
            }
            catch (StaleElementReferenceException) { return null; }
        };

        private static IWebElement ElementIfVisible(IWebElement element) => element.Displayed ? element : null;
    }
}

namespace OpenQA.Selenium.Common
{
    /// <summary>Placeholder: Selenium 4 has no OpenQA.Selenium.Common namespace; nothing uses this type.</summary>
    public sealed class NamespacePlaceholder { }
}
