using OpenQA.Selenium;

namespace BasicPackageCommonData
{
    public class BrowserData
    {
        public string BrowserName { get; set; }

        [Newtonsoft.Json.JsonIgnore, System.Text.Json.Serialization.JsonIgnore]
        public IWebDriver Browser { get; set; }
    }
}
