/*
 * Renders one editable row for an email filter: a dropdown that picks the filter type, a
 * variable-aware text input for the filter value, and a trash icon that removes the row. The
 * component edits the `ExchangeEmailFilter` passed in by the parent in place. It then reports
 * events through two callbacks: type changes go through `OnFilterChanged` and removal goes through
 * `OnFilterRemoved`, while edits to the value notify neither. A private flag, set at
 * initialization and again on every type change, decides whether the value input is enabled. Types
 * already used by any entry of `FiltersSelect` are shown but disabled, so the same type cannot be
 * picked twice.
 */
using DataModels;
using ExchangeEmailEvents.ExchangeGetEmail;
using IDELibrary.Shared.InputComponents;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using static IDELibrary.Shared.CustomDropdown;

namespace ExchangeEmailEventsIde.ExchangeGetEmailIde

{
    // Filter
    /// <summary>
    /// Componente que muestra la interfaz de usuario para modificar las propiedades de un filtro de correo electrónico. 
    /// Los cambios realizados en el filtro se comunican al componente padre mediante los callbacks OnFilterChanged y OnFilterRemoved. 
    /// La lista de opciones para seleccionar y los datos a utilizar se reciben como parámetros desde el componente padre. El componente detecta el tipo de filtro actual y ajustar la interfaz de usuario en consecuencia. 

    /// Parámetros:
    ///     Filter: Objeto que contiene el filtro actual a mostrar y modificar.
    ///     OnFilterChanged: Callback que se llama cuando el filtro cambia.
    ///     OnFilterRemoved: Callback que se llama cuando se elimina el filtro.
    ///     FiltersSelect: lista de filtros seleccionados actualmente.
    ///     Variables: Lista de variables a utilizar en el filtro.     
    /// </summary>

    public class ExchangeFilterComponent : ComponentBase
    {

        /// <summary>
        /// Shared object, not a copy; `Filter` and `FilterKey` are written directly, so the parent
        /// sees edits through this same reference.
        /// </summary>
        [Parameter]
        public ExchangeEmailFilter Filter { get; set; }

        /// <summary>
        /// Invoked with this component's `Filter`, so the parent can locate which entry to drop.
        /// </summary>
        [Parameter]
        public EventCallback<ExchangeEmailFilter> OnFilterRemoved { get; set; }

        /// <summary>
        /// Raised only after the filter type changes; value edits never trigger it.
        /// </summary>
        [Parameter]
        public EventCallback OnFilterChanged { get; set; }

        /// <summary>
        /// Every entry's `Filter` string is matched against the option list to disable types that
        /// are already taken. If it contains this row's own filter, the current type is also
        /// rendered disabled but still selected.
        /// </summary>
        [Parameter]
        public List<ExchangeEmailFilter> FiltersSelect { get; set; }



        /// <summary>
        /// Only each variable's `Name` is passed on, as suggestions for the value input.
        /// </summary>
        [Parameter]
        public List<Variable> Variables { get; set; }


        /// <summary>
        /// Static list shared by all instances; its order is the option order in the dropdown, and
        /// its first entry is the empty string.
        /// </summary>
        public static List<string> filters = new List<string>()
        {
            "",
            "LISTFILTER.NOTSEEN",
            "LISTFILTER.SEEN",
            "LISTFILTER.SUBJECT",
            "LISTFILTER.BODY",
            "LISTFILTER.FROM",
            "LISTFILTER.TO",
            "LISTFILTER.CC",
            "LISTFILTER.NOTANSWERED",
            "LISTFILTER.DATE",
            "LISTFILTER.DATEBEFORE",
            "LISTFILTER.DATEAFTER"
        };

        /// <summary>
        /// Emitted as raw markup at the start of every render. `.brk-button-trash` hides the real
        /// button so that only the icon shows.
        /// </summary>
        private const string ComponentStyles = @"<style>

    .column-container {
        display: flex;
        align-items: center; /* Alinea los elementos verticalmente en el centro */
        margin-left: 1rem;
    }

    .input-container {
        display: flex;
        align-items: center;
        margin-right: 0.625rem; /* Espacio entre el input y el checkbox */
    }

    .checkbox-label {
        display: flex;
        align-items: center;
        flex-direction: row;
        justify-content: center;
        justify-items: center;
    }


    .custom-checkbox {
        transform: scale(0.8); /* Cambia el tamaño del checkbox, ajusta el valor según tus necesidades */
        margin-right: 0.125rem
    }


    .edit-label {
        transform: scale(0.8); /* Aplica una escala al texto */
        transform-origin: left; /* Ajusta el punto de origen para la escala */
        flex-grow: 1; /* Permite que el texto ocupe todo el espacio disponible a la derecha del checkbox */
    }

    .brk-button-trash {
        display: none;
    }

    .dropdown {
        width: 100%;
        border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
        opacity: 1;
    }

