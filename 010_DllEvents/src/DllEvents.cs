/*
 * Runs a method from an already loaded assembly as one workflow step and stores its return value
 * in a workflow variable. Execute wraps the incoming activity in a DllActivity, whose constructor
 * copies the activity's properties and parses its JSON parameters against the variables. RunDll
 * then finds the assembly by reference id, switches the process working directory to its folder,
 * and resolves the type and a method by name and argument count. It invokes the method, creating
 * an instance first when the method is not static, and awaits any returned task. Errors come back
 * as a failed ActivityResult instead of being thrown.
 */
using DataModels;
using DataModels.DllManagement;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DataModels.ExecutionContext.V1;
using DataModels.Parameters;
using Exceptions;
using Extensions;
using Parser;
using Logger;
using DataModels.Interfaces;
using System.Threading.Tasks;
using System.Threading;
using Exceptions.generic;

namespace DllEvents
{
    public class DllEvents : IEvent
    {
        public string EventName { get; set; } = "Dll";
        public string Description { get; set; } = "Evento de consumo de Dll's";
        public IEnumerable<LoadedDll> LoadedDlls { get; set; } = [];

        public object Clone()
        {
            // MemberwiseClone is shallow, so a clone shares the same LoadedDlls sequence
            // reference.
            var c = (DllEvents)MemberwiseClone();
            return c;
        }
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            DllActivity eventActivity = new(activity, contextExecutionData.Variables);
            // The assemblies searched are the ones supplied by the execution context.
            return await eventActivity.RunDll(contextExecutionData.Variables, contextExecutionData.Dlls);
        }
    }

    public class DllActivity : BaseActivity
    {
        private DllParameters _parameters;
        public DllActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies each public property by name onto this instance, so every property on the
            // source's runtime type must also exist and be writable on DllActivity, or the
            // SetValue call throws.
            foreach (var prop in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }
            var activityParameters = JsonActivityParser.MapJsonToClass<DllParameters>(this.ActivityParameters);
            // The underscore lists are marked JsonIgnore, so they start empty after the mapping
            // and only this second step can fill them.
            _parameters = JsonActivityParser.ParseActivity2(activityParameters, variables, true);
        }

        public async Task<ActivityResult> RunDll(List<Variable> variables,IEnumerable<LoadedDll> loadedDlls)
        {
            MethodInfo method = null;
            Type typeClass= null;
            // Captured before the try so the finally block can always restore it.
            string originalDirectory = Directory.GetCurrentDirectory();

            try
            {


                // A null DllReferenceId matches no entry and ends here as a failed result carrying
                // this DllException.
                var loadedDll = loadedDlls.FirstOrDefault(l => l.Id == _parameters.DllReferenceId);
                if (loadedDll == null) throw new DllException("Dll reference not found");
                // An entry with an empty Guid takes its folder from PathDll instead of its own
                // FullPath.
                var dllDirectory = loadedDll.Id == Guid.Empty ?
                    Path.GetDirectoryName(_parameters.PathDll) :
                    Path.GetDirectoryName(loadedDll.FullPath);
                // The working directory is process-wide, so this affects every thread until the
                // finally block restores it.
                Directory.SetCurrentDirectory(dllDirectory);


                typeClass = loadedDll.DllAssembly.GetType(_parameters.TypeClass);
                
                // Public and non-public, static and instance methods are all eligible. When
                // overloads share a name and argument count, the first one reflection returns
                // wins, and that order is not guaranteed.
                method = typeClass?.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                                   .FirstOrDefault(m => m.Name == _parameters.Method && m.GetParameters().Length == _parameters._ParametersMethod.Count);
                if (method == null) throw new DllException("Method not found");
                object result;
                if (method != null && !method.IsStatic)
                {
                    // The constructor is chosen by comparing ConstructorInfo.ToString(), for
                    // example "Void .ctor(System.String)", with the Constructor parameter. With no
                    // constructor arguments the conversion returns an empty array.
                    var instance = loadedDll.DllAssembly.CreateInstance(typeClass.FullName, 
                                                                        false, 
                                                                        BindingFlags.CreateInstance, 
                                                                        null, 
                                                                        ConvertParameters(_parameters._ParametersConstructor.ToArray(), 
                                                                                         typeClass.GetConstructors().Where(c => c.ToString().Equals(_parameters.Constructor)).FirstOrDefault()?.GetParameters()), 
                                                                         null, 
                                                                         null);
                    result = method.Invoke(instance, ConvertParameters(_parameters._ParametersMethod.ToArray(),method.GetParameters()));
                }
                else result =  method?.Invoke(null,ConvertParameters(_parameters._ParametersMethod.ToArray(), method.GetParameters()));
                
                // A null result, as from a void method, leaves the result variable untouched.
                if (result != null)
                {
                    if (result is Task task)
                    {

                        await task.ConfigureAwait(false);
                        // For Task<int> the Result property holds the int. A plain Task has no
                        // value, so null is written to the variable.
                        if (method.ReturnType.IsGenericType)
                            result = task.GetType().GetProperty("Result")?.GetValue(task);
                        else
                        {
                            result = null;
                        }
                    }

                    variables.ModifyVariable(result, _parameters.VariableResult);
                }

                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (DllException ex)
            {
                // Both failure paths route to IdNextActivityTrue, the same target as success, and
                // differ only in the flags and the attached exception.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: ex);
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside the invoked method arrive here wrapped by
                // MethodInfo.Invoke in a TargetInvocationException.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new CustomException("Error executing function", ex));
            }
            finally
            {
                // Restaurar el directorio original
                Directory.SetCurrentDirectory(originalDirectory);
            }
        }

        /// <summary>
        /// Returns null for a null or empty name list. Otherwise it returns values aligned by index
        /// with the names, using null for each name not found.
        /// </summary>
        private object[] ExtractVariableValues(ref List<Variable> variables, List<string> variableNames)
        {
            if (variableNames == null || variableNames.Count() == 0) return null;

            object[] values = new object[variableNames.Count()];

            for (int i = 0; i < variableNames.Count(); i++)
            {

                if (variables.ContainsVariable(variableNames[i]))
                {

                    values[i] = variables.GetVariable(variableNames[i]).Value;
                }
                else
                {
                    values[i] = null;
                }
            }
            return values;

        }
        

        /// <summary>
        /// Converts in place and returns the same array, which RunDll builds with ToArray so the
        /// parameter lists stay unchanged. Null values and exact type matches are skipped. For
        /// example, the string "42" aimed at an Int32 parameter becomes 42, while a value that
        /// cannot be converted throws. parametersInfo must be at least as long as parameters.
        /// </summary>
        private object[] ConvertParameters(object[] parameters,  ParameterInfo[] parametersInfo)
        {
            for(int i =0; i < parameters.Length; i++)
            {
                if (parameters[i] == null || parameters[i].GetType().FullName == parametersInfo[i].ParameterType.FullName) continue;
                parameters[i] = Convert.ChangeType(parameters[i], parametersInfo[i].ParameterType);
            }
            return parameters;

        }
    }

    /// <summary>
    /// Step configuration mapped from the activity's JSON.
    /// </summary>
    public class DllParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? DllReferenceId { get; set; }
        public string PathDll { get; set; }
        public string TypeClass { get; set; }
        public string Method { get; set; }
        public string Constructor
        {
            get; set;
        }
        [ListWithVariables]
        public List<string> ParametersConstructor { get; set; }
        [ListWithVariables]
        public List<string> ParametersMethod { get; set; }
        public string VariableResult { get; set; }

        /// <summary>
        /// Filled only after parsing, never from JSON. These values are converted to the
        /// constructor's parameter types before the instance is created.
        /// </summary>
        [Newtonsoft.Json.JsonIgnoreAttribute]
        public List<object> _ParametersConstructor { get; set; } = [];
        [Newtonsoft.Json.JsonIgnoreAttribute]
        public List<object> _ParametersMethod { get; set; } = [];

    }

    


}
