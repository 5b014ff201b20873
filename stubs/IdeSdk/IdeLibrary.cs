// Stand-in for the host designer's IDELibrary services (DataIdeService and its member chains, DLL references, modal results and
// buttons, SVG parameters, CSS class mapper), written from how the *EventsIde parts call them. One workflow, variables held in memory.
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using CompoundDataModels.Variables;
using DataModels;
using IDELibrary.DllManagementData;

namespace IDELibrary.Services
{
    /// <summary>The designer's data: one workflow, its variables, images and DLL references.</summary>
    public class DataIdeService
    {
        public DataManagement DataManagementInstance { get; } = new();
        public VariableDataManagement VariableDataManagement { get; }
        public ReloadManagement ReloadManagement { get; } = new();
        public FooterService FooterService { get; } = new();
        public DllReferenceDataManagement DllReferenceDataManagement { get; }

        public DataIdeService()
        {
            VariableDataManagement = new(DataManagementInstance);
            DllReferenceDataManagement = new(DataManagementInstance);
        }

        /// <summary>Creates a workflow variable for the parameter (named by its value, else a new name) and puts the name into it.</summary>
        public Task<bool> AddVariableFromParameter(ParameterTemplateVariable parameter)
        {
            var vars = DataManagementInstance.Variables;
            var name = parameter.ParameterData as string;
            if (string.IsNullOrWhiteSpace(name))
                for (int i = 1; string.IsNullOrWhiteSpace(name) || vars.Any(v => v.Variable.Name == name); i++) name = parameter.ParameterName + i;
            if (!vars.Any(v => v.Variable.Name == name))
                VariableDataManagement.AddVariableFromParameter(parameter, new VariableIde(new Variable
                {
                    Name = name,
                    ExpandedType = GlobalVariables.Globals.VariableTypes[parameter.VariableType ?? "String"] ?? GlobalVariables.Globals.VariableTypes["String"],
                    IsList = parameter.IsList,
                }));
            parameter.ParameterData = name;
            return Task.FromResult(true);
        }
    }

    public class DataManagement
    {
        public Workflow SelectedWorkflow { get; set; } = new();
        public IEventIde SelectedActivity { get; set; }
        public List<VariableIde> Variables { get; set; } = new();
        public List<ScreenCaptureParameters> Images { get; set; } = new();
        public List<DllReferenceData> DllReferences { get; set; } = new();
        public bool HasChanges { get; set; }
    }

    public class Workflow
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public string Name { get; set; } = "Main";
        /// <summary>The stand-in has one workflow: every variable is in its scope.</summary>
        public List<VariableIde> GetVariablesIdeFromWorkflow(List<VariableIde> all) => all.ToList();
        public List<Variable> GetVariablesFromWorkflow(List<VariableIde> all) => GetVariablesIdeFromWorkflow(all).Select(v => v.Variable).ToList();
    }

    public class VariableDataManagement(DataManagement data)
    {
        /// <summary>Registers <paramref name="variable"/> as the parameter's output variable.</summary>
        public void AddVariableFromParameter(ParameterTemplateVariable parameter, VariableIde variable)
        {
            if (!data.Variables.Any(v => v.Variable.Name == variable.Variable.Name)) data.Variables.Add(variable);
            parameter.ParameterData = variable.Variable.Name;
            data.HasChanges = true;
        }
    }

    /// <summary>Tells the designer views to re-read their data.</summary>
    public class ReloadManagement
    {
        public event Action Reload;
        public void ReloadVariables() => Reload?.Invoke();
        public void ReloadImageExplorer() => Reload?.Invoke();
    }

    public class FooterService
    {
        public string Message { get; private set; }
        public event Action Changed;
        public void Update(string message) { Message = message; Changed?.Invoke(); }
    }

    public class DllReferenceDataManagement(DataManagement data)
    {
        public void CreateDllReference(DllReferenceData reference) { Keep(reference); data.DllReferences.Add(reference); data.HasChanges = true; }
        public void UpdateDllReference(DllReferenceData reference)
        {
            Keep(reference);
            var i = data.DllReferences.FindIndex(d => d.Id == reference.Id);
            if (i >= 0) data.DllReferences[i] = reference; else data.DllReferences.Add(reference);
            data.HasChanges = true;
        }

        /// <summary>Copies the reference's DLL into the project's folder (Config.DllsPath/&lt;Id&gt;/), its path then relative to it.</summary>
        static void Keep(DllReferenceData reference)
        {
            var folder = Directory.CreateDirectory(Path.Combine(GlobalVariables.Globals.Config.DllsPath, reference.Id.ToString())).FullName;
            string source = Path.GetFullPath(reference.MainDll.Path, folder), kept = Path.Combine(folder, reference.MainDll.FileName);
            if (source != kept) File.Copy(source, kept, true);
            reference.MainDll.UpdatePath = reference.MainDll.FileName;
        }
    }
}

