/*
 * Hosts a modal dialog for editing a regular expression as an ordered list of RegexElement pieces,
 * plus start-anchor, end-anchor and ignore-case flags. OnInitialized reads these four values from
 * the parameter collection that the parent GenericModal holds as its input, then registers Accept
 * and Cancel buttons. The rendered RegexBuilderAssistant receives the values and reports each edit
 * back through callbacks that overwrite the local state. Accept writes the state back into that
 * same collection, together with a regex string assembled from it, and closes the modal with it.
 */
using CompoundDataModels.Parameters;
using IDELibrary.Core;
using IDELibrary.Services;
using IDELibrary.Shared.Modal.ModalTemplates;
using IDELibrary.Shared.Modal.Service;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using RegexEvents;
using RegexEventsIde.RegexBuilderAssistant;
using System.Collections.Generic;
using System.Threading.Tasks;
using Translator;

namespace RegexEventsIde.RegexMatchIde;

public class RegexMatchAssistant : ComponentBase
{
	#region Params
	[CascadingParameter]
	public GenericModal Parent { get; set; }
	[Inject]
	public DataIdeService DataIde { get; set; }
	#endregion Params

	#region StateVariables
	/// <summary>
	/// PatternsChanged replaces this list reference outright, and GetRegex iterates it, so it must
	/// not be null when Accept runs.
	/// </summary>
	private List<RegexElement> CompletePatterns { get; set; }
	private bool StartOfString { get; set; }
	private bool EndOfString { get; set; }
	private bool IgnoreCase { get; set; }
	#endregion StateVariables

	#region Life Cycle
	protected override void OnInitialized()
	{
		// The casts expect the modal's input to be a ParameterTemplateCollection with entries
		// named Patterns, StartOfString, EndOfString and IgnoreCase whose data has exactly these
		// types; anything else throws here.
		ParameterTemplateCollection parameters = (ParameterTemplateCollection)Parent.InputValue;
		CompletePatterns = (List<RegexElement>)parameters["Patterns"].ParameterData;
		StartOfString = (bool)parameters["StartOfString"].ParameterData;
		EndOfString = (bool)parameters["EndOfString"].ParameterData;
		IgnoreCase = (bool)parameters["IgnoreCase"].ParameterData;
		// Both buttons call back into this component, so the modal's footer drives the only two
		// ways out of the dialog.
		Parent.SetButtons(new() {
		new ButtonParams(
            text: Localization.Translate("Accept"),
            func: OnAccept),
		new ButtonParams(
            text: Localization.Translate("Cancel"),
            func: OnClose,
            isCancel: true)
        });
		base.OnInitialized();
	}

	private void PatternsChanged(List<RegexElement> patterns)
	{
		CompletePatterns = patterns;
	}
	#endregion Life Cycle

	#region Handlers
	private async Task OnAccept()
	{
		ParameterTemplateCollection parameters = (ParameterTemplateCollection)Parent.InputValue;
		parameters["Patterns"].UpdateValue(CompletePatterns);
		// RegularExpression is never edited directly but rebuilt from the current pieces and flags
		// on every accept, so the stored string stays consistent with them.
		parameters["RegularExpression"].UpdateValue(GetRegex());
		parameters["StartOfString"].UpdateValue(StartOfString);
		parameters["EndOfString"].UpdateValue(EndOfString);
		parameters["IgnoreCase"].UpdateValue(IgnoreCase);
		Parent.CloseAsync(ModalResult.Ok(parameters));
	}

	private async Task OnClose()
	{
		// Cancel returns the input object it received; none of the local state is written back
		// into it.
		Parent.CloseAsync(ModalResult.Ok(Parent.InputValue));
	}

	#region PrivateMethods
	/// <summary>
	/// Concatenates each element's CompletePattern in list order and wraps the result in ^ and $
	/// when those flags are set. For example, pieces "a+" and "\d" with both flags on give
	/// "^a+\d$", and an empty list with both flags off gives an empty string. IgnoreCase does not
	/// appear in the string.
	/// </summary>
	private string GetRegex()
	{
		string pattern = "";
		if (StartOfString)
			pattern += "^";
		foreach (RegexElement element in CompletePatterns)
		{
			pattern += element.CompletePattern;
		}
		if (EndOfString)
			pattern += "$";
		return pattern;
	}
	#endregion PrivateMethods
	#endregion Handlers

	#region Rendering
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.AddMarkupContent(0,
			"<style>\r\n" +
			"    .brk-regex-match-container {\r\n" +
			"        font-family: var(--secondary--font-family, Lato);\r\n" +
			"        font-size: var(--secondary--font-size, min(max(2vh,4px),12px));\r\n" +
			"    }\r\n" +
			"</style>\r\n");
		builder.OpenElement(1, "div");
		builder.AddAttribute(2, "class", CssClassMapper.ComposeCCM("modal-container"));
		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "class", "brk-regex-match-container");
		builder.OpenComponent<RegexBuilderAssistant.RegexBuilderAssistant>(5);
		builder.AddComponentParameter(6, "CompletePatterns", CompletePatterns);
		// Each callback stores the child's value locally; because the callbacks are created with
		// this component as receiver, invoking them re-renders it and passes the new values back
		// down as parameters.
		builder.AddComponentParameter(7, "OnPatternsChange", EventCallback.Factory.Create<List<RegexElement>>(this, PatternsChanged));
		builder.AddComponentParameter(8, "StartOfString", StartOfString);
		builder.AddComponentParameter(9, "StartOfStringChanged", EventCallback.Factory.Create<bool>(this, value => { StartOfString = value; }));
		builder.AddComponentParameter(10, "EndOfString", EndOfString);
		builder.AddComponentParameter(11, "EndOfStringChanged", EventCallback.Factory.Create<bool>(this, value => { EndOfString = value; }));
		builder.AddComponentParameter(12, "IgnoreCase", IgnoreCase);
		builder.AddComponentParameter(13, "IgnoreCaseChanged", EventCallback.Factory.Create<bool>(this, value => { IgnoreCase = value; }));
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();
	}
	#endregion Rendering
}
