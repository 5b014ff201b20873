/*
 * Provides static checks that decide whether an event's parameter values are acceptable. Each
 * check reads values by key from a ParameterTemplateCollection and returns true or false. Most of
 * them hand the basic tests to EventAuxiliaries.GenericValidations: whether a value is a variable
 * reference, whether a variable name is valid, and whether a value is an integer in a range.
 * TextValidation and IntValidation require that exactly one of two alternative parameters is
 * filled, and the column checks pair ColumnName with ColumnPosition in that way. No state is kept
 * between calls, so the methods can run in any order.
 */
using CompoundDataModels.Parameters;
using EventAuxiliaries;

namespace TableEventsIde
{
    /// <summary>
    /// Class containing various validations for parameters values for MelriBex events.
    /// Contains validations for table name, output variable, column position, column name, integer, row position. 
    /// </summary>
    internal class GenericValidations
    {
        /// <summary>
        /// Validates a table name.
        /// </summary>
        public static bool TableNameIsOK(ParameterTemplateCollection eventParameters)
        {
            // The helper is named with its full namespace because this class has the same name, so
            // an unqualified GenericValidations would resolve to this class instead.
            return EventAuxiliaries.GenericValidations.VariableOk(eventParameters, "TableName");
        }

        /// <summary>
        /// Validates an output variable.
        /// </summary>
        public static bool OutputVariableisOK(ParameterTemplateCollection eventParameters)
        {
            return EventAuxiliaries.GenericValidations.VariableOk(eventParameters, "OutputVariable");
        }


        /// <summary>
        /// Runs a validation for column position/column name parameters.
        /// </summary>


        public static bool ColPositionOK(ParameterTemplateCollection eventParameters)
        {
            // ColumnPosition is the value checked and ColumnName is the alternative; with both
            // filled or both empty the result is false.
            return IntValidation(eventParameters, "ColumnPosition", "ColumnName");
        }

        /// <summary>
        /// Validates a column name.
        /// </summary>
        public static bool ColNameOk(ParameterTemplateCollection eventParameters)
        {
            // Returns true without further checks when only ColumnPosition is filled, leaving that
            // value to ColPositionOK.
            return TextValidation(eventParameters, "ColumnName", "ColumnPosition");
        }

        /// <summary>
        /// Performs validation for text inputs.
        /// </summary>
        public static bool TextValidation(ParameterTemplateCollection eventParameters, string text1, string text2)
        {
            // These casts throw InvalidCastException if ParameterData holds something other than a
            // string or null.
            string? text1Check = (string?)eventParameters[text1].ParameterData;
            string? text2Check = (string?)eventParameters[text2].ParameterData;

            // Rejects both invalid combinations at once: both values filled, or both empty, where
            // null and an empty string count the same. Example: text1 = "Id" and text2 = "3" gives
            // false.
            if (!(string.IsNullOrEmpty(text1Check) || string.IsNullOrEmpty(text2Check)) 
                || (string.IsNullOrEmpty(text1Check) && string.IsNullOrEmpty(text2Check)))
            {
                return false;
            }
            else if (string.IsNullOrEmpty(text1Check) && !string.IsNullOrEmpty(text2Check))
            {
                // Only text2 is filled, so there is nothing in text1 to check; text2 itself is not
                // validated here.
                return true;
            }
            else
            {
                // Only text1 is filled: a variable reference must have a valid name, and any other
                // literal text is accepted as is.
                if (EventAuxiliaries.GenericValidations.IsVariable(text1Check))
                {
                    return EventAuxiliaries.GenericValidations.VariableNameOK(text1Check);
                }
                else
                {
                    return true;
                }
            }
        }


        /// <summary>
        /// Performs int input validation.
        /// </summary>
        public static bool IntValidation(ParameterTemplateCollection eventParameters, string text1, string text2)
        {
            string? text1Check = (string?)eventParameters[text1].ParameterData;
            string? text2Check = (string?)eventParameters[text2].ParameterData;

            // Uses the same rule as TextValidation: exactly one of the two values may be filled.
            if (!(string.IsNullOrEmpty(text1Check) || string.IsNullOrEmpty(text2Check))
                 || (string.IsNullOrEmpty(text1Check) && string.IsNullOrEmpty(text2Check)))
            {
                return false;
            }
            else if (string.IsNullOrEmpty(text1Check) && !string.IsNullOrEmpty(text2Check))
            {
                return true;
            }
            else
            {
                if (EventAuxiliaries.GenericValidations.IsVariable(text1Check))
                {
                    return EventAuxiliaries.GenericValidations.VariableNameOK(text1Check);
                }
                else
                {
                    // A literal must pass the integer check; the bounds passed are the whole int
                    // range, unlike the lower bound of 0 used by NumberOKOrVariable and
                    // RowPositionIsOK.
                    return EventAuxiliaries.GenericValidations.IntegerNumberValidation(text1Check, int.MinValue, int.MaxValue);
                }
            }
        }

