/*
 * Builds robot flow JSON for the Dll activity around a C# assembly compiled at run time with
 * Roslyn, then checks how the activity finds the class, method, overload and constructor and where
 * it writes the result. Failures are expected to surface as DllException. Flow and Compile are
 * internal so that the assistant tests in the same assembly can reuse them.
 */
using Exceptions.generic;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Newtonsoft.Json.Linq;
using Robot;
using Xunit;

namespace BasicPackage.Tests
{
    public class DllEventsTests
    {
        /// <summary>
        /// Pads n to 12 digits, so Id(3) ends in 000000000003 and forms a Guid string.
        /// </summary>
        internal static string Id(int n) => $"00000000-0000-0000-0000-{n:D12}";

        /// <summary>A flow of the given activities run in order: each one's IdNextActivityTrue is the next one unless set.</summary>
        internal static string Flow(object variables, object dlls, params (string Event, object Parameters)[] activities)
            => new JObject
            {
                ["Variables"] = JArray.FromObject(variables),
                ["Dlls"] = JArray.FromObject(dlls),
                ["Activities"] = new JArray(activities.Select((a, i) =>
                {
                    JObject p = JObject.FromObject(a.Parameters);
                    // A property that is present, even as null, is kept, so an activity can end
                    // the flow early. Otherwise activity i points to the one after it, and the
                    // last one gets no next id.
                    if (p["IdNextActivityTrue"] == null && i < activities.Length - 1) p["IdNextActivityTrue"] = Id(i + 2);
                    return new JObject { ["Id"] = Id(i + 1), ["EventName"] = a.Event, ["Parameters"] = p };
                })),
            }.ToString();

        /// <summary>Compiles C# source into a DLL with a unique assembly name in a new temp folder; returns its path.</summary>
        internal static string Compile(string code)
        {
            // A random assembly name and its own temp folder keep each compiled DLL apart.
            string name = "T" + Guid.NewGuid().ToString("N"), path = Path.Combine(Directory.CreateTempSubdirectory().FullName, name + ".dll");
            // Only System.Runtime and System.Private.CoreLib are taken from the running platform's
            // trusted assembly list, which is enough for the code compiled here.
            var references = ((string)AppContext.GetData("TRUSTED_PLATFORM_ASSEMBLIES")).Split(Path.PathSeparator)
                .Where(p => Path.GetFileName(p) is "System.Runtime.dll" or "System.Private.CoreLib.dll").Select(p => MetadataReference.CreateFromFile(p));
            var emit = CSharpCompilation.Create(name, [CSharpSyntaxTree.ParseText(code)], references, new(OutputKind.DynamicallyLinkedLibrary)).Emit(path);
            Assert.True(emit.Success, string.Join("\n", emit.Diagnostics));
            return path;
        }

        static readonly string Dll = Compile("""
            public class Calc
            {
                int b = 100;
                public Calc() { }
                public Calc(int b) { this.b = b; }
                public static int Add(int x, int y) => x + y;
                public static int Add(int x, int y, int z) => x + y + z;
                static int Twice(int x) => 2 * x;
                public static int Len(string s) => s == null ? -1 : s.Length;
                public static async System.Threading.Tasks.Task Idle() => await System.Threading.Tasks.Task.Yield();
                public int AddBase(int x) => b + x;
                public static string Cwd() => System.IO.Directory.GetCurrentDirectory();
            }
            """);

        /// <summary>
        /// Declares x = 2 and an unset String r, and registers the compiled DLL under dllId.
        /// </summary>
        static FlowResult RunDll(object parameters, string dllId = "11111111-1111-1111-1111-111111111111")
            => FlowRunner.Run(Flow(new object[] { new { Name = "x", Type = "Integer", Value = 2 }, new { Name = "r", Type = "String" } },
                new[] { new { Id = dllId, FullPath = Dll } }, ("Dll", parameters)));

        [Fact]
        public void StaticMethodWithVariableArgumentsSetsResult()
        {
            FlowResult r = RunDll(new { DllReferenceId = "11111111-1111-1111-1111-111111111111", TypeClass = "Calc", Method = "Add", ParametersMethod = new[] { "{x}", "40" }, VariableResult = "r" });
            Assert.False(r.Failed, r.Output);
            Assert.Equal(42, r.Var("r").Value);
        }

        [Theory]
        [InlineData("Void .ctor(Int32)", "7", 9)]
        [InlineData(null, null, 102)]
        public void InstanceMethodUsesChosenConstructorOrDefault(string constructor, string constructorArgument, int expected)
        {
            // Calc(7) sets b to 7, so AddBase(2) gives 9. With no constructor the parameterless
            // one keeps b at 100, giving 102.
            FlowResult r = RunDll(new
            {
                DllReferenceId = "11111111-1111-1111-1111-111111111111", TypeClass = "Calc", Method = "AddBase", Constructor = constructor,
                ParametersConstructor = constructorArgument == null ? null : new[] { constructorArgument }, ParametersMethod = new[] { "{x}" }, VariableResult = "r",
            });
            Assert.False(r.Failed, r.Output);
            Assert.Equal(expected, r.Var("r").Value);
        }

        [Fact]
        public void DllWithoutReferenceIdRunsInPathDllFolder()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            // With an empty reference id the DLL is resolved through PathDll. Cwd returns the
            // working directory during the call, which should be the PathDll folder, and the last
            // assertion shows the process does not stay in that folder after the run.
            FlowResult r = RunDll(new { DllReferenceId = Guid.Empty, PathDll = Path.Combine(folder, "Calc.dll"), TypeClass = "Calc", Method = "Cwd", VariableResult = "r" }, Guid.Empty.ToString());
            Assert.False(r.Failed, r.Output);
            Assert.Equal(folder, r.Var("r").Value);
            Assert.NotEqual(folder, Directory.GetCurrentDirectory());
        }

        [Theory]
        [InlineData("22222222-2222-2222-2222-222222222222", "Add")]
        [InlineData("11111111-1111-1111-1111-111111111111", "Nope")]
        public void MissingDllReferenceOrMethodFails(string dllReferenceId, string method)
        {
            // Reference 2222… is not registered, and Nope is not a method of Calc.
            FlowResult r = RunDll(new { DllReferenceId = dllReferenceId, TypeClass = "Calc", Method = method, VariableResult = "r" });
            Assert.True(r.Failed);
            Assert.IsType<DllException>(r.Steps[^1].Result.Exception);
        }

        // an overload is found by its argument count, a private method by name; an unset variable is passed as null; a plain Task gives no result
        [Theory]
        [InlineData("Add", new[] { "1", "2", "3" }, 6)]
        [InlineData("Twice", new[] { "{x}" }, 4)]
        [InlineData("Len", new[] { "{r}" }, -1)]
        [InlineData("Idle", new string[0], null)]
        public void MethodIsFoundAndCalled(string method, string[] arguments, object expected)
        {
            // Add with three arguments gives 1+2+3 = 6. Twice({x}) gives 4. Len({r}) gets null for
            // the unset r and returns -1. Idle returns a bare Task, so r stays null.
            FlowResult r = RunDll(new { DllReferenceId = "11111111-1111-1111-1111-111111111111", TypeClass = "Calc", Method = method, ParametersMethod = arguments, VariableResult = "r" });
            Assert.False(r.Failed, r.Output);
            Assert.Equal(expected, r.Var("r").Value);
        }
    }
}
