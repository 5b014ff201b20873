using CompoundDataModels.Parameters;
using DataModels;
using EventAuxiliaries;
using Parser;
using CompoundDataModels.Interfaces;
using DataModels.Parameters;
using TextManipulationEvents.IndexOf;

namespace TextManipulationEventsIde.IndexOfIde;

/// <summary>
/// Representa un evento IndexOf
/// </summary>
public class IndexOfIde : ParentEventIde
{
    #region Propiedades
    /// <summary>
    /// Representa un evento de la API con TODAS las propiedades internas
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } = new
    (
        // Inicializa los _InternalParameters con los siguientes parámetros
        "IndexOf",        // El prefijo Ide representa las clases del IDE. Debe coincidir con el evento del cliente
        "Index of", // Una breve descripción de la actividad. Se utiliza para los resultados de búsqueda
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCB7CiAgICAgICAgc3Ryb2tlLXdpZHRoOiAuOHB4OwogICAgICB9CgogICAgICAuc3QwLCAuc3QxIHsKICAgICAgICBzdHJva2U6ICMzMjRhNWU7CiAgICAgICAgc3Ryb2tlLW1pdGVybGltaXQ6IDEwOwogICAgICB9CgogICAgICAuc3QwLCAuc3QyIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CgogICAgICAuc3QxIHsKICAgICAgICBmaWxsOiBub25lOwogICAgICAgIHN0cm9rZS13aWR0aDogMnB4OwogICAgICB9CiAgICA8L3N0eWxlPgogIDwvZGVmcz4KICA8cmVjdCBjbGFzcz0ic3QxIiB4PSIuOSIgeT0iMSIgd2lkdGg9IjI5LjYiIGhlaWdodD0iMzIuNCIgcng9IjMuMSIgcnk9IjMuMSIvPgogIDxwYXRoIGlkPSJUcmF6YWRvXzEyIiBjbGFzcz0ic3QyIiBkPSJNMjYuOCwxOS4yaC00LjJjLS40LDAtLjgtLjItMS4xLS41LS4zLS4zLS40LS43LS40LTEuMSwwLS40LjEtLjguNC0xLjEuMy0uMy43LS41LDEuMS0uNWg0LjJjLjQsMCwuOC4yLDEuMS41LjMuMy40LjcuNCwxLjEsMCwuNC0uMS44LS40LDEuMS0uMy4zLS43LjUtMS4xLjVaTTI2LjgsMTQuNGgtOC4yYy0uNCwwLS44LS4yLTEuMS0uNS0uMy0uMy0uNC0uNy0uNC0xLjEsMC0uNC4xLS44LjQtMS4xLjMtLjMuNy0uNSwxLjEtLjVoOC4yYy40LDAsLjguMiwxLjEuNS4zLjMuNC43LjQsMS4xLDAsLjQtLjEuOC0uNCwxLjEtLjMuMy0uNy41LTEuMS41Wk0xNy45LDE1LjNjMC0uMS4yLS4xLjMsMCwwLDAsMCwwLDAsMGwxLjksMi4xYzAsMCwwLC4xLDAsLjIsMCwwLDAsLjIsMCwuMmwtMS45LDIuMWMwLC4xLS4zLjEtLjQsMCwwLDAsMCwwLDAsMHYtMS41aC0yYy0uMSwwLS4yLDAtLjMtLjEsMCwwLS4xLS4yLS4xLS4zdi0uOGMwLS4xLDAtLjIuMS0uMywwLDAsLjItLjEuMy0uMWgydi0xLjVaTTE4LjYsMjAuOGg4LjJjLjQsMCwuOC4yLDEuMS41LjYuNi42LDEuNiwwLDIuMy0uMy4zLS43LjUtMS4xLjVoLTguMmMtLjQsMC0uOC0uMi0xLjEtLjUtLjYtLjYtLjYtMS42LDAtMi4zLjMtLjMuNy0uNSwxLjEtLjVaIi8+CiAgPHBhdGggY2xhc3M9InN0MCIgZD0iTTguNywxMi42djEwLjJoMi4yYy4yLDAsLjQsMCwuNSwwLDAsMCwwLC4yLDAsLjNzMCwuMi0uMi4zYzAsMC0uMiwwLS40LDBoLTUuMmMtLjIsMC0uNCwwLS41LDBzLS4xLDAtLjEtLjMuMS0uMy4xLS4zYzAsMCwwLDAsLjUsMGgyLjJ2LTEwLjJoLTMuNXYyLjljMCwuMiwwLC41LDAsLjUtLjEsMC0uMiwwLS4zLDAsMCwwLS4yLDAtLjMsMHMtLjEtLjMtLjEtLjV2LTMuOWg5LjZ2My45YzAsLjIsMCwuNCwwLC41cy0uMiwwLS4zLDAtLjIsMC0uMywwYzAsMCwwLDAsMC0uNXYtMi45aC0zLjhaIi8+Cjwvc3ZnPg==",
        "BasicPackage",        // El nombre del paquete que incluye la actividad
        "Event"      // El tipo del paquete. Debe ser "Event"
    );

    /// <summary>
    /// Representa una colección de las colecciones en la que está guardada esta actividad
    /// </summary>
    public IEnumerable<string> _Collections { get; set; } = new List<string>
    {
        "Text Manipulation"
    };

    /// <summary>
    /// Representa una colección de los tags (etiquetas) que identifican a la actividad
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>
    {
        "string",
        "text",
        "manipulation",
        "textmanipulation",
        "write",
        "index",
        "indexof",
        "position"
    };
    #endregion

    #region Métodos

    /// <summary>
    /// Establece los parámetros internos y externos de la actividad IndexOf. Además, las variables del binding son cargadas
    /// </summary>
    /// <param name="activity">Representa una actividad que forma parte de un bot</param>
    /// <param name="variables">Una colección con las variables públicas del bot en el cliente</param>
    /// <param name="activities">Una colección con las actividades en el cliente</param>
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        // Cargar las variables de los parámetros de entrada, salida y error desde la colección variables
        IndexOfParameters parameters = JsonActivityParser.MapJsonToClass<IndexOfParameters>(activity.ActivityParameters);

        // Establece los parámetros internos y externos de la actividad
        base.LoadActivityParametersFromJson(activity, variables, activities);

        // Carga los parámetros de la actividad
        LoadValuesFromJson(parameters);
    }

    /// <summary>
    /// Establece los parámetros internos y externos de la actividad IndexOf
    /// </summary>
    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // Establece los parámetros internos y externos de la actividad
        base.LoadActivityParametersDefault(false);

        base.LoadActivityFlowParametersDefault(true, false);

        // Adiciona los parámetros a la colección de parámetros
        EventParameters.AddRange(IndexOfIdeParameters.Parameters(this));

        // Adiciona la colección de grupos de parámetros
        ParameterGroups.AddRange(IndexOfIdeParameters.Groups());
    }

    /// <summary>
    /// Carga los parámetros de la actividad IndexOf
    /// </summary>
    /// <param name="parameters">Representa los parámetros de la actividad que se encuentran cargados en el fichero Json</param>
    private void LoadValuesFromJson(IndexOfParameters parameters)
    {
        EventParameters[nameof(parameters.IdNextActivityTrue)].UpdateValue(parameters.IdNextActivityTrue);

        EventParameters[nameof(parameters.Text)].UpdateValue(parameters.Text);
        EventParameters[nameof(parameters.Text2)].UpdateValue(parameters.Text2);
        EventParameters[nameof(parameters.Output)].UpdateValue(parameters.Output);
    }
    #endregion
}
