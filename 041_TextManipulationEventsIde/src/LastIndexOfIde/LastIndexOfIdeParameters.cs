using CompoundDataModels.Parameters;
using DataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels;

namespace TextManipulationEventsIde.LastIndexOfIde;

/// <summary>
/// Representa la clase de parámetros de la actividad LastIndexOf
/// </summary>
public class LastIndexOfIdeParameters
{
    #region Métodos
    /// <summary>
    /// Obtiene una colección con los parámetros de la actividad LastIndexOf
    /// </summary>
    /// <param name="parentEvent">Evento padre que representa la actividad LastIndexOf</param>
    /// <returns>Una colección de parámetros de la actividad LastIndexOf</returns>
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        // Crea una nueva collección de parámetros
        var eventParameters = new ParameterTemplateCollection();

        // Crea la lista de pámetros
        List<ParameterTemplate> parametersList =

        [
            // Nombre de la variable o texto en el que se realizará la búsqueda. Tipo string
            new ParameterTemplateVariable
            (
                "Text", 
                InputTypes.InputText, 
                null, 
                "Indique el texto donde buscar", 
                "String", 
                parentEvent,
                null,
                false, 
                new ParameterValidationParameters(true)
            ),
            
            // Nombre o string del patrón de búsqueda. Tipo string
            new ParameterTemplateEmbeddedVariable
            (
                "Text2", 
                InputTypes.TextArea,
                null,
                "Introduzca el texto que quieres buscar",
                parentEvent,
                new ParameterValidationParameters(true)
            ),

            // Nombre de la variable de salida. Tipo int
            new ParameterTemplateVariable
            (
                "Output",
                InputTypes.InputText,
                null,
                "Introduzca el nombre de la variable de salida",
                "Index",
                "Integer",
                parentEvent,
                null,
                false, 
                new ParameterValidationParameters(true)
            )
        ];

        // Adiciona la lista de parámetros
        eventParameters.AddRange(parametersList);

        // Devuelve la colección de parámetros
        return eventParameters;
    }
    
    /// <summary>
    /// Obtiene una colección de grupos de parámetros de la actividad LastIndexOf
    /// </summary>
    /// <returns>Una colección con los grupos de parámetros</returns>
    public static ParameterGroupCollection Groups()
    {
        // Crea una nueva colección de grupos de parámetros
        ParameterGroupCollection parameterGroups = [];

        // Crea el grupo de parámetros de entrada
        ParameterGroup input = new("In", true);

        // Agrega los parámetros de entrada
        input.ParameterLeaves.Add(new ParameterGroupLeaf("Text", "Text"));
        input.ParameterLeaves.Add(new ParameterGroupLeaf("Text2", "Text to search"));

        // Crea el grupo de parámetros de salida
        ParameterGroup output = new("Out", true);

        // Agrega los parámetros de salida
        output.ParameterLeaves.Add(new ParameterGroupLeaf("Output", "Result Variable"));

        // Agrega los grupos de parámetros a la colección
        parameterGroups.Add(input);
        parameterGroups.Add(output);

        // Devuelve la colección de grupos de parámetros
        return parameterGroups;
    }
    #endregion
}
