/*
 * Describes a package of automation events to a host that consumes the package interface. It gives
 * fixed metadata, lists of runtime and IDE event names, and variable types taken from shared
 * package data. It also registers and unregisters this assembly's translation resources. The
 * installation flags start false and are only set from outside this class.
 */
using System;
using System.Collections.Generic;
using Translator;
using System.Reflection;

namespace BasicPackage
{
    public class BasicPackage : DataModels.Interfaces.IPackage
    {
        public string Version { get { return "2.1.2.3"; } }
        public string LastSupportedVersion { get { return "2.1.2.3"; } }
        public string Name { get { return "BasicPackage"; } }
        public string Description { get { return "This package contains basic events for automating. From direct usage of mouse and keyboard to image manipulation and mail management."; } }
        public DateTime ReleaseDate { get { return new DateTime(2023, 8, 24); } }
        public bool PackageInstalledVersionOk { get; set; } = false;
        public bool PackageInstalledVersionCompatible { get; set; } = false;
        public bool PackageInstalledVersionNotCompatible { get; set; } = false;
        /// <summary>
        /// Builds a new list on every read, so a caller that changes the returned list does not
        /// affect later reads or other callers.
        /// </summary>
        public List<string> Events { get { return new List<string>() {"ClipboardEvents",
                                                                        "CmdEvents",
                                                                        "CryptographyEvents",
                                                                        "DatetimeEvents",
                                                                        "DllEvents",
                                                                        "InvokeCodeEvents",
                                                                        "EmailEvents",
                                                                        "ExchangeEmailEvents",
                                                                        "ExecuteAppEvents",
                                                                        "FilesEvents",
                                                                        "ImagesEvents",
                                                                        "InputDialogEvents",
                                                                        "KeyboardEvents",
                                                                        "ListEvents",
                                                                        "MouseEvents",
                                                                        "OcrEvents",
                                                                        "RegexEvents",
                                                                        "ScreenshotEvents",
                                                                        "SelectorsEvents",
                                                                        "SelectorsWebEvents",
                                                                        "TableEvents",
                                                                        "TextManipulationEvents",
                                                                        "XMLEvents"}; } }

        /// <summary>
        /// The IDE names are mostly the runtime names with an "Ide" suffix, but they are not paired
        /// one-to-one: "SelectorsEvents" above has no "SelectorsEventsIde" entry here. Adding an
        /// event may mean updating both lists.
        /// </summary>
        public List<string> EventsIde
        {
            get
            {
                return new List<string>() {"ClipboardEventsIde",
                                            "CmdEventsIde",
                                            "CryptographyEventsIde",
                                            "DatetimeEventsIde",
                                            "DllEventsIde",
                                            "InvokeCodeEventsIde",
                                            "EmailEventsIde",
                                            "ExchangeEmailEventsIde",
                                            "ExecuteAppEventsIde",
                                            "FilesEventsIde",
                                            "ImagesEventsIde",
                                            "InputDialogEventsIde",
                                            "KeyboardEventsIde",
                                            "ListEventsIde",
                                            "MouseEventsIde",
                                            "OcrEventsIde",
                                            "RegexEventsIde",
                                            "ScreenshotEventsIde",
                                            "SelectorsWebEventsIde",
                                            "TableEventsIde",
                                            "TextManipulationEventsIde",
                                            "XMLEventsIde"};

            }
        }

        /// <summary>
        /// Reads through to the shared static definition on each access, so this property returns
        /// whatever that member holds at the time of the call.
        /// </summary>
        public DataModels.VariableTypeCollection VariableTypes { get => BasicPackageCommonData.VariableTypeDefinitions.VariableTypes; }

        /// <summary>
        /// Always returns null, so consumers of this property must handle the case where no
        /// validation collection is supplied.
        /// </summary>
        public DataModels.Validations.ValidationDefaultPropertiesCollection PackageValidationCollection { get { return null; } }

        public bool ToInstall { get; set; } = false;

        public bool Uninstalled { get; set; } = false;

        public void LoadPackageTranslator()
        {
            // The base name is the namespace-qualified name of the embedded resource in this
            // assembly. If the resource is renamed or moved, lookups through this manager will not
            // find it.
            System.Resources.ResourceManager ressourceManager = new System.Resources.ResourceManager("BasicPackage.BasicPackageTranslator", Assembly.GetExecutingAssembly());
            // The key "BasicPackageTranslator" must match the key used in UnloadPackageTranslator.
            // Otherwise unloading will not remove this registration.
            PluginLocalization.RegisterResource(ressourceManager, "BasicPackageTranslator");
        }

        public void UnloadPackageTranslator()
        {
            // Removes the registration made in LoadPackageTranslator by using the same key string.
            PluginLocalization.UnregisterPlugin("BasicPackageTranslator");
        }
    }
}
