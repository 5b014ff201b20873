using CompoundDataModels.Parameters;
using DataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels;

namespace TextManipulationEventsIde.IsNullOrEmptyIde;

/// <summary>
/// Representa la clase de parámetros de la actividad IsNullOrEmpty
/// </summary>
public class IsNullOrEmptyIdeParameters
{
    #region Métodos
    /// <summary>
    /// Obtiene una colección con los parámetros de la actividad IsNullOrEmpty
    /// </summary>
    /// <param name="parentEvent">Evento padre que representa la actividad IsNullOrEmpty</param>
    /// <returns>Una colección de parámetros de la actividad IsNullOrEmpty</returns>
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
                type,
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
    /// Obtiene una colección de grupos de parámetros de la actividad IsNullOrEmpty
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

        // Agrega los grupos de parámetros a la colección
        parameterGroups.Add(input);

        // Devuelve la colección de grupos de parámetros
        return parameterGroups;
    }
    #endregion
}
