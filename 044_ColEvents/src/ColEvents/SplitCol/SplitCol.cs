/*
 * Splits one column of a table held in a workflow variable into parts, optionally keeping the
 * original column. Execute builds a SplitColActivity, which copies the incoming activity's
 * properties and resolves its JSON parameters against the variables, then runs it once. The run
 * step chooses the column by name or 1-based position. It chooses the split by separator text or
 * by 1-based separator position, then writes the table back.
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

namespace ColEvents.SplitCol
{
    public class SplitCol : IEvent
    {
        /// <summary>
        /// Nombre del evento a mostrar
        /// </summary>
        public string EventName { get; set; } = "DataTableSplitCol";
        /// <summary>
        /// Descripcion del evento a mostrar en el DOM
        /// </summary>
        public string Description { get; set; } = "DataTableSplitCol Event";

        public async Task<ActivityResult> Execute(ExecutionContext.IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {


            // Built fresh per call. The cancellation token is not passed on and nothing is
            // awaited.
            SplitColActivity eventActivity = new(activity, contextExecutionData.Variables);

            var result = eventActivity.RunSplitColEvent(contextExecutionData.Variables, logger);

            return result;
        }

        public object Clone()
        {
            var clone = (SplitCol)MemberwiseClone();
            return clone;
        }
    }

    class SplitColActivity : BaseActivity
    {
        private SplitColParameters _parameters;

        public SplitColActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copias las porpiedades del baseActivity
            foreach (PropertyInfo property in activity.GetType().GetProperties())
            {
                // Copies each public property by name so ActivityParameters is set before it is
                // parsed below.
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity));
            }
            SplitColParameters parameters = JsonActivityParser.MapJsonToClass<SplitColParameters>(ActivityParameters);            
            _parameters = JsonActivityParser.ParseActivity2<SplitColParameters>(parameters, variables);
        }

        /// <summary>
        /// Ejecuta la actividad de dividir una columna
        /// </summary>
        /// <returns> ActivityResult</returns>
        public ActivityResult RunSplitColEvent(List<Variable> variables, ILogger logger)
        {
            try
            {
               

                    Variable variable = variables.GetDataTableVariable(_parameters.TableName);

                // Separator text, when non-empty, wins over SeparatorPosition. The inner tests
                // likewise prefer a non-empty _ColumnName over the position, giving four possible
                // SplitCols calls.
                if (_parameters._Separator!="" && _parameters._Separator!=null)
                {
                    if (_parameters._ColumnName != "" && _parameters._ColumnName != null)
                    {
                        variable.Value = ((DataTable)variable.Value).SplitCols(_parameters._ColumnName, _parameters._Separator, _parameters.KeepOriginal);
                    }
                    else
                    {
                        // _RealPosCol is the 1-based _ColumnPosition minus one: position 2 gives
                        // index 1, and the default -1 gives -2.
                        variable.Value = ((DataTable)variable.Value).SplitCols(_parameters._RealPosCol, _parameters._Separator, _parameters.KeepOriginal);
                    }
                    
                }
                else
                {
                    if (_parameters._ColumnName != "" && _parameters._ColumnName != null)
                    {
                        // No separator text was given, so the split uses _RealPosSeparator: a
                        // _SeparatorPosition of 4 gives 3. _SeparatorPosition defaults to 0, which
                        // gives -1.
                        variable.Value = ((DataTable)variable.Value).SplitCols(_parameters._ColumnName, _parameters._RealPosSeparator, _parameters.KeepOriginal);
                    }
                    else
                    {
                        variable.Value = ((DataTable)variable.Value).SplitCols(_parameters._RealPosCol, _parameters._RealPosSeparator, _parameters.KeepOriginal);
                    }

                    }

         

                // Stores the split table back under the variable's own name for later activities.
                variables.ModifyVariable(variable.Value, variable.Name);



                bool resultExecution = true;
                bool executeNextActivity = false;
                Guid? nextActivity = _parameters.IdNextActivityTrue;

                // Success reports executeNextActivity false and failure reports true. Both use
                // IdNextActivityTrue and output index 0.
                return BuildActivityResult(resultExecution, executeNextActivity, SingleOutput, 0, nextActivity, null, null);

            }
            catch (Exception ex)
            {
               
                bool resultExecution = false;
                bool executeNextActivity = true;
                Guid? nextActivity = _parameters.IdNextActivityTrue;

                // Every exception thrown in the try block ends here and is returned inside a
                // TableEventsException with a translated generic message, so RunSplitColEvent
                // returns rather than throws.
                return BuildActivityResult(resultExecution, executeNextActivity, SingleOutput, 0, nextActivity, null, new TableEventsException(Localization.Translate("Table_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }

    }

    public class SplitColParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string TableName { get; set; }
        [ParameterWithVariables()]
        public string ColumnName { get; set; }
        [JsonIgnore]
        public string _ColumnName { get; set; }
        [ParameterWithVariables()]
        public string Separator { get; set; }
        [JsonIgnore]
        public string _Separator { get; set; }
        [ParameterWithVariables()]
        public string ColumnPosition { get; set; }
        [JsonIgnore]
        public int _ColumnPosition { get; set; }  = -1;      
        [JsonIgnore]
        public int _RealPosCol { get { return _ColumnPosition - 1; } }
        [JsonIgnore]
        public int _RealPosSeparator { get { return _SeparatorPosition - 1; } }
        [ParameterWithVariables()]
        public string SeparatorPosition { get; set; }
        [JsonIgnore]
        public int _SeparatorPosition { get; set; }
        /// <summary>
        /// Passed straight to every SplitCols call. Unlike the string inputs, it carries no
        /// ParameterWithVariables attribute.
        /// </summary>
        public bool KeepOriginal { get; set; }


    }
}
