/*
 * Backs a modal assistant that edits a regex replace activity's pattern list, anchors and case
 * option. On Accept, it writes these and the assembled regular expression back into the modal's
 * parameter collection.
 */
using CompoundDataModels.Parameters;
using IDELibrary.Core;
using IDELibrary.Services;
using IDELibrary.Shared.Modal.ModalTemplates;
using IDELibrary.Shared.Modal.Service;
using Microsoft.AspNetCore.Components;
using RegexEvents;
using Translator;

namespace RegexEventsIde.RegexReplaceIde
{
    public partial class RegexReplaceAssistant : ComponentBase
    {
        [CascadingParameter] public GenericModal? Parent { get; set; }

        [Inject] public DataIdeService DataIde { get; set; } = default!;

        List<RegexElement> CompletePatterns { get; set; } = default!;

        bool StartOfString { get; set; }

        bool EndOfString { get; set; }

        bool IgnoreCase { get; set; }

        protected override void OnInitialized()
        {
            // The modal's InputValue must be a ParameterTemplateCollection holding a
            // List<RegexElement> under Patterns and a bool under each flag name; unboxing a null
            // or non-bool flag throws. The list cast does not copy, so CompletePatterns is the
            // parameter's own list until PatternsChanged replaces it.
            ParameterTemplateCollection parameters = (ParameterTemplateCollection)Parent!.InputValue;
            CompletePatterns = (List<RegexElement>)parameters["Patterns"].ParameterData;
            StartOfString = (bool)parameters["StartOfString"].ParameterData;
            EndOfString = (bool)parameters["EndOfString"].ParameterData;
            IgnoreCase = (bool)parameters["IgnoreCase"].ParameterData;

            Parent.SetButtons(
                    [
                        new(Localization.Translate("Accept"), OnAccept),
                        new(Localization.Translate("Cancel"), OnClose, null, null, true )
                    ]);

            base.OnInitialized();
        }

        void PatternsChanged(List<RegexElement> patterns)
        {
            CompletePatterns = patterns;
        }

        async Task OnAccept()
        {
            ParameterTemplateCollection parameters = (ParameterTemplateCollection)Parent!.InputValue;
            parameters["Patterns"].UpdateValue(CompletePatterns);
            // RegularExpression is derived from CompletePatterns and the current flags rather than
            // typed in.
            parameters["RegularExpression"].UpdateValue(GetRegex());
            parameters["StartOfString"].UpdateValue(StartOfString);
            parameters["EndOfString"].UpdateValue(EndOfString);
            parameters["IgnoreCase"].UpdateValue(IgnoreCase);
            Parent!.CloseAsync(ModalResult.Ok<ParameterTemplateCollection>(parameters));
        }

        async Task OnClose()
        {
            // This closes with an Ok result that carries the input collection unchanged.
            Parent!.CloseAsync(ModalResult.Ok(Parent.InputValue));
        }

        /// <summary>
        /// Joins each CompletePattern as-is, with no escaping or grouping. For example,
        /// StartOfString true, patterns a+ and \d, and EndOfString false give ^a+\d. With no
        /// patterns, only the chosen anchors remain.
        /// </summary>
        string GetRegex()
        {
            string regex = "";
            if (StartOfString)
                regex += "^";
            foreach (var i in CompletePatterns)
            {
                regex += i.CompletePattern;
            }
            if (EndOfString)
                regex += "$";
            return regex;
        }
    }
}
