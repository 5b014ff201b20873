/*
 * Runs a static method named "method" on a type named "InvokeCode" inside an already loaded
 * assembly, passing it workflow variable values and storing its return value in a variable.
 * InvokeCode.Execute wraps the generic activity in an InvokeCodeActivity and calls RunDll with the
 * context's variables and loaded DLLs. The activity constructor copies the source activity's
 * public properties onto itself and then parses ActivityParameters into InvokeCodeParameters.
 * RunDll turns every outcome into an ActivityResult rather than throwing.
 */
using System.Reflection;
using Logger;
using DataModels;
using Parser;
using Exceptions;
using Extensions;
using Translator;
using DataModels.Interfaces;
using DataModels.ExecutionContext.V1;

namespace InvokeCodeEvents
{
    public class InvokeCode : IEvent
    {
        #region Properties

        public string EventName { get; set; } = "InvokeCode";
        public string Description { get; set; } = "Evento de invocar código";

        #endregion

        #region Functions
        public object Clone()
        {
            // MemberwiseClone is shallow, so the clone shares the same EventName and Description
            // strings.
            InvokeCode evento = (InvokeCode)MemberwiseClone();
            return evento;
        }
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData,
            BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            // The constructor copies and parses parameters, so any exception raised there is
            // outside RunDll's handlers and leaves Execute.
            InvokeCodeActivity eventActivity = new InvokeCodeActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunDll(contextExecutionData.Variables, contextExecutionData.Dlls, logger);
        }

        #endregion
    }

    public class InvokeCodeActivity : BaseActivity
    {
        #region Properties
        InvokeCodeParameters _parameters;
        #endregion

        #region Constructors
        /// <summary>
        /// Each property of the incoming activity is set by name on this instance, so each one must
        /// exist here with a setter.
        /// </summary>
        public InvokeCodeActivity(BaseActivity activity, List<Variable> variables)
        {
            //Se copia actividad original:
            foreach (System.Reflection.PropertyInfo propertyInfo in activity.GetType().GetProperties())
                GetType().GetProperty(propertyInfo.Name).SetValue(this, propertyInfo.GetValue(activity, null));

            // ActivityParameters is only filled by the copy loop above, so parsing must come after
            // it.
            InvokeCodeParameters types = JsonActivityParser.MapJsonToClass<InvokeCodeParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(types, variables, true);
        }
        #endregion

        #region Methods
        public ActivityResult RunDll(List<Variable> variables, IEnumerable<DataModels.DllManagement.LoadedDll> loadedDlls, ILogger logger)
        {
            try
            {
                // The DLL is matched only by Id against DllReferenceId, and the first match wins.
                DataModels.DllManagement.LoadedDll loadedDll = loadedDlls.FirstOrDefault(EsElRecurso);
                if (loadedDll == null)
                    throw new Exceptions.generic.DllException("Dll reference not found");

                // GetType and GetMethod return null when the name is absent, and the next call
                // then throws; the general handler below catches it.
                Type type = loadedDll.DllAssembly.GetType("InvokeCode");
                MethodInfo method = type.GetMethod("method");
                // Invoke with a null target needs a static method; a wrong argument count or an
                // exception inside the method also ends in the general handler.
                object result = method.Invoke(null, ExtractVariableValues(ref variables, _parameters.Arguments));
                // A null result, which includes a void method, leaves ReturnArgument unchanged.
                if (result != null)
                    variables.ModifyVariable(result, _parameters.ReturnArgument);

                bool success = true;
                bool isException = false;
                Guid? nextActivityTrue = _parameters.IdNextActivityTrue;
                Guid? nextActivityFalse = _parameters.IdNextActivityFalse;
                return BuildActivityResult(success, isException, SingleOutput, 0, nextActivityTrue, nextActivityFalse, null);
            }
            catch (Exceptions.generic.DllException exc)
            {
                // The DllException handler must come before the general Exception handler. It
                // marks the result as an exception and passes only IdNextActivityTrue.
                bool success = false;
                bool isException = true;
                Guid? nextActivity = _parameters.IdNextActivityTrue;
                return BuildActivityResult(success, isException, SingleOutput, 0, nextActivity, null, exc);
            }
            catch (Exception exc)
            {
                bool success = false;
                bool isException = false;
                Guid? nextActivityTrue = _parameters.IdNextActivityTrue;
                Guid? nextActivityFalse = _parameters.IdNextActivityFalse;
                // Any other failure is wrapped with a translated message, keeping the original
                // exception as its inner exception.
                return BuildActivityResult(success, isException, SingleOutput, 0, nextActivityTrue, nextActivityFalse,
                    new CustomException(Localization.Translate("InvokeCore_ExceptionExecutingMethod", "BasicPackageTranslator", null), exc));
            }
        }

        /// <summary>
        /// Values are positional: Arguments ["a","x"] with only "a" = 5 defined gives {5, null}. If
        /// there are no names, the method returns null, which Invoke accepts for a parameterless
        /// method.
        /// </summary>
        private object[] ExtractVariableValues(ref List<Variable> variables, List<string> variableNames)
        {
            if (variableNames == null || variableNames.Count() == 0)
                return null;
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
        /// Loads referenced assemblies from the folder of path, recursing into each newly loaded
        /// one. "C:\libs\Main.dll" with reference Dep gives "C:\libs\Dep.dll". Only '\' is treated
        /// as a separator.
        /// </summary>
        private static void LoadDependencies(Assembly assembly, string path)
        {
            Console.WriteLine("Cargando dependencias para " + assembly.FullName);


            // Obtener los nombres de las ensamblajes dependientes
            AssemblyName[] dependencies = assembly.GetReferencedAssemblies();

            // Verificar si cada dependencia ya está cargada, y si no, cargarla manualmente
            foreach (AssemblyName assemblyName in dependencies)
            {
                // Verifica si la dependencia ya está cargada en el dominio de aplicación
                Assembly loadedAssembly = AppDomain.CurrentDomain.GetAssemblies()
                    .FirstOrDefault(a => a.FullName == assemblyName.FullName);

                // An assembly is counted as loaded only when its FullName matches exactly.
                if (loadedAssembly == null)
                {

                    try
                    {
                        // Intentar cargar la dependencia si no está cargada
                        Assembly loadedDependency = Assembly.LoadFrom(path.Replace(path.Split('\\').Last(), "") + assemblyName.Name + ".dll");
                        LoadDependencies(loadedDependency, path); // Recursivamente cargar las dependencias de esta dependencia

                    }
                    catch (Exception ex)
                    {
                        // A failure is logged and the loop continues with the next reference.
                        Console.WriteLine($"Error al cargar la dependencia {assemblyName.FullName}: {ex.Message}");
                    }
                }
                else
                {
                    Console.WriteLine($"La dependencia {assemblyName.FullName} ya está cargada.");
                }
            }
        }


        #endregion

        #region Auxiliar Methods
        private bool EsElRecurso(DataModels.DllManagement.LoadedDll l) => l.Id == _parameters.DllReferenceId;
        #endregion
    }

    public class InvokeCodeParameters
    {
        #region Properties
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
        public Guid? DllReferenceId { get; set; }
        public string DllName { get; set; }
        public string ReturnArgument { get; set; }
        public string Usings { get; set; }
        public string Code { get; set; }
        public string CompilationResult { get; set; }
        public bool CompilationOk { get; set; }
        /// <summary>
        /// Defaults to an empty list, so a missing Arguments value makes RunDll invoke the method
        /// with no arguments.
        /// </summary>
        public List<string> Arguments { get; set; } = new List<string>();
        #endregion
    }
}
