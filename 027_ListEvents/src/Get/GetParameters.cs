using DataModels.Parameters;
using Newtonsoft.Json;

namespace ListEvents.Get
{
    public class GetParameters
    {
        public string VariableName { get; set; }

        public string Method { get; set; }

        //Position slots has a leaf with variables to parse => 1 (inicio 1)
        [ParameterWithVariables]
        public string Position { get; set; }

        [JsonIgnore]
        public int _Position { get; set; }

        public Guid? IdNextActivityTrue { get; set; } //Siguiente a ejecutar
        public Guid? IdNextActivityFalse { get; set; } //Siguiente a ejecutar
        public string Output { get; set; } = "";
    }
}
