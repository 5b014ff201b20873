namespace ExchangeEmailEvents.ExchangeExtractFromMail
{
    public class ExchangeExtractFromMailParameters
    {
        /// <summary>
        /// Actividad a ejecutar cuando la extracción termina correctamente.
        /// </summary>
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
        /// <summary>
        /// Nombre de la variable que contiene el mail.
        /// </summary>
        public string MailVariable { get; set;}
        public string SubjectVariable { get; set;}
        public string FromVariable { get; set;}
        public string ToVariable { get; set;}
        public string CCVariable { get; set;}
        public string BCCVariable { get; set;}
        public string AttachmentName { get; set;}
        public string BodyVariable { get; set;}
        public bool FlagHTML { get; set; }

    }
}