        /// <summary>
        /// Performs number/variable validation.
        /// </summary>
        public static bool NumberOKOrVariable(string? number)
        {
            if (string.IsNullOrEmpty(number))
            {
                return false;
            }
            else if (EventAuxiliaries.GenericValidations.IsVariable(number))
            {
                // A variable reference is accepted here without the VariableNameOK check that the
                // other methods apply.
                return true;
            }
            else if (EventAuxiliaries.GenericValidations.IntegerNumberValidation(number, 0, int.MaxValue))
            {
                // A literal must be an integer from 0 to int.MaxValue.
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Validates that only a column name ora column position list is indicated.
        /// </summary>
        public static bool ColumNameOrColumnPositionList(ParameterTemplateCollection eventParameters)
        {
            // Start with empty lists so the Count checks below work when ParameterData is null or
            // is not a List<string>.
            List<string> columnsNames = new List<string>();
            List<string> columnsPositions = new List<string>();

            if(eventParameters["ColumnsName"].ParameterData is List<string>)
            {
                columnsNames = eventParameters["ColumnsName"].ParameterData as List<string>;
            }

            if(eventParameters["ColumnsPosition"].ParameterData is List<string>)
            {
                columnsPositions = eventParameters["ColumnsPosition"].ParameterData as List<string>;
            }

            bool allColumnNameProvidedOk = false;
            bool allColumnPositionProvidedOk = false;
            bool positionListcheckingFinalResult = true;

            if(columnsNames.Count > 0)
            {
                // Names are only counted; their contents are not validated.
                allColumnNameProvidedOk = true;
            }

            if(columnsPositions.Count > 0)
            {
                // Stops at the first entry that is not an integer in 0..int.MaxValue and leaves
                // both position flags false; for example ["0", "x", "2"] fails on "x".
                for(int i = 0; i < columnsPositions.Count; i++)
                {
                    if(EventAuxiliaries.GenericValidations.IntegerNumberValidation(columnsPositions[i], 0, int.MaxValue))
                    {
                        allColumnPositionProvidedOk = true;
                        positionListcheckingFinalResult = true;
                    }
                    else
                    {
                        allColumnPositionProvidedOk = false;
                        positionListcheckingFinalResult = false;
                        break;
                    }
                }
            }

            // Outcomes: names only gives true, and valid positions only gives true. Both lists
            // given gives false, and neither list given gives false. Invalid positions give false
            // whether or not names are present. Example: names ["A"] with positions [] returns
            // true.
            if(allColumnNameProvidedOk && allColumnPositionProvidedOk)
            {
                return false;
            }
            else if(!allColumnNameProvidedOk && !allColumnPositionProvidedOk)
            {
                return false;
            }
            else if(allColumnNameProvidedOk && !allColumnPositionProvidedOk && !positionListcheckingFinalResult)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Validates that row position is a list of numbers/variables separated with semicolons.
        /// </summary>
        public static bool RowPositionIsOK(ParameterTemplateCollection eventParameters)
        {
            // Only one value is examined: empty gives false, a variable reference must have a
            // valid name, and a literal must be an integer from 0 to int.MaxValue.
            string rowPosition = (string?)eventParameters["RowPosition"].ParameterData;

            if (string.IsNullOrEmpty(rowPosition))
            {
                return false;
            }
            else
            {
                if (EventAuxiliaries.GenericValidations.IsVariable(rowPosition))
                {
                    return EventAuxiliaries.GenericValidations.VariableNameOK(rowPosition);
                }
                else
                {
                    return EventAuxiliaries.GenericValidations.IntegerNumberValidation(rowPosition, 0, int.MaxValue);
                }
            }
        }
    }
}
