/*
 * Supplies the parameter templates and the group layout for a list RemoveRange event. It takes a
 * list variable name plus a start and a length, both as number inputs. Parameters and Groups build
 * new collections on each call, and the leaf keys in Groups repeat the template names used in
 * Parameters.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using GlobalVariables;

namespace ListEventsIde.RemoveRangeIde
{
    /// <summary>
    /// Stateless helper; nothing is cached between calls.
    /// </summary>
    public static class RemoveRangeIdeParameters
    {
        /// <summary>
        /// RangeStart passes an extra trailing 1 to its validation that RangeLength does not; the
        /// list variable choices are the names of variable types whose AllowsList is true.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            return new ParameterTemplateCollection()
            {
               new ParameterTemplateVariable("VariableName",InputTypes.VariableName,null,"Introduzca el nombre de la variable de lista...",null,"String",
                    Globals.VariableTypes
                    .Where(v => v.AllowsList)
                    .Select(n => n.Name).ToList(),
                    parentEvent,null,true,new ParameterValidationParameters(true)),
                new ParameterTemplateEmbeddedVariable("RangeStart",InputTypes.Number,null,"Posición del elemento a guardar...",
                parentEvent,new ParameterValidationParameters(true,false,null,null,null,null,null,null,null,null,1)),
                new ParameterTemplateEmbeddedVariable("RangeLength",InputTypes.Number,null,"Elemento a guardar en la lista...",
                parentEvent,new ParameterValidationParameters(true))

            };
        }

        /// <summary>
        /// Makes one "Entry Data" group listing VariableName, RangeStart and RangeLength, in the
        /// same order as the templates.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroupCollection = new ParameterGroupCollection();

            ParameterGroup parameterGroupEntryData = new ParameterGroup("Entry Data", true);
            parameterGroupEntryData.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Variable name", "Name of the list variable", true, true));
            parameterGroupEntryData.ParameterLeaves.Add(new ParameterGroupLeaf("RangeStart", "Range start", "Start position of the range to remove", true, true));
            parameterGroupEntryData.ParameterLeaves.Add(new ParameterGroupLeaf("RangeLength", "Range length", "Number of items to remove", true, true));

            parameterGroupCollection.Add(parameterGroupEntryData);

            return parameterGroupCollection;
        }
    }
}
