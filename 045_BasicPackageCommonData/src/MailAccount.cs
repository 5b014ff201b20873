namespace BasicPackageCommonData
{
    public class MailAccount
    {
        public MailAccount() { }

        public MailAccount(string smtpHost, string imapHost, int smtpPort, int imapPort, string username, string password)
        {
            SmtpHost = smtpHost; ImapHost = imapHost; SmtpPort = smtpPort; ImapPort = imapPort; Username = username; Password = password;
        }

        public string SmtpHost { get; set; }
        public string ImapHost { get; set; }
        public int SmtpPort { get; set; }
        public int ImapPort { get; set; }
        public string Username { get; set; }
        /// <summary>Encrypted with StringExtensions.Encrypt.</summary>
        public string Password { get; set; }
    }

    public class ExchangeMailAccount
    {
        public string Url { get; set; }
        public string User { get; set; }
        public string Domain { get; set; }
        /// <summary>Encrypted with StringExtensions.Encrypt.</summary>
        public string Password { get; set; }
    }
}
