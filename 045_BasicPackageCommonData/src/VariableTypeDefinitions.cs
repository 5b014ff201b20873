using System.Text.RegularExpressions;
using DataModels;

namespace BasicPackageCommonData
{
    public static class VariableTypeDefinitions
    {
        public static VariableTypeCollection VariableTypes { get; } = new VariableTypeCollection
        {
            new VariableType("Application", typeof(System.Diagnostics.Process), "BasicPackage"),
            new VariableType("BrowserData", typeof(BrowserData), "BasicPackage"),
            new VariableType("ExchangeMailAccount", typeof(ExchangeMailAccount), "BasicPackage"),
            new VariableType("Mail", typeof(MimeKit.MimeMessage), "BasicPackage"),
            new VariableType("MailAccountR", typeof(MailAccount), "BasicPackage"),
            new VariableType("MailAccountW", typeof(MailAccount), "BasicPackage"),
            new VariableType("MailAccountRW", typeof(MailAccount), "BasicPackage"),
            new VariableType("RegexResult", typeof(MatchCollection), "BasicPackage"),
            new VariableType("XmlDocument", typeof(System.Xml.XmlDocument), "BasicPackage"),
        };
    }
}
