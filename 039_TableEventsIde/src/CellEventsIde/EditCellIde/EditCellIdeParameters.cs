/*
 * Builds the editable inputs of the edit-cell event and the single "In" panel that lays them out.
 * Parameters returns five templates: a table picked through an event selector limited to variables
 * of type Table, a column name and a column position as sibling text fields, and a row position
 * and a new value as required text. Groups returns one group whose five leaves give each input's
 * label and help text, keyed by the same names. Each call creates new collections bound to the
 * given parent event, so callers can append them without sharing state.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using System.Collections.Generic;

namespace TableEventsIde.CellEventsIde.EditCellIde
{
  public class EditCellIdeParameters
  {
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
      ParameterTemplateCollection parameters = new ParameterTemplateCollection();

      // ColumnName and ColumnPosition are the only templates not marked required. Both list the
      // same pair as siblingParameters, which ties their validation together.
      List<ParameterTemplate> list = new List<ParameterTemplate> {
        new ParameterTemplateVariable(
          name: "TableName",
          inputType: InputTypes.EventSelector,
          defaultValue: null,
          placeholder: "Indique el nombre de la tabla",
          variableType: "Table",
          parentEvent: parentEvent,
          null,
          false,
          new ParameterValidationParameters(
            isRequired: true
          )
        ),
        new ParameterTemplateEmbeddedVariable(
          name: "ColumnName",
          inputType: InputTypes.Text,
          defaultValue: null,
          placeholder: "Introduzca el nombre de la columna",
          parentEvent: parentEvent,
          new ParameterValidationParameters(
            siblingParameters: new List<string> { "ColumnName", "ColumnPosition" }
          )
        ),
        new ParameterTemplateEmbeddedVariable(
          name: "ColumnPosition",
          inputType: InputTypes.Text,
          defaultValue: null,
          placeholder: "Indique la posición de la columna",
          parentEvent: parentEvent,
          new ParameterValidationParameters(
            siblingParameters: new List<string> { "ColumnName", "ColumnPosition" }
          )
        ),
        new ParameterTemplateEmbeddedVariable(
          name: "RowPosition",
          inputType: InputTypes.Text,
          defaultValue: null,
          placeholder: "Indique el número de fila (sin contar cabecera)",
          parentEvent: parentEvent,
          new ParameterValidationParameters(
            isRequired: true
          )
        ),
        new ParameterTemplateEmbeddedVariable(
          name: "NewValue",
          inputType: InputTypes.Text,
          defaultValue: null,
          placeholder: "Introduzca valor que quiere incluir en la celda seleccionada",
          parentEvent: parentEvent,
          new ParameterValidationParameters(
            isRequired: true
          )
        ) };

      // The order of this list sets the order in which the templates are appended to the event's
      // parameters.
      parameters.AddRange(list);

      return parameters;
    }

    public static ParameterGroupCollection Groups()
    {
      ParameterGroupCollection groups = new ParameterGroupCollection();

      // Leaves are added in the same order as the templates in Parameters. Each leaf's first
      // argument is the name of the template it labels.
      ParameterGroup inGroup = new ParameterGroup("In", true);
      inGroup.ParameterLeaves.Add(
        new ParameterGroupLeaf(
          "TableName",
          "Table name",
          "Name of the table",
          true,
          true
        )
      );
      inGroup.ParameterLeaves.Add(
        new ParameterGroupLeaf(
          "ColumnName",
          "Column name",
          "Name of the column",
          true,
          true
        )
      );
      inGroup.ParameterLeaves.Add(
        new ParameterGroupLeaf(
          "ColumnPosition",
          "Column position",
          "Position of the column (starts in 1)",
          true,
          true
        )
      );
      // Both positions count from 1, and the RowPosition placeholder says the header row is not
      // counted. So RowPosition 1 with ColumnPosition 2 addresses the second cell of the first
      // data row.
      inGroup.ParameterLeaves.Add(
        new ParameterGroupLeaf(
          "RowPosition",
          "Row position",
          "Position of the row (starts in 1)",
          true,
          true
        )
      );
      inGroup.ParameterLeaves.Add(
        new ParameterGroupLeaf(
          "NewValue",
          "New value",
          "New value",
          true,
          true
        )
      );

      // This is the only group put into the returned collection.
      groups.Add(inGroup);

      return groups;
    }
  }
}
