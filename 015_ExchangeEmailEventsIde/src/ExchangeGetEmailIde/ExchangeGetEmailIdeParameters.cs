/*
 * Declares the editor form for the Exchange get-email event: the input fields, how they are
 * grouped, and the component behind the advanced edit button. Credentials can be typed in (user,
 * secure or plain password, domain, URL) or taken from an "ExchangeMailAccount" variable. Search
 * filters and a message count follow, and the result goes into a "Mail" variable.
 * ExchangeGetEmailIde calls Parameters, Groups and AdvancedEditButton while building its default
 * parameters. The template names here are also the keys that
 * ExchangeGetEmailIde.LoadValuesFromJson reads and that Groups refers to, so renaming one means
 * renaming all.
 */
using CompoundDataModels.Parameters;
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using ExchangeEmailEvents.ExchangeGetEmail;
using Microsoft.AspNetCore.Components;

namespace ExchangeEmailEventsIde.ExchangeGetEmailIde
{
    /// <summary>
    /// Holds only static factory methods; it keeps no state, and each call builds new collections.
    /// </summary>
    public class ExchangeGetEmailIdeParameters
    {
        /// <summary>
        /// Returns a new collection of templates bound to parentEvent, so every call yields
        /// independent objects for that event.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            string domainRegex = @"[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}$";

            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            List<string> datefilters = new List<string>() { "Not Seen", "Seen", "Subject", "Body", "From", "To", "Cc", "Not Answered", "Date", "Date Before", "Date After" };


            // User, SecurePassword and Password share the same validation shape: two false flags
            // and a list naming "AccountVariableName". VariableName's validation instead sets its
            // first flag true. SecurePassword and VariableName are dropdowns filtered by variable
            // type ("Password" and "Mail"), and AccountVariableName accepts only
            // "ExchangeMailAccount". Filters is a plain button template whose default is an empty
            // list of ExchangeEmailFilter. NumberOfMessages defaults to the string "1" and has no
            // validation. Domain and Url are free "String" variables with no validation.
            parameters.AddRange(
                new List<ParameterTemplate>
                {
                    new ParameterTemplateEmbeddedVariable(
                        name: "User",
                        inputType: DataModels.InputTypes.textbox,
                        defaultValue: null,
                        placeholder: $"Indique el usuario de la cuenta de correo",
                        parentEvent,
                        new ParameterValidationParameters(
                            false,
                            false,
                            null,
                            null,
                            null,
                            new List<string> { "AccountVariableName" },
                            null,
                            null,
                            null,
                            null,
                            null,
                            null)
                        ),
                    new ParameterTemplateVariable(
                        name: "SecurePassword",
                        inputType: DataModels.InputTypes.dropdown,
                        defaultValue: null,
                        placeholder: "Introduzca password...",
                        variableType: "Password",
                        parentEvent: parentEvent,
                        null,
                        false,
                        new ParameterValidationParameters(
                            false,
                            false,
                            null,
                            null,
                            null,
                            new List<string> { "AccountVariableName" },
                            null,
                            null,
                            null,
                            null,
                            null,
                            null)
                        ),
                    new ParameterTemplateEmbeddedVariable(
                        name: "Password",
                        inputType: DataModels.InputTypes.textbox,
                        defaultValue: null,
                        placeholder: $"Contraseña de la cuenta de correo",
                        parentEvent,
                        new ParameterValidationParameters(
                            false,
                            false,
                            null,
                            null,
                            null,
                            new List<string> { "AccountVariableName" },
                            null,
                            null,
                            null,
                            null,
                            null,
                            null)
                        ),
                    new ParameterTemplateVariable(
                        name: "Domain",
                        inputType: InputTypes.textbox,
                        defaultValue: null,
                        placeholder: "Introduzca dominio...",
                        variableType: "String",
                        parentEvent: parentEvent),
                    new ParameterTemplateVariable(
                        name: "Url",
                        inputType: InputTypes.textbox,
                        defaultValue: null,
                        placeholder: "Introduzca Url...",
                        variableType: "String",
                        parentEvent: parentEvent),
                    new ParameterTemplateVariable(
                        name: "AccountVariableName",
                        inputType: DataModels.InputTypes.dropdown,
                        defaultValue: null,
                        placeholder: "Indique el nombre de la variable a la que asignar valor",
                        tooltip: "variable",
                        "ExchangeMailAccount",
                        new List<string> { "ExchangeMailAccount"},
                       parentEvent: parentEvent),

                    new ParameterTemplate("Filters", DataModels.InputTypes.button,
                        new List<ExchangeEmailFilter>(), null, true),

                    new ParameterTemplateEmbeddedVariable(
                        name: "NumberOfMessages",
                        inputType: DataModels.InputTypes.textbox,
                        defaultValue: "1",
                        placeholder: null,
                        parentEvent,
                        null),

                    new ParameterTemplateVariable(
                        name: "VariableName",
                        inputType: DataModels.InputTypes.dropdown,
                        defaultValue: null,
                        placeholder: "Introduzca nombre de variable",
                        variableType: "Mail",
                        parentEvent: parentEvent,
                        null,
                        canBeVariable: true,
                        new ParameterValidationParameters(
                            true,
                            false,
                            null,
                            null,
                            null,
                            null,
                            null,
                            null,
                            null,
                            null,
                            null,
                            null)
                        )
                }
            );

