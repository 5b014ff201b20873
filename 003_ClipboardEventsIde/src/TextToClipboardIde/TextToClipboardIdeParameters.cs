/*
 * Builds the single text template and its display group for the text-to-clipboard event. The key
 * TextClipboard links the template, the group leaf and the lookup in TextToClipboardIde.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace ClipboardEventsIde.TextToClipboardIde
{
	public static class TextToClipboardIdeParameters
	{
		/// <summary>
		/// Uses an embedded-variable template with plain TEXT input, tied to parentEvent and
		/// flagged with ParameterValidationParameters(true); unlike the output templates, no
		/// variable type is given.
		/// </summary>
		public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
		{
			ParameterTemplateCollection collection = new ParameterTemplateCollection();

			List<ParameterTemplate> items = new List<ParameterTemplate>()
			{
				new ParameterTemplateEmbeddedVariable(
					"TextClipboard",
					InputTypes.TEXT,
					placeholder: "Texto a guardar en el portapapeles",
					parentEvent: parentEvent,
					validationParameters: new ParameterValidationParameters(true)
					)
			};

			collection.AddRange(items);
			return collection;
		}

		public static ParameterGroupCollection Groups()
		{
			ParameterGroupCollection groups = new ParameterGroupCollection();

			// The group is named Entry Data, unlike the Output Data groups, because this value is
			// input text rather than a target variable.
			ParameterGroup SearchInterval = new ParameterGroup("Entry Data", true);
			SearchInterval.ParameterLeaves.Add(new ParameterGroupLeaf("TextClipboard", "Text", "Text to insert into the clipboard", true, true));

			groups.Add(SearchInterval);

			return groups;
		}
	}
}
