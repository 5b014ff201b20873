/*
 * Builds the editor definition of the add-column step: four input templates and one input group
 * that lays them out. Parameters creates the templates bound to the calling step, and Groups
 * refers to them only by name, so both methods must use the same four keys. Neither method keeps
 * state, and each call returns new collections.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using Microsoft.AspNetCore.Components;
using DataModels.Parameters;

namespace TableEventsIde.ColEventsIde.AddColIde
{
	public static class AddColIdeParameters
    {
		public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
		{
			ParameterTemplateCollection parameters = new ParameterTemplateCollection();
			// TableName is a variable picker limited to the type string "Table" and validated with
			// the flag true. The two embedded-variable fields are built without validation
			// parameters of their own. ColumnType is a plain template whose value comes from a
			// four-entry dropdown and starts at "String".
			List<ParameterTemplate> event_Parameters = [

			new ParameterTemplateVariable
			("TableName",
				DataModels.InputTypes.TextBlock,
					null,
					"Indique el nombre de la tabla",
					"Table",
					parentEvent, null, false,
					new ParameterValidationParameters(true))

			,new ParameterTemplateEmbeddedVariable
            ("ColumnName",
				DataModels.InputTypes.String,
				null,
				"Introduzca el nombre de la columna",
				parentEvent)

			,new ParameterTemplateEmbeddedVariable
			("ColumnPosition",
				DataModels.InputTypes.String,
				null,
				"Indique la posición de la columna",
				parentEvent)

            ,new ParameterTemplate
			("ColumnType",
				DataModels.InputTypes.TextBlock,
				"String",
				"Introduzca el tipo de datos que tendrá la columna nueva",
				canBeVariable:false,
				null, null,
				new DataModels.DropDownItem(["String", "Integer", "Decimal", "Datetime"])),
            ];

			parameters.AddRange(event_Parameters);
			return parameters;
		}

		public static DataModels.Parameters.ParameterGroupCollection Groups()
		{
			DataModels.Parameters.ParameterGroupCollection groups = new DataModels.Parameters.ParameterGroupCollection();
			ParameterGroup group_in = new ParameterGroup("In", true);
			group_in.ParameterLeaves.Add(new ParameterGroupLeaf("TableName", "Table name", "Name of the table", true, true));
			group_in.ParameterLeaves.Add(new ParameterGroupLeaf("ColumnName", "Column name", "Name of the column", true, true));
			// The description counts positions from 1, so the first column is entered as 1.
			group_in.ParameterLeaves.Add(new ParameterGroupLeaf("ColumnPosition", "Column position", "Position of the column (starts in 1)", true, true));
			group_in.ParameterLeaves.Add(new ParameterGroupLeaf("ColumnType", "Expanded type of the new column", "ExpandedType of the new column", true, true));

			groups.Add(group_in);

			return groups;
		}

}
}
