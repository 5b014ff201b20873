/*
 * Renames one column header in a table stored in a workflow variable. Execute builds a
 * RenameHeaderActivity. Its constructor copies the incoming activity's properties, then parses the
 * JSON ActivityParameters and resolves them against the variables. The run step picks the column
 * by name or by 1-based position, stores the renamed table back, and turns success or any
 * exception into an ActivityResult.
 */
using DataModels;
using DataModels.Interfaces;
using Logger;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Data;
using Extensions;
using GlobalVariables;
using Exceptions;
using ExecutionContext = DataModels.ExecutionContext.V1;
using ExecutionContext2 = DataModels.ExecutionContext.V2;
using ExecutionContext3 = DataModels.ExecutionContext.V3;
using ExecutionContext4 = DataModels.ExecutionContext.V4;
using Translator;
using Exceptions.generic;
using Exceptions.userdefined;
using Parser;
using System.Text.Json.Serialization;
using DataModels.Parameters;
using TableEvents;

namespace ColEvents.RenameHeader
{
    public class RenameHeader : IEvent
    {
        /// <summary>
        /// Nombre del evento a mostrar
        /// </summary>
        public string EventName { get; set; } = "DataTableRenameHeader";
        /// <summary>
        /// Descripcion del evento a mostrar en el DOM
        /// </summary>
        public string Description { get; set; } = "DataTableRenameHeader Event";

        /// <summary>
        /// Nothing is awaited and the cancellation token is not read, so the whole rename runs
        /// synchronously inside this call.
        /// </summary>
        public async Task<ActivityResult> Execute(ExecutionContext.IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {


            RenameHeaderActivity eventActivity = new(activity, contextExecutionData.Variables);

            var result = eventActivity.RunRenameHeaderEvent(contextExecutionData.Variables, logger);

            return result;
        }

        public object Clone()
        {
            var clone = (RenameHeader)MemberwiseClone();
            return clone;
        }
    }

    class RenameHeaderActivity : BaseActivity
    {
        private RenameHeaderParameters _parameters;

        public RenameHeaderActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copias las porpiedades del baseActivity
            foreach (PropertyInfo property in activity.GetType().GetProperties())
            {
                // Copies each public property of the given activity by name. This has to come
                // first because the parsing below reads ActivityParameters from this instance.
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity));
            }
            RenameHeaderParameters parameters = JsonActivityParser.MapJsonToClass<RenameHeaderParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables);
        }

        /// <summary>
        /// Ejecuta la actividad de renombrar la cabecera de una columna
        /// </summary>
        /// <returns> ActivityResult</returns>
        public ActivityResult RunRenameHeaderEvent(List<Variable> variables, ILogger logger)
        {
            try
            {


                Variable variable = variables.GetDataTableVariable(_parameters.TableName);
                // A non-empty _ColumnName wins, and only a null or empty name falls back to the
                // position.
                if (string.IsNullOrEmpty(_parameters._ColumnName))
                {
                    // ColumnPosition is 1-based: a resolved _ColumnPosition of 3 gives _RealPos 2,
                    // the zero-based index used here. The default -1 gives -2.
                    variable.Value = ((DataTable)variable.Value).ChangeHeaderName(_parameters._RealPos, _parameters._NewName);
                }
                else
                {
                    variable.Value = ((DataTable)variable.Value).ChangeHeaderName(_parameters._ColumnName, _parameters._NewName);
                }


                // Writes the renamed table back under the variable's own name so later activities
                // see it.
                variables.ModifyVariable(variable.Value, variable.Name);



                // The success path passes executeNextActivity false and the failure path passes
                // true. Both name IdNextActivityTrue as the next activity and use output index 0.
                bool resultExecution = true;
                bool executeNextActivity = false;
                Guid? nextActivity = _parameters.IdNextActivityTrue;

                return BuildActivityResult(resultExecution, executeNextActivity, SingleOutput, 0, nextActivity, null, null);

            }
            catch (Exception ex)
            {

                bool resultExecution = false;
                bool executeNextActivity = true;
                Guid? nextActivity = _parameters.IdNextActivityTrue;

                // Any exception, such as a missing table or a bad index, is wrapped in a
                // TableEventsException with a translated generic message and returned in the
                // result rather than thrown.
                return BuildActivityResult(resultExecution, executeNextActivity, SingleOutput, 0, nextActivity, null, new TableEventsException(Localization.Translate("Table_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }

    }

    public class RenameHeaderParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string TableName { get; set; }
        [ParameterWithVariables()]
        public string ColumnName { get; set; }
        [JsonIgnore]
        public string _ColumnName { get; set; }
        [JsonIgnore]
        public string _NewName { get; set; } = "-1";
        [ParameterWithVariables()]
        public string NewName { get; set; }        
        [ParameterWithVariables()]
        public string ColumnPosition { get; set; }
        [JsonIgnore]
        public int _ColumnPosition { get; set; } = -1;
        /// <summary>
        /// Computed on each read as _ColumnPosition minus one.
        /// </summary>
        [JsonIgnore]
        public int _RealPos { get { return _ColumnPosition - 1; } }

    }
}
