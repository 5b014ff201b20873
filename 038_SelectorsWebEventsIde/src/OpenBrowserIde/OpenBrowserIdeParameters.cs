/*
 * Builds the editor setup for an event that opens a browser: a list of parameter templates (a
 * browser variable name, a browser type dropdown, an insecure-certificate checkbox and a URL), one
 * "In" group that lays out three of them, and a render fragment showing the OpenBrowserAssistant
 * component. Group leaves point at templates by the same string keys, so a renamed key has to
 * change in both places.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;

namespace SelectorsWebEventsIde.OpenBrowserIde
{
    public class OpenBrowserIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        { 
            ParameterTemplateCollection output = new ParameterTemplateCollection();
            // These three entries are the dropdown's only choices, and the "Chrome" default given
            // below is one of them.
            List<string> browserTypes = new List<string>() { "Chrome", "Firefox", "Edge" }; 
            List<ParameterTemplate> parameters =
            [
                new ParameterTemplateVariable("BrowserName", InputTypes.DropDown, null, "Browser variable name", "BrowserData", parentEvent, null, false, new ParameterValidationParameters(true)),
                new ParameterTemplate("BrowserType", InputTypes.DropDown, "Chrome", dropDownItem: new DropDownItem(browserTypes, false, false)),
                new ParameterTemplate("AcceptInsecureCertificates", InputTypes.CheckBox, false),
                new ParameterTemplateEmbeddedVariable("Url", InputTypes.String, null, "Url", null, new ParameterValidationParameters { AllowableVariableTypes = ["_url"] }),
            ];
            output.AddRange(parameters);
            return output;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection output = new ParameterGroupCollection();
            ParameterGroup initialize = new ParameterGroup("In");
            initialize.ParameterLeaves.Add(new ParameterGroupLeaf("BrowserName", "Browser Name", "Name of the browser"));
            initialize.ParameterLeaves.Add(new ParameterGroupLeaf("BrowserType", "Browser ExpandedType", "ExpandedType of browser"));
            initialize.ParameterLeaves.Add(new ParameterGroupLeaf("Url", "Url", "Url"));
            output.Add(initialize);
            return output;
        }
        public static RenderFragment AdvancedEditButton() => builder => 
        {
            // Sequence number 0 gives the component a fixed position for Blazor's render diffing,
            // and OpenComponent has to be paired with CloseComponent.
            builder.OpenComponent<OpenBrowserAssistant>(0);
            builder.CloseComponent();
        };

    }
}
