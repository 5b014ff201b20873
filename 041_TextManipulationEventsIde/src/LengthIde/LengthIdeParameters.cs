using CompoundDataModels.Parameters;
using DataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels;

namespace TextManipulationEventsIde.LengthIde;

/// <summary>
/// Representa la clase de parámetros de la actividad Length
/// </summary>
public class LengthIdeParameters
{
    #region Métodos
    /// <summary>
    /// Obtiene una colección con los parámetros de la actividad Length
    /// </summary>
    /// <param name="parentEvent">Evento padre que representa la actividad Length</param>
    /// <returns>Una colección de parámetros de la actividad Length</returns>
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        const string type = "String";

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
                null,
                type, 
                parentEvent,
                null,
                false, 
                new ParameterValidationParameters(true)
            ),

            // Nombre de la variable de salida. Tipo int
            new ParameterTemplateVariable
            (
                "Output", 
                InputTypes.InputText, 
                null,
                "Introduzca el nombre de la variable de salida",
                "Length",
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
    /// Obtiene una colección de grupos de parámetros de la actividad Length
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