namespace IDELibrary.DllManagementData
{
    public class DllReferenceData
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public bool IsInternal { get; set; }
        public int Version { get; set; }
        public string Name { get; set; }
        public DllFile MainDll { get; set; }
        public List<(Guid WorkflowId, Guid ActivityId)> References { get; } = new();
        public void AddReference(Guid workflowId, Guid activityId) { if (!References.Contains((workflowId, activityId))) References.Add((workflowId, activityId)); }
        public void RemoveReference(Guid workflowId, Guid activityId) => References.Remove((workflowId, activityId));
    }

    public class DllFile
    {
        public DllFile(string fileName, int version, string path) { FileName = fileName; Version = version; Path = path; }
        public string FileName { get; set; }
        public int Version { get; set; }
        /// <summary>The relative path under Config.DllsPath/&lt;Id&gt;/.</summary>
        public string Path { get; private set; }
        public string UpdatePath { set => Path = value; }
    }
}

namespace IDELibrary.Shared.Modal.Service
{
    /// <summary>What an assistant hands back when it closes (edits are already applied in place).</summary>
    public class ModalResult
    {
        public object Data { get; private set; }
        public Type DataType { get; private set; }
        public bool Cancelled { get; private set; }
        public static ModalResult Ok() => new();
        public static ModalResult Ok<T>(T value) => new() { Data = value, DataType = typeof(T) };
        public static ModalResult Cancel(object value) => new() { Data = value, DataType = value?.GetType(), Cancelled = true };
    }
}

namespace IDELibrary.Shared.Modal.ModalTemplates
{
    /// <summary>A footer button of the modal.</summary>
    public class ButtonParams
    {
        public ButtonParams(string text, Func<Task> func = null, Func<Task> onClick = null, object icon = null, bool isCancel = false, bool isVisible = true,
            Func<bool> isBusy = null, object tooltip = null, Func<bool> isDisabled = null)
        {
            Text = text; Func = func ?? onClick; Icon = icon; IsCancel = isCancel; IsVisible = isVisible; IsBusy = isBusy; Tooltip = tooltip; IsDisabled = isDisabled;
        }
        public string Text { get; set; }
        public Func<Task> Func { get; set; }
        public object Icon { get; set; }
        public bool IsCancel { get; set; }
        public bool IsVisible { get; set; }
        public Func<bool> IsBusy { get; set; }
        public object Tooltip { get; set; }
        public Func<bool> IsDisabled { get; set; }
    }
}

namespace IDELibrary.Core
{
    public static class CssClassMapper
    {
        /// <summary>The CSS class for a designer element key.</summary>
        public static string ComposeCCM(string key) => "ide-" + key;
    }
}

namespace IDELibrary.Shared.SvgComponent
{
    public class SvgParams
    {
        public SvgParams(string height, string width, string fill, string svgKey, string fillStyle)
        {
            Height = height; Width = width; Fill = fill; SvgKey = svgKey; FillStyle = fillStyle;
        }
        public string Height { get; set; }
        public string Width { get; set; }
        public string Fill { get; set; }
        public string SvgKey { get; set; }
        public string FillStyle { get; set; }
    }

    public static class SvgType
    {
        public static class Fill
        {
            public const string CaretRight = "caret-right";
            public const string CaretDown = "caret-down";
        }
    }
}

namespace IDELibrary.Shared
{
    /// <summary>Placeholder: named only in a using static.</summary>
    public static class CustomDropdown { }
}

// namespaces the callers only name in a using
namespace IDELibrary { public sealed class NamespacePlaceholder { } }
namespace IDELibrary.Shared.Modal { public sealed class NamespacePlaceholder { } }
namespace IDELibrary.Shared.Components { public sealed class NamespacePlaceholder { } }
namespace IDELibrary.Shared.DataModels { public sealed class NamespacePlaceholder { } }
namespace IDELibrary.Store { public sealed class NamespacePlaceholder { } }
namespace CompoundDataModels { public sealed class NamespacePlaceholder { } }
namespace CompoundDataModels.Activities { public sealed class NamespacePlaceholder { } }
namespace CompoundDataModels.Attributes { public sealed class NamespacePlaceholder { } }
namespace CompoundDataModels.Constants { public sealed class NamespacePlaceholder { } }
namespace CompoundDataModels.EventIde { public sealed class NamespacePlaceholder { } }
namespace CompoundDataModels.Events { public sealed class NamespacePlaceholder { } }
namespace CompoundDataModels.Exceptions { public sealed class NamespacePlaceholder { } }
namespace CompoundDataModels.Extensions { public sealed class NamespacePlaceholder { } }
namespace CompoundDataModels.Interfaces.Parameters { public sealed class NamespacePlaceholder { } }
namespace CompoundDataModels.Main { public sealed class NamespacePlaceholder { } }
namespace CompoundDataModels.Parameters.InputModels { public sealed class NamespacePlaceholder { } }
namespace CompoundDataModels.Repository { public sealed class NamespacePlaceholder { } }
namespace CompoundDataModels.ViewModels.References.ReferenceCreator { public sealed class NamespacePlaceholder { } }
namespace DataModels.AuxiliaryModels { public sealed class NamespacePlaceholder { } }
namespace DataModels.E_VMs { public sealed class NamespacePlaceholder { } }
namespace DataModels.EventData { public sealed class NamespacePlaceholder { } }
namespace DataModels.Types { public sealed class NamespacePlaceholder { } }
namespace DataModels.ModelsExceptions.ParameterException { public sealed class NamespacePlaceholder { } }
namespace Ide.Main { public sealed class NamespacePlaceholder { } }
namespace Ide.GenerateEvent { public sealed class NamespacePlaceholder { } }
namespace Extensions.EventsIde { public sealed class NamespacePlaceholder { } }
