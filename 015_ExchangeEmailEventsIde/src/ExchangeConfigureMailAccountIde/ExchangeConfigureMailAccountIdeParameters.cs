/*
 * Describes the editor inputs for an Exchange mail account configuration event. Parameters builds
 * the parameter templates bound to the parent event. Groups arranges those same parameters, by
 * name, into a data-entry group and an output group. AdvancedEditButton supplies a render fragment
 * that shows the account assistant component. The methods share no state and are linked only by
 * parameter name strings, so renaming a parameter in one method means renaming it in the other.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;

namespace ExchangeEmailEventsIde.ExchangeConfigureMailAccountIde
{
    internal class ExchangeConfigureMailAccountIdeParameters
    {
        /// <summary>
        /// Each call builds a new collection. The four embedded-variable entries and SecurePassword
        /// come from the list initializer, then VariableName is appended, so it ends up sixth in
        /// the returned collection.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection toReturn = new ParameterTemplateCollection();

            List<ParameterTemplate> parameterTemlateListAux = new List<ParameterTemplate>
                {
                    new ParameterTemplateEmbeddedVariable("User", InputTypes.EditBox, null, "user@default.com", parentEvent),
                    new ParameterTemplateEmbeddedVariable("Domain", InputTypes.EditBox, null, "domain", parentEvent),
                    new ParameterTemplateEmbeddedVariable("Password", InputTypes.EditBox, null, "Contraseña de la cuenta de correo", parentEvent),
                    new ParameterTemplateEmbeddedVariable("Url", InputTypes.EditBox, null, "Url del servidor exchange", parentEvent),
                    new ParameterTemplateVariable("SecurePassword", InputTypes.TextBox, null, "Introduzca password...", "Password", parentEvent)
                };
            // VariableName is the only template here that is given a ParameterValidationParameters
            // object and a type list, and that list holds just "ExchangeMailAccount".
            parameterTemlateListAux.Add(new ParameterTemplateVariable("VariableName", InputTypes.TextBox,
                                                                                               null, "Introduzca nombre de variable",
                                                                                               "ExchangeAccount", "ExchangeMailAccount",
                                                                                               new List<string> { "ExchangeMailAccount" }, parentEvent,
                                                                                               null, false,
                                                                                               new ParameterValidationParameters(true, false, null, null, null, null, null, null, null, null, null, null)));
            toReturn.AddRange(parameterTemlateListAux);

            return toReturn;
        }

        /// <summary>
        /// Every call returns a fresh collection, with DataEntry first and Out second, in the order
        /// they are added below.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection toreturn = new ParameterGroupCollection();

            ParameterGroup dataEntry = new ParameterGroup("DataEntry", false);

            dataEntry.ParameterLeaves.Add(new ParameterGroupLeaf("User", "", null, false, true));

            dataEntry.ParameterLeaves.Add(new ParameterGroupLeaf("Domain", "", null, false, true));

            dataEntry.ParameterLeaves.Add(new ParameterGroupLeaf("Password", "", null, false, true));

            dataEntry.ParameterLeaves.Add(new ParameterGroupLeaf("Url", "", null, false, true));

            dataEntry.ParameterLeaves.Add(new ParameterGroupLeaf("SecurePassword", "", null, false, true));

            // Out is the only group built with true as its second argument, and its single leaf is
            // the only one given a label and true as its fourth argument.
            ParameterGroup outputParameters = new ParameterGroup("Out", true);
            outputParameters.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Variable name", null, true, true));

            toreturn.Add(dataEntry);
            toreturn.Add(outputParameters);

            return toreturn;
        }

        /// <summary>
        /// The returned delegate is the local function below, so nothing is rendered until the
        /// framework invokes it with a builder.
        /// </summary>
        public static RenderFragment AdvancedEditButton()
        {
            return AdvancedEditAux;

            #region Auxiliar methods
            void AdvancedEditAux(RenderTreeBuilder builder)
            {
                // The component sits at fixed sequence number 0. OpenComponent and CloseComponent
                // must be paired, or the render tree is left unbalanced.
                builder.OpenComponent<ExchangeConfigureMailAccountAssistant>(0);

                builder.CloseComponent();
            }
            #endregion Auxiliar methods
        }
    }
}
