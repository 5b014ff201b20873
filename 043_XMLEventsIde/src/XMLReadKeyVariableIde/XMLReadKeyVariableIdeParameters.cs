/*
 * Builds the editor templates and groups for reading a key from an XML document held in a
 * variable. Parameters returns DocumentVariableName and Key as inputs, followed by
 * OutputVariableName as the output. Groups files the same names under In, Specific and Out.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using System.Collections.Generic;


namespace XMLEventsIde.XMLReadKeyVariableIde
{
    public class XMLReadKeyVariableIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            List<ParameterTemplate> inputParameters = new List<ParameterTemplate>()
            {
                new ParameterTemplateVariable("DocumentVariableName", InputTypes.Variable, null, "Enter the name of the document variable...", "XmlDocument", parentEvent, null, false, new ParameterValidationParameters(true)),
                new ParameterTemplateEmbeddedVariable("Key", InputTypes.Text, null, "Enter the key to read...", parentEvent, new ParameterValidationParameters(true))
            };

            List<ParameterTemplate> outputParameters = new List<ParameterTemplate>()
            {
                new ParameterTemplateVariable("OutputVariableName", InputTypes.Variable, null, "Enter the name of the output variable...", "String", parentEvent, null, false, new ParameterValidationParameters(true))
            };

            // Inputs are added before the output, which fixes their order in the returned
            // collection.
            parameters.AddRange(inputParameters);
            parameters.AddRange(outputParameters);

            return parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection Groups = new ParameterGroupCollection();

            ParameterGroup inputParameters = new ParameterGroup("In");
            ParameterGroup outputParameters = new ParameterGroup("Out");
            ParameterGroup specificParameters = new ParameterGroup("Specific");


            inputParameters.ParameterLeaves.Add(new ParameterGroupLeaf("DocumentVariableName", "Document variable name", "Document variable Name"));
            specificParameters.ParameterLeaves.Add(new ParameterGroupLeaf("Key", "XMLParameters.Key", "Key"));
            outputParameters.ParameterLeaves.Add(new ParameterGroupLeaf("OutputVariableName", "Key value variable name", "Variable where the key value will be stored"));

            // The groups are added In, Specific, Out, even though Out is declared before Specific.
            Groups.Add(inputParameters);
            Groups.Add(specificParameters);
            Groups.Add(outputParameters);

            return Groups;
        }
    }
}
