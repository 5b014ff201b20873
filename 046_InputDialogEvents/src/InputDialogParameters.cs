using System;

namespace InputDialogEvents
{
    public class InputDialogParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
        // Boolean, Datetime, Decimal, Integer o String
        public string OutputVariableType { get; set; } = "String";
        public string OutputVariableName { get; set; }
    }
}
