// named only in a using (011 DLLIdeParameters.cs): the namespace must exist
namespace BasicPackageCommonData.Tasks { public sealed class NamespacePlaceholder { } }
