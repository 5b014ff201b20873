// Stand-in for the host SDK's DataModels.ExecutionContext (the run context the robot hands to IEvent.Execute).
using DataModels.DllManagement;

namespace DataModels.ExecutionContext.V1
{
    public interface IExecutionContextData
    {
        List<Variable> Variables { get; set; }
        string ProjectPath { get; set; }
        IEnumerable<LoadedDll> Dlls { get; set; }
        IEnumerable<ScreenCaptureParameters> Images { get; set; }
    }

    /// <summary>The plain run context the robot stand-in fills.</summary>
    public class ExecutionContextData : IExecutionContextData
    {
        public List<Variable> Variables { get; set; } = new List<Variable>();
        public string ProjectPath { get; set; }
        public IEnumerable<LoadedDll> Dlls { get; set; } = new List<LoadedDll>();
        public IEnumerable<ScreenCaptureParameters> Images { get; set; } = new List<ScreenCaptureParameters>();
    }
}

namespace DataModels.ExecutionContext.V2 { public sealed class NamespacePlaceholder { } }
namespace DataModels.ExecutionContext.V3 { public sealed class NamespacePlaceholder { } }
namespace DataModels.ExecutionContext.V4 { public sealed class NamespacePlaceholder { } }
