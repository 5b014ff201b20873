/*
 * Runs InvokeCode activities in the robot against a DLL built from a source string by Compile,
 * which DllEventsTests supplies through a static using. Each flow declares the variables s, n and
 * ret, registers the DLL under one fixed reference id and passes s and n to the compiled method.
 */
using Exceptions;
using Exceptions.generic;
using Robot;
using Xunit;
using static BasicPackage.Tests.DllEventsTests;

namespace BasicPackage.Tests
{
    public class InvokeCodeEventsTests
    {
        /// <summary>
        /// This is the id the built DLL is registered under, and the default reference the activity
        /// asks for.
        /// </summary>
        const string DllId = "33333333-3333-3333-3333-333333333333";

        /// <summary>
        /// The dllReferenceId parameter lets a test point the activity at a reference the flow
        /// never registered. Passing the arguments as { "s", "n" } fixes the order of the method's
        /// parameters.
        /// </summary>
        static FlowResult RunInvokeCode(string code, string dllReferenceId = DllId)
            => FlowRunner.Run(Flow(new object[] { new { Name = "s", Type = "String", Value = "n=" }, new { Name = "n", Type = "Integer", Value = 4 }, new { Name = "ret", Type = "String" } },
                new[] { new { Id = DllId, FullPath = Compile(code) } },
                ("InvokeCode", new { DllReferenceId = dllReferenceId, Arguments = new[] { "s", "n" }, ReturnArgument = "ret" })));

        [Fact]
        public void MethodOfCompiledCodeGetsVariablesAndSetsReturnArgument()
        {
            // With s = "n=" and n = 4, the method returns "n=" + 40, so ret becomes "n=40".
            FlowResult r = RunInvokeCode("public class InvokeCode { public static object method(string s, int n) => s + (n * 10); }");
            Assert.False(r.Failed, r.Output);
            Assert.Equal("n=40", r.Var("ret").Value);
        }

        [Fact]
        public void MissingDllReferenceFails()
        {
            // This GUID differs from DllId, so the lookup of the reference fails with a
            // DllException.
            FlowResult r = RunInvokeCode("public class InvokeCode { public static object method(string s, int n) => s; }", "44444444-4444-4444-4444-444444444444");
            Assert.True(r.Failed);
            Assert.IsType<DllException>(r.Steps[^1].Result.Exception);
        }

        [Fact]
        public void CodeWithoutInvokeCodeMethodTakesFalseExitWithError()
        {
            // The class has no method named "method", only "run", so the step fails with a
            // CustomException and ret keeps its null value.
            FlowResult r = RunInvokeCode("public class InvokeCode { public static object run(string s, int n) => s; }");
            Assert.True(r.Failed);
            Assert.False(r.Steps[^1].Result.Success);
            Assert.IsType<CustomException>(r.Steps[^1].Result.Exception);
            Assert.Null(r.Var("ret").Value);
        }
    }
}