    .brk-filter-container {
        display: flex;
        flex-direction: column;
        width: 100%;
    }


    .table-row {
        display: flex;
        width: 100%; /* Asegura que las filas ocupen todo el ancho disponible */
        padding: 0.5rem;
    }

    .svg-container {
        display: flex;
        align-items: center;
    }

    .svg-containerw svg {
        width: 0.921rem; /* Tamaño del SVG */
        height: 1.063rem;
    }

    .svg-container img {
        width: 1.875rem; /* Tamaño del SVG */
        height: 1.875rem;
    }

    .brk-change-pointer {
        cursor: pointer;
    }

    .filter-title {
        width: 35%;
        overflow: hidden; /* Evita que el contenido desborde */
        align-items: center;
    }

    .filter-key {
        width: 35%;
        /* overflow: hidden; /* Evita que el contenido desborde */
        align-items: center;
        border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
        border-radius: 0.313rem;
    }

    /*Deshabilitar*/

    .label-disabled {
        color: gray;
    }

    .disabled-select {
        background-color: lightgray;
        color: gray;
    }

</style>

";

        /// <summary>
        /// Inline SVG drawn beside the hidden button inside the same label; its fill follows
        /// `--main-bg-color`, with a fallback colour.
        /// </summary>
        private const string TrashIcon = @"<svg xmlns='http://www.w3.org/2000/svg' width='14.733' height='17' viewBox='0 0 14.733 17'><g id='trash' transform='translate(-3.375)'><path id='Trazado_1542' data-name='Trazado 1542' d='M11.918,12.375a.668.668,0,0,1,.668.668v8.016a.668.668,0,0,1-1.336,0V13.043A.668.668,0,0,1,11.918,12.375Zm3.34,0a.668.668,0,0,1,.668.668v8.016a.668.668,0,0,1-1.336,0V13.043A.668.668,0,0,1,15.258,12.375Zm4.008.668a.668.668,0,0,0-1.336,0v8.016a.668.668,0,0,0,1.336,0Z' transform='translate(-4.516 -7.117)' fill='var(--main-bg-color, #324A5E)'></path><path id='Trazado_1543' data-name='Trazado 1543' d='M18.108,3.4a1.133,1.133,0,0,1-1.133,1.133h-.567v10.2A2.267,2.267,0,0,1,14.142,17h-6.8a2.267,2.267,0,0,1-2.267-2.267V4.533H4.508A1.133,1.133,0,0,1,3.375,3.4V2.267A1.133,1.133,0,0,1,4.508,1.133H8.475A1.133,1.133,0,0,1,9.608,0h2.267a1.133,1.133,0,0,1,1.133,1.133h3.967a1.133,1.133,0,0,1,1.133,1.133ZM6.342,4.533,6.208,4.6V14.733a1.133,1.133,0,0,0,1.133,1.133h6.8a1.133,1.133,0,0,0,1.133-1.133V4.6l-.133-.067ZM4.508,3.4V2.267H16.975V3.4Z' transform='translate(0 0)' fill='var(--main-bg-color, #324A5E)' fill-rule='evenodd'></path></g></svg>";

        // Descripcion de estados
        // if: el keyWord es diferente de "" 
        // keywords que no requieren de valor. (Los marco como deshabilitados) 
        // keywords vacía - no inicializada (se marca como no deshabilitados, porque el el usuario no ha comenzado a editar)

        private bool isFilterKeyDes = true;
        /// <summary>
        /// Runs once per instance, so a later change to the `Filter` parameter from the parent does
        /// not recompute the flag here. When `Filter.Filter` is null or empty, the flag keeps its
        /// initial true, and the value input starts disabled.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Any type containing "seen" (case-insensitive) needs no value; "LISTFILTER.SEEN" and
            // "LISTFILTER.NOTSEEN" both match, while "LISTFILTER.NOTANSWERED" does not and keeps
            // the input enabled.
            if (!string.IsNullOrEmpty(Filter.Filter))
            {
                // Se inicializa el filterKey
                if (Filter.Filter.Contains("seen", StringComparison.CurrentCultureIgnoreCase))
                {
                    // No se checa  esta is lleno, por que si no va hacer reescrito siempre que se modifique el componente
                    isFilterKeyDes = true;
                }
                else
                {
                    isFilterKeyDes = false;
                }
            }
        }

        /// <summary>
        /// Handles the dropdown's onchange. It stores the chosen option value as the new type and
        /// recomputes the flag with the same "seen" test used at initialization. It then re-renders
        /// before notifying the parent, so the input's enabled state is already updated when the
        /// parent reacts.
        /// </summary>
        private void ChangeFilterTitleValue(ChangeEventArgs args)
        {
            Filter.Filter = (string)args.Value;

            if (Filter.Filter.Contains("seen", StringComparison.CurrentCultureIgnoreCase))
            {
                isFilterKeyDes = true;
            }
            else
            {
                isFilterKeyDes = false;
            }

            StateHasChanged();
            // The parent is told only after the new type is stored on the shared object, so it
            // reads the updated value.
            FilterChange();
        }