            return parameters;
        }

        /// <summary>
        /// Groups reference templates by name, so every leaf name must match a template created in
        /// Parameters. The four groups are added in a fixed sequence: manual credentials,
        /// credentials from a variable, search settings and output.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection groups = new ParameterGroupCollection();

            // The two credential groups are alternative ways to supply the same account: the five
            // manual fields here, or the single account variable in the next group.
            ParameterGroup selector = new ParameterGroup("Manual data entry", true);
            selector.ParameterLeaves.Add(new ParameterGroupLeaf("User", "Email user", null, true, true));
            selector.ParameterLeaves.Add(new ParameterGroupLeaf("SecurePassword", "Secure password", null, true, true));
            selector.ParameterLeaves.Add(new ParameterGroupLeaf("Password", "Password", "Plain password", true, true));
            selector.ParameterLeaves.Add(new ParameterGroupLeaf("Domain", "Domain", "Domain", true, true));
            selector.ParameterLeaves.Add(new ParameterGroupLeaf("Url", "Url", "Url", true, true));


            ParameterGroup selector2 = new ParameterGroup("Data entry by variable", true);
            selector2.ParameterLeaves.Add(new ParameterGroupLeaf("AccountVariableName", "Mail Account Variable", "Mail Account Variable", true, true));



            ParameterGroup g3 = new ParameterGroup("Search Settings", true);
            // Filters is the only leaf whose fourth argument is false; each of the other leaves
            // passes true.
            g3.ParameterLeaves.Add(new ParameterGroupLeaf("Filters", "Filters", null, false, true));
            g3.ParameterLeaves.Add(new ParameterGroupLeaf("NumberOfMessages", "Number of emails", null, true, true));

            // The single output leaf points at VariableName, the "Mail" variable that receives the
            // result.
            ParameterGroup out1 = new ParameterGroup("Out", true);
            out1.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Variable name", null, true, true));

            groups.Add(selector);
            groups.Add(selector2);
            groups.Add(g3);
            groups.Add(out1);

            return groups;

        }



        /// <summary>
        /// Botón de edición avanzada
        /// </summary>
        public static RenderFragment AdvancedEditButton()
        {
            // Opens ExchangeGetEmailAssistant at render-tree sequence number 0 and closes it at
            // once, passing no parameters. The same fragment can be rendered each time the
            // advanced button is shown.
            return builder =>
            {
                builder.OpenComponent(0, typeof(ExchangeGetEmailAssistant));
                builder.CloseComponent();

            };
        }
    }
}
