using DataModels.Parameters;
using Newtonsoft.Json;

namespace EmailEvents.Send
{
    public class SendParameters
    {
        //IMAP HOST
        [ParameterWithVariables]
        public string? IMAPHost { get; set; }
        [JsonIgnore]
        public string? _IMAPHost { get; set; }

        //SMTP HOST   
        [ParameterWithVariables]
        public string? SMTPHost { get; set; }
        [JsonIgnore]
        public string? _SMTPHost { get; set; }


        //PUERTO ELECTRÓNICO PARA RECIBIR
        [ParameterWithVariables]
        public string? IMAPPort { get; set; }
        [JsonIgnore]
        public int _IMAPPort { get; set; }


        //PUERTO ELECTRÓNICO PARA ENVIAR
        [ParameterWithVariables]
        public string? SMTPPort { get; set; }
        [JsonIgnore]
        public int _SMTPPort { get; set; }


        //USUARIO
        [ParameterWithVariables]
        public string? User { get; set; }
        [JsonIgnore]
        public string? _User { get; set; }

        //CONTRASEÑA SEGURA
        public string? SecurePassword { get; set; }


        //CONTRASEÑA
        [ParameterWithVariables]
        public string? Password { get; set; }
        [JsonIgnore]
        public string? _Password { get; set; }


        public string? EncryptedPassword { get; set; }


        //RADIO BUTTON ACCIONES
        public string? Action { get; set; }


        //COMBOBOX CON LOS FILTROS
        public string? Filter { get; set; }


        //CADENA CON LA QUE FILTRAR (BUSCAR) -> SOLO EN ALGUNOS CASOS
        [ParameterWithVariables]
        public string? FilterKey { get; set; }
        [JsonIgnore]
        public string? _FilterKey { get; set; }


        //NUMERO ELECTRÓNICO DE CORREOS
        [ParameterWithVariables]
        public string? NumberEmails { get; set; }
        [JsonIgnore]
        public int _NumberEmails { get; set; } = 0;


        //EMAILS A LOS QUE ENVIAR EL MENSAJE
        [ParameterWithVariables]
        public string? To { get; set; }
        [JsonIgnore]
        public string? _To { get; set; }


        //NOMBRE (PARA EL REMITENTE)
        [ParameterWithVariables]
        public string? FromName { get; set; }
        [JsonIgnore]
        public string? _FromName { get; set; }


        //ASUNTO DEL CORREO
        [ParameterWithVariables]
        public string? Subject { get; set; }
        [JsonIgnore]
        public string? _Subject { get; set; }


        //CONTENIDO DEL MENSAJE
        [ParameterWithVariables]
        public string? Body { get; set; }
        [JsonIgnore]
        public string? _Body { get; set; }


        //SI ADJUNTAREMOS ADJUNTOS
        public bool IsAttachment { get; set; }


        //RUTA DEL ADJUNTO
        [ListWithVariables]
        public List<string?> AttachmentPath { get; set; }
        [JsonIgnore]
        public List<string?> _AttachmentPath { get; set; } = new List<string?>();


        //SI ENVAREMOS EL EMAIL COPIA
        public bool IsCc { get; set; }


        //LISTA DE EMAILS CC
        [VariableWithListParameter]
        public string? CcList { get; set; }
        [JsonIgnore]
        public List<string?> _CcList { get; set; } = new List<string?>();


        //SI ENVIAREMOS EL EMAIL CCO
        public bool IsCco { get; set; }


        //LISTA DE EMAILS CCO
        [VariableWithListParameter]
        public string? CcoList { get; set; }
        [JsonIgnore]
        public List<string?> _CcoList { get; set; } = new List<string?>();


        //EMAIL PARA RESPONDER O REENVIAR
        [ParameterWithVariables]
        public string? EmailToReply { get; set; }
        [JsonIgnore]
        public string? _EmailToReply { get; set; }


        //BOOLEANO, SI USAREMOS EMAILS
        public bool UseEmails { get; set; }


        //Salida comportamiento
        public Guid? IdNextActivityTrue { get; set; }
    }
}