        /// <summary>
        /// Receives the value from the child input as an object and casts it to string; it
        /// re-renders without raising `OnFilterChanged`.
        /// </summary>
        private void ChangeFilterKeyValue(object value)
        {
            Filter.FilterKey = (string)value;
            StateHasChanged();
        }

        /// <summary>
        /// Wrapped in a plain `Action` for the click handler, which is why it is `async void`
        /// instead of returning a Task.
        /// </summary>
        private async void RemoveFilter()
        {
            await OnFilterRemoved.InvokeAsync(Filter);
        }

        private async void FilterChange()
        {
            await OnFilterChanged.InvokeAsync();
        }

        /// <summary>
        /// Maps the flag to the `label-disabled` class defined in `ComponentStyles`, or to no class
        /// when the input is enabled.
        /// </summary>
        private string GetLabelClass()
        {
            return isFilterKeyDes ? "label-disabled" : "";
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed literals so Blazor's diff can match elements between
            // renders; each branch below uses its own range.
            builder.AddMarkupContent(0, ComponentStyles);

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "brk-filter-container");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "table-row");

            // Selector del tipo de filtro
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "filter-title");
            builder.OpenElement(7, "select");
            builder.AddAttribute(8, "class", "dropdown");
            builder.AddAttribute(9, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, new Action<ChangeEventArgs>(ChangeFilterTitleValue)));

            // Deferred query, re-scanned by each `Contains` call in the loop below.
            var usedFilters = FiltersSelect.Select(f => f.Filter);
            foreach (string name in filters)
            {
                // Used types get a separate branch with distinct sequence numbers, adding a
                // valueless `disabled` attribute. For example, if another row already holds
                // "LISTFILTER.SUBJECT", that option appears greyed out here.
                if (usedFilters.Contains(name))
                {
                    builder.OpenElement(10, "option");
                    builder.AddAttribute(11, "value", name);
                    // A null value makes Blazor omit the attribute, so only the option equal to
                    // the current type carries `selected`.
                    builder.AddAttribute(12, "selected", name == Filter.Filter ? "selected" : null);
                    builder.AddAttribute(13, "disabled");
                    // The visible text is the localized form of the stored key; the option value
                    // stays the raw key.
                    builder.AddContent(14, Translator.Localization.Translate(name, null, null));
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(15, "option");
                    builder.AddAttribute(16, "value", name);
                    builder.AddAttribute(17, "selected", name == Filter.Filter ? "selected" : null);
                    builder.AddContent(18, Translator.Localization.Translate(name, null, null));
                    builder.CloseElement();
                }
            }

            builder.CloseElement();
            builder.CloseElement();

            // Fixed-width spacer between the type column and the value column.
            builder.AddMarkupContent(19, "<div style=\"width: 10%;\"></div>");

            // Valor del filtro
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "filter-key");
            builder.OpenComponent<VariableStringInputComponent>(22);
            // A fixed empty Guid is passed as the id, so every row hands the child the same id.
            builder.AddComponentParameter(23, "Id", (Guid?)Guid.Empty);
            // Inverted flag: when a "seen" type is selected, the child input is disabled.
            builder.AddComponentParameter(24, "Enabled", !isFilterKeyDes);
            builder.AddComponentParameter(25, "InputValue", (object)Filter.FilterKey);
            builder.AddComponentParameter(26, "ExpandOnLinebreak", false);
            // Plain `Action<object>` rather than an `EventCallback`, so the child calls
            // `ChangeFilterKeyValue` directly.
            builder.AddComponentParameter(27, "ValueChanged", new Action<object>(ChangeFilterKeyValue));
            // Materialized into a list of names each render; this throws if `Variables` is null.
            builder.AddComponentParameter(28, "VariableOptions", (IEnumerable<string>)Variables.Select(v => v.Name).ToList());
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddMarkupContent(29, "<div style=\"width: 10%;\"></div>");

            // Boton para eliminar el filtro
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "svg-container");
            builder.OpenElement(32, "div");
            // Clicking a label activates the control inside it, so a click on the visible trash
            // icon fires the hidden button's onclick.
            builder.OpenElement(33, "label");
            builder.AddAttribute(34, "class", "brk-change-pointer");
            builder.OpenElement(35, "input");
            builder.AddAttribute(36, "type", "button");
            builder.AddAttribute(37, "class", "brk-button-trash");
            // Click events route to `RemoveFilter`, which hands this row's filter to the parent;
            // the row itself removes nothing.
            builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(RemoveFilter)));
            builder.CloseElement();
            builder.AddMarkupContent(40, TrashIcon);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Closes the `table-row` div and then the outer `brk-filter-container` div, in that
            // nesting order.
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
