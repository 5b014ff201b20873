using CompoundDataModels.Parameters;
using DataModels;
using EventAuxiliaries;
using Parser;
using CompoundDataModels.Interfaces;
using DataModels.Parameters;
using TextManipulationEvents.IsNullOrEmpty;

namespace TextManipulationEventsIde.IsNullOrEmptyIde;

/// <summary>
/// Representa un evento IsNullOrEmpty
/// </summary>
public class IsNullOrEmptyIde : ParentEventIde
{
    #region Propiedades
    /// <summary>
    /// Representa un evento de la API con TODAS las propiedades internas
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } = new
    (
        // Inicializa los _InternalParameters con los siguientes parámetros
        "IsNullOrEmpty",        // El prefijo Ide representa las clases del IDE. Debe coincidir con el evento del cliente
        "Is null or empty", // Una breve descripción de la actividad. Se utiliza para los resultados de búsqueda
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiPz4KPHN2ZyBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHZlcnNpb249IjEuMSIgeG1sbnM6eGxpbms9Imh0dHA6Ly93d3cudzMub3JnLzE5OTkveGxpbmsiIHZpZXdCb3g9IjAgMCAzMS40IDM0LjUiPgogIDwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyOS4zLjEsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiAyLjEuMCBCdWlsZCAxNTEpICAtLT4KICA8ZGVmcz4KICAgIDxzdHlsZT4KICAgICAgLnN0MCwgLnN0MSB7CiAgICAgICAgc3Ryb2tlLXdpZHRoOiAuOHB4OwogICAgICB9CgogICAgICAuc3QwLCAuc3QxLCAuc3QyIHsKICAgICAgICBzdHJva2U6ICMzMjRhNWU7CiAgICAgICAgc3Ryb2tlLW1pdGVybGltaXQ6IDEwOwogICAgICB9CgogICAgICAuc3QwLCAuc3QyIHsKICAgICAgICBmaWxsOiBub25lOwogICAgICB9CgogICAgICAuc3QxIHsKICAgICAgICBmaWxsOiAjMzI0YTVlOwogICAgICB9CgogICAgICAuc3QyIHsKICAgICAgICBzdHJva2Utd2lkdGg6IDJweDsKICAgICAgfQogICAgPC9zdHlsZT4KICA8L2RlZnM+CiAgPHBhdGggY2xhc3M9InN0MCIgZD0iTTE2LjIsNy45djE5aDQuMWMuMywwLC43LDAsLjkuMiwwLDAsLjIuMy4yLjVzLS4yLjQtLjQuNmMwLDAtLjMuMS0uNy4xaC05LjdjLS4zLDAtLjcsMC0uOS0uMnMtLjItLjItLjItLjUuMi0uNS4yLS41YzAsMCwwLS4xLjktLjJoNC4xVjcuOWgtNi41djUuNWMwLC4zLDAsLjgtLjEuOS0uMi4xLS40LjItLjUuMi0uMiwwLS4zLDAtLjUtLjJzLS4yLS42LS4yLS45di03LjJoMTcuOHY3LjJjMCwuMywwLC43LS4yLjlzLS4zLjItLjUuMi0uMywwLS41LS4yYzAsMCwwLS4xLS4yLS45di01LjVoLTdaIi8+CiAgPHBhdGggY2xhc3M9InN0MSIgZD0iTTI2LjgsNS43Ii8+CiAgPHJlY3QgY2xhc3M9InN0MiIgeD0iLjkiIHk9IjEiIHdpZHRoPSIyOS42IiBoZWlnaHQ9IjMyLjQiIHJ4PSIzLjEiIHJ5PSIzLjEiLz4KPC9zdmc+",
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
        "isnullorempty",
        "null",
        "empty"
    };
    #endregion

    #region Métodos
    /// <summary>
    /// Establece los parámetros internos y externos de la actividad IsNullOrEmpty. Además, las variables del binding son cargadas
    /// </summary>
    /// <param name="activity">Representa una actividad que forma parte de un bot</param>
    /// <param name="variables">Una colección con las variables públicas del bot en el cliente</param>
    /// <param name="activities">Una colección con las actividades en el cliente</param>
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        // Cargar las variables de los parámetros de entrada, salida y error desde la colección variables
        IsNullOrEmptyParameters parameters = JsonActivityParser.MapJsonToClass<IsNullOrEmptyParameters>(activity.ActivityParameters);

        // Establece los parámetros internos y externos de la actividad
        base.LoadActivityParametersFromJson(activity, variables, activities);

        // Carga los parámetros de la actividad
        LoadValuesFromJson(parameters);
    }

    /// <summary>
    /// Establece los parámetros internos y externos de la actividad IsNullOrEmpty
    /// </summary>
    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // Establece los parámetros internos y externos de la actividad
        base.LoadActivityParametersDefault(true);

        base.LoadActivityFlowParametersDefault(true, true);

        // Adiciona los parámetros a la colección de parámetros
        EventParameters.AddRange(IsNullOrEmptyIdeParameters.Parameters(this));

        // Adiciona la colección de grupos de parámetros
        ParameterGroups.AddRange(IsNullOrEmptyIdeParameters.Groups());
    }

    /// <summary>
    /// Carga los parámetros de la actividad IsNullOrEmpty
    /// </summary>
    /// <param name="parameters">Representa los parámetros de la actividad que se encuentran cargados en el fichero Json</param>
    private void LoadValuesFromJson(IsNullOrEmptyParameters parameters)
    {
        EventParameters[nameof(parameters.IdNextActivityTrue)].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters[nameof(parameters.IdNextActivityFalse)].UpdateValue(parameters.IdNextActivityFalse);

        EventParameters[nameof(parameters.Text)].UpdateValue(parameters.Text);
    }
    #endregion
}
