/*
 * Builds the parameter templates and display groups for the clipboard-to-variable event, creating
 * new collections on every call. The key OutputVariableName links the template, its group leaf and
 * the lookup in ClipboardToVariableIde.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace ClipboardEventsIde.ClipboardToVariableIde
{
	public static class ClipboardToVariableIdeParameters
	{
		/// <summary>
		/// Returns one variable template for a String-typed variable name, entered through a text
		/// box with a dropdown, tied to parentEvent and flagged with
		/// ParameterValidationParameters(true).
		/// </summary>
		public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
		{
			ParameterTemplateCollection collection = new ParameterTemplateCollection();

			List<ParameterTemplate> items = new List<ParameterTemplate>()
			{
				new ParameterTemplateVariable("OutputVariableName", InputTypes.TEXTWITHDROPDOWN, placeholder: "Elemento a guardar en la lista...", variableType: "String", parentEvent: parentEvent, validationParameters: new ParameterValidationParameters(true)),
			};

			collection.AddRange(items);
			return collection;
		}

		public static ParameterGroupCollection Groups()
		{
			ParameterGroupCollection groups = new ParameterGroupCollection();

			ParameterGroup SearchInterval = new ParameterGroup("Output Data", true);
			// The leaf points to the template only through the key string, so both must be renamed
			// together.
			SearchInterval.ParameterLeaves.Add(new ParameterGroupLeaf("OutputVariableName", "Variable name", "Name of the variable", true, true));

			groups.Add(SearchInterval);

			return groups;
		}
	}
}
