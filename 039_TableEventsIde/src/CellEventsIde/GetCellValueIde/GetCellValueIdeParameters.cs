/*
 * Defines the five input templates and the In/Out grouping for the get-cell-value step. Parameters
 * binds each template to the step passed in, and Groups places the templates by name. These keys
 * must match the names that LoadValuesFromJson in GetCellValueIde writes to. Each call builds new
 * collections.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using Microsoft.AspNetCore.Components;
using DataModels.Parameters;

namespace TableEventsIde.CellEventsIde.GetCellValueIde
{
	public static class GetCellValueIdeParameters
    {
		public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
		{
			ParameterTemplateCollection parameters = new ParameterTemplateCollection();
			// ColumnName and ColumnPosition each allow null, but they share the same
			// AtLeastOneListIsNotOmitted list naming the pair, so the column can be given by name
			// or by position. TableName, RowPosition and OutputVariable are validated with the
			// flag true. OutputVariable is a variable picker filtered by the type "String".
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
				parentEvent,
				new ParameterValidationParameters(isRequired: false,
					siblingParameters:["ColumnName", "ColumnPosition"]))

			,new ParameterTemplateEmbeddedVariable
			("ColumnPosition",
				DataModels.InputTypes.String,
				null,
				"Indique la posición de la columna",
				parentEvent,
				new ParameterValidationParameters(isRequired: false,
					siblingParameters:["ColumnName", "ColumnPosition"]))

			,new ParameterTemplateEmbeddedVariable
            ("RowPosition",
				DataModels.InputTypes.String,
				null,
				"Indique el número de fila (sin contar cabecera)",
				parentEvent,
				new ParameterValidationParameters(true))

			,new ParameterTemplateVariable
			("OutputVariable",
				DataModels.InputTypes.TextBlock,
				null,
				"Indique el nombre de la variable donde se guardara el resultado",
                "String",
				parentEvent, null, false,
				new ParameterValidationParameters(true)),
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
			group_in.ParameterLeaves.Add(new ParameterGroupLeaf("ColumnPosition", "Column position", "Position of the column (starts in 1)", true, true));
			// The template hint says the header row is not counted, so row 1 is the first data
			// row.
			group_in.ParameterLeaves.Add(new ParameterGroupLeaf("RowPosition", "Row position", "Position of the row (starts in 1)", true, true));


			// The output parameter goes in its own group, and that group is added after In, so it
			// comes second in the collection.
			ParameterGroup group_out = new DataModels.Parameters.ParameterGroup("Out", true);
			group_out.ParameterLeaves.Add(new DataModels.Parameters.ParameterGroupLeaf("OutputVariable", "Output variable", "Name of the variable where the cell value will be stored", true, true));


			groups.Add(group_in);
			groups.Add(group_out);

			return groups;
		}

}
}
