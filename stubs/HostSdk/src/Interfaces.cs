// Stand-in for the host SDK's DataModels.Interfaces (IEvent run by the robot, IPackage implemented by a plug-in package).
using DataModels.ExecutionContext.V1;

namespace DataModels.Interfaces
{
    public interface IEvent : ICloneable
    {
        string EventName { get; set; }
        string Description { get; set; }
        Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, Logger.ILogger logger, CancellationToken cancellationToken);
    }

    public interface IPackage
    {
        string Version { get; }
        string LastSupportedVersion { get; }
        string Name { get; }
        string Description { get; }
        DateTime ReleaseDate { get; }
        bool PackageInstalledVersionOk { get; set; }
        bool PackageInstalledVersionCompatible { get; set; }
        bool PackageInstalledVersionNotCompatible { get; set; }
        List<string> Events { get; }
        List<string> EventsIde { get; }
        VariableTypeCollection VariableTypes { get; }
        Validations.ValidationDefaultPropertiesCollection PackageValidationCollection { get; }
        bool ToInstall { get; set; }
        bool Uninstalled { get; set; }
        void LoadPackageTranslator();
        void UnloadPackageTranslator();
    }
}
