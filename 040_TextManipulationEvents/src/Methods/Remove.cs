/*
 * Removes a span of text and stores what remains in the output String variable. The span is set by
 * an end position or by a length but not both, and an end position of -1 means none was given.
 * Positions are checked, the length is derived and clamped to the text, and then the result is
 * written.
 */
using DataModels;
using Exceptions.generic;
using Extensions;
using GlobalVariables;
using Translator;

namespace TextManipulationEvents.Methods;

internal class Remove
{
    internal static bool RemoveMethod(ref List<Variable?> variables, string text, int startPosition, int endPosition, int length, string output)
    {
        if (endPosition != -1 && (startPosition > endPosition))
        {
            throw new TextManipulationException(Localization.Translate("TextManipulation_ExceptionInitialPositionGreaterThanFinal", "BasicPackageTranslator"));
        }

        if (startPosition > text.Length)
        {
            throw new TextManipulationException(Localization.Translate("TextManipulation_ExceptionInitialPositionGreaterThanTextLength", "BasicPackageTranslator"));
        }

        if (endPosition != -1 && length > 0)
        {
            throw new TextManipulationException(Localization.Translate("TextManipulation_ExceptionLengthAndPosition", "BasicPackageTranslator"));
        }

        // The end position is exclusive, so "abcdef" with start 1 and end 4 gives length 3 and
        // stores "aef".
        if (endPosition != -1 )
        {
            if (endPosition > text.Length)
            {
                length = text.Length - startPosition;
            }
            else if (endPosition == startPosition)
            {
                // Equal positions remove one char, or none when start equals the text length, so
                // start 2 and end 2 turn "abcdef" into "abdef".
                length = startPosition < text.Length ? 1 : 0;
            }
            else
            {
                length = endPosition - startPosition;
            }
                
        }
            
        else
        {
            // Only the remaining chars can go, so start 2 and length 10 on "abcdef" clamp to 4,
            // leaving "ab".
            if (startPosition + length > text.Length)
            {
                length = text.Length - startPosition;
            }
        }

        if (variables!.ContainsVariable(output))
        {
            variables!.ModifyVariable(text.Remove(startPosition, length), output);
        }
        else
        {
            var newVariable = new Variable()
            {
                Value = text.Remove(startPosition, length),
                Name = output,
                IsList = false,
                IsTable = false,
                IsInternal = false,
                ExpandedType = Globals.VariableTypes["String"]
            };

            variables!.AddVariable(newVariable);
        }

        return true;
    }
}
