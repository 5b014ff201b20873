/*
 * Backs a modal dialog that edits a list of regex pattern pieces plus anchor and case options,
 * then joins them into one regular expression. OnInitialized copies the values out of the parent
 * modal's ParameterTemplateCollection into local properties and registers the Accept and Cancel
 * buttons. PatternsChanged swaps in the edited list. OnAccept writes the list, the joined
 * expression and the three flags back into that same collection and closes the modal with it.
 */
using Microsoft.AspNetCore.Components;
using Translator;
using IDELibrary.Services;
using IDELibrary.Shared.Modal.Service;
using IDELibrary.Shared.Modal.ModalTemplates;
using RegexEvents;
using CompoundDataModels.Parameters;

namespace RegexEventsIde.RegexFindIde;

public partial class RegexFindAssistant
{
    /// <summary>
    /// The cascade parameter to the parent modal container
    /// </summary>
    [CascadingParameter] public GenericModal Parent { get; set; } = null!;

    /// <summary>
    /// The injected IDE data service
    /// </summary>
    [Inject] public DataIdeService DataIde { get; set; } = null!;

    private List<RegexElement> CompletePatterns { get; set; }

    private bool StartOfString { get; set; }
    private bool EndOfString { get; set; }
    private bool IgnoreCase { get; set; }

    #region Lifecycle

    protected override void OnInitialized()
    {
        // The casts throw if InputValue is not a ParameterTemplateCollection, or if an entry holds
        // a value of another type.
        ParameterTemplateCollection p = (ParameterTemplateCollection)Parent.InputValue;

        CompletePatterns = (List<RegexElement>)p["Patterns"].ParameterData;

        StartOfString = (bool)p["StartOfString"].ParameterData;
        EndOfString = (bool)p["EndOfString"].ParameterData;
        IgnoreCase = (bool)p["IgnoreCase"].ParameterData;

        List<ButtonParams> b =
        [
            new ButtonParams(Localization.Translate("Accept"), OnAccept, null, null, false, true),
            new ButtonParams(Localization.Translate("Cancel"), OnClose, null, null, true, true)
        ];

        Parent.SetButtons(b);

        base.OnInitialized();
    }

    #endregion

    private void PatternsChanged(List<RegexElement> patterns)
    {
        CompletePatterns = patterns;
    }

    private async Task OnAccept()
    {
        ParameterTemplateCollection parameters = (ParameterTemplateCollection)Parent.InputValue;

        parameters["Patterns"].UpdateValue(CompletePatterns);
        parameters["RegularExpression"].UpdateValue(GetRegex());
        parameters["StartOfString"].UpdateValue(StartOfString);
        parameters["EndOfString"].UpdateValue(EndOfString);
        parameters["IgnoreCase"].UpdateValue(IgnoreCase);

        Parent.CloseAsync(ModalResult.Ok(parameters));
    }

    private async Task OnClose()
    {
        // Cancel also closes with an Ok result, but it hands back InputValue as it was, so the
        // edits held in the local properties are dropped.
        Parent.CloseAsync(ModalResult.Ok<object>(Parent.InputValue!));
    }

    private string GetRegex()
    {
        // Pieces are appended exactly as they are, with no escaping or separators. For example,
        // StartOfString true, patterns "a" and "\d+", and EndOfString true give "^a\d+$". An empty
        // list with both flags gives "^$".
        string r = "";

        if (StartOfString)
            r += @"^";


        foreach (RegexElement re in CompletePatterns)
        {
            r += re.CompletePattern;
        }

        if (EndOfString)
            r += @"$";

        return r;
    }
}
