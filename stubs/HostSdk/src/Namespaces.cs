// Stand-in for host SDK namespaces the package names only in usings, plus DllManagement and Validations types.
namespace DataModels.DllManagement
{
    public class LoadedDll
    {
        public Guid Id { get; set; }
        public System.Reflection.Assembly DllAssembly { get; set; }
        public string FullPath { get; set; }
    }
}

namespace DataModels.Validations
{
    public class ValidationDefaultPropertiesCollection : List<object> { }
}

namespace DataModels.Communication { public sealed class NamespacePlaceholder { } }
namespace DataModels.Execution { public sealed class NamespacePlaceholder { } }
namespace DataModels.Activities.Automation { public sealed class NamespacePlaceholder { } }
namespace Exceptions.userdefined { public sealed class NamespacePlaceholder { } }
namespace CommonData { public sealed class NamespacePlaceholder { } }
namespace Mail { public sealed class NamespacePlaceholder { } }
