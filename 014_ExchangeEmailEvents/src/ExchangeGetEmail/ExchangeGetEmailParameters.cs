using DataModels.Parameters;
using System.Text.Json.Serialization;

namespace ExchangeEmailEvents.ExchangeGetEmail
{
    public class ExchangeGetEmailParameters
    {
        /// <summary>
        /// Usuario de la cuenta de Mail.
        /// </summary>
        [ParameterWithVariables()]
        public string User { get; set; }
        [JsonIgnore]
        public string _User { get; set; }
        public string AccountVariableName { get; set; }
        /// <summary>
        /// Password de la cuenta de Mail.
        /// </summary>
        [ParameterWithVariables()]
        public string Password { get; set; }
        [JsonIgnore]
        public string _Password { get; set; }
        /// <summary>
        /// Dominio de la cuenta de Mail.
        /// </summary>
        [ParameterWithVariables()]
        public string Domain { get; set; }
        [JsonIgnore]
        public string _Domain { get; set; }
        /// <summary>
        /// Domain URL
        /// </summary>
        [ParameterWithVariables()]
        public string Url { get; set; }
        [JsonIgnore]
        public string _Url { get; set; }
        /// <summary>
        /// Variable holding the encrypted password
        /// </summary>
        public string SecurePassword { get; set; }
        /// <summary>
        /// Number of messages to retrieve.
        /// </summary>
        [ParameterWithVariables()]
        public string NumberOfMessages { get; set; }
        [JsonIgnore]
        public int _NumberOfMessages { get; set; }
        /// <summary>
        /// Filtros de búsqueda en la bandeja de entrada.
        /// </summary>
        [ClassListWithVariables]
        public List<ExchangeEmailFilter> Filters { get; set; }
        /// <summary>
        /// Variable de salida.
        /// </summary>
        public string VariableName { get; set; }
        /// <summary>
        /// GUID de la actividad a ejecutar a continuación.
        /// </summary>
        public Guid? IdNextActivityTrue { get; set; }
    }
}
