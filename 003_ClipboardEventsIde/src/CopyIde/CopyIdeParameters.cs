/*
 * Builds the two parameter templates and the single display group for the copy event. The keys
 * OutputVariableName and Delay must match the lookups in CopyIde and the group leaves below.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace ClipboardEventsIde.CopyIde
{
	public static class CopyIdeParameters
	{
		/// <summary>
		/// Returns a String variable-name template, tied to parentEvent and flagged with
		/// ParameterValidationParameters(true), followed by a numeric Delay template created with
		/// 100 as its third argument.
		/// </summary>
		public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
		{
			ParameterTemplateCollection collection = new ParameterTemplateCollection();

			List<ParameterTemplate> items = new List<ParameterTemplate>()
			{
				new ParameterTemplateVariable("OutputVariableName", InputTypes.TEXTWITHDROPDOWN, placeholder: "Elemento a guardar en la lista...", variableType: "String", parentEvent: parentEvent, validationParameters: new ParameterValidationParameters(true)),

				new ParameterTemplate("Delay", InputTypes.NUMBER, 100),
			};

			collection.AddRange(items);
			return collection;
		}

		public static ParameterGroupCollection Groups()
		{
			ParameterGroupCollection groups = new ParameterGroupCollection();

			// Both parameters share one group, so they are shown together under Output Data.
			ParameterGroup SearchInterval = new ParameterGroup("Output Data", true);
			SearchInterval.ParameterLeaves.Add(new ParameterGroupLeaf("OutputVariableName", "Variable name", "Name of the variable", true, true));
			// The leaf text describes Delay as the pause between copying and pasting; the unit is
			// not stated here.
			SearchInterval.ParameterLeaves.Add(new ParameterGroupLeaf("Delay", "Delay", "Delay between copying and pasting to the clipboard", true, true));

			groups.Add(SearchInterval);

			return groups;
		}
	}
}
