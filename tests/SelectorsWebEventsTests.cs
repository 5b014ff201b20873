/*
 * Runs the web activities against Chromium on local pages: opening the browser, acting on
 * elements, navigating, waiting for time-outs and rejecting unknown actions. The Pages fixture
 * serves fixed HTML on a loopback port that all tests in the class share, and records each
 * requested path and query so tests can check what the browser asked for. Run builds a flow from
 * Variables and the given activities with Flow and quits any browser left open. Open, Close, Web
 * and Nav build the (event name, parameters) pairs.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using BasicPackageCommonData;
using Exceptions.generic;
using Newtonsoft.Json.Linq;
using Robot;
using Xunit;
using static BasicPackage.Tests.DllEventsTests;

namespace BasicPackage.Tests
{
    /// <summary>Runs Chromium through Debian's chromedriver: the environment gives CHROMIUM_FLAGS="--no-sandbox --headless ..." (tests/run).</summary>
    public class SelectorsWebEventsTests : IClassFixture<SelectorsWebEventsTests.Pages>
    {
        /// <summary>The test pages, served on 127.0.0.1 at a free port; Requests records each path asked for.</summary>
        public sealed class Pages : IDisposable
        {
            /// <summary>
            /// The pages serve these cases: /late writes its element after 3 seconds, /enable
            /// enables its field after 1 second, and /alert raises an alert after 100 ms. The root
            /// page links to /second in a new tab, submits a form to /done and embeds /frame.
            /// </summary>
            static readonly Dictionary<string, string> Html = new()
            {
                ["/"] = """
                    <html><body style="height:3000px">
                    <a id="tab" href="/second" target="_blank">tab</a>
                    <input id="name"><button id="btn" onclick="out.textContent='hello '+document.getElementById('name').value">go</button>
                    <p id="out" title="greeting">none</p>
                    <select id="sel"><option value="a">Alpha</option><option value="b">Beta</option></select>
                    <form id="f" action="/done"><input id="q" name="q"></form>
                    <iframe src="/frame"></iframe>
                    </body></html>
                    """,
                ["/frame"] = "<html><body><p id='inner'>framed</p></body></html>",
                ["/done"] = "<html><body><p id='done'>done</p></body></html>",
                ["/second"] = "<html><body style='height:3000px'>second</body></html>",
                ["/late"] = "<html><body><script>setTimeout(() => document.body.innerHTML = '<p id=late>late</p>', 3000)</script></body></html>",
                ["/enable"] = "<html><body><input id='d' disabled><script>setTimeout(() => d.disabled = false, 1000)</script></body></html>",
                ["/alert"] = "<html><body><script>setTimeout(() => alert('hi'), 100)</script></body></html>",
            };
            readonly HttpListener listener = new();
            public readonly ConcurrentQueue<string> Requests = new();
            public readonly string Url;

            public Pages()
            {
                // Port 0 lets the system pick a free port. The listener is stopped again so that
                // HttpListener can take the port.
                TcpListener free = new(IPAddress.Loopback, 0);
                free.Start();
                Url = $"http://127.0.0.1:{((IPEndPoint)free.LocalEndpoint).Port}/";
                free.Stop();
                listener.Prefixes.Add(Url);
                listener.Start();
                // A background loop serves requests while the listener is open. Closing the
                // listener makes GetContextAsync throw, and the loop ends.
                Task.Run(async () =>
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext c;
                        try { c = await listener.GetContextAsync(); } catch { return; }
                        // Path and query are both recorded, so a submitted form shows as
                        // "/done?q=xAna".
                        Requests.Enqueue(c.Request.Url.PathAndQuery);
                        // An unknown path, such as a browser's favicon request, gets an empty body
                        // with status 404.
                        byte[] body = Encoding.UTF8.GetBytes(Html.GetValueOrDefault(c.Request.Url.AbsolutePath, ""));
                        c.Response.StatusCode = Html.ContainsKey(c.Request.Url.AbsolutePath) ? 200 : 404;
                        c.Response.ContentType = "text/html";
                        c.Response.OutputStream.Write(body);
                        c.Response.Close();
                    }
                });
            }

            public void Dispose() => listener.Close();
        }

        readonly Pages pages;
        public SelectorsWebEventsTests(Pages pages) => this.pages = pages;

        /// <summary>
        /// "who" is substituted into typed text and file names; the String variables without a
        /// value receive the outputs.
        /// </summary>
        static readonly object[] Variables =
        [
            new { Name = "b", Type = "BrowserData", Value = new { BrowserName = "Chrome" } }, new { Name = "who", Type = "String", Value = "Ana" },
            new { Name = "text", Type = "String" }, new { Name = "title", Type = "String" }, new { Name = "option", Type = "String" }, new { Name = "framed", Type = "String" }, new { Name = "done", Type = "String" },
        ];

        (string, object) Open(string page = "") => ("SelectorsWebEventsOpenBrowser", new { BrowserName = "b", BrowserType = "Chrome", Url = pages.Url + page });
        static (string, object) Close() => ("SelectorsWebEventsCloseBrowser", new { Browser = "b" });
        /// <summary>
        /// Properties from "more" come first; browser, action and a single target without a
        /// priority are then set over them.
        /// </summary>
        static (string, object) Web(string action, string targetType, string targetData, object more = null)
        {
            var p = JObject.FromObject(more ?? new { });
            p["BrowserVariableName"] = "b";
            p["Action"] = action;
            p["Targets"] = JArray.FromObject(new[] { new { TargetType = targetType, TargetData = targetData } });
            return ("SelectorsWeb", p);
        }
        static (string, object) Nav(string action, object more = null)
        {
            var p = JObject.FromObject(more ?? new { });
            p["Browser"] = "b";
            p["Action"] = action;
            return ("SelectorsWebEventsNavigateActivity", p);
        }

        /// <summary>Runs the flow; a browser left open by a flow that ended before CloseBrowser is quit.</summary>
        static FlowResult Run(params (string, object)[] activities)
        {
            FlowResult r = FlowRunner.Run(Flow(Variables, Array.Empty<object>(), activities));
            // When the flow failed or its last step is not CloseBrowser, the browser stored in b
            // is quit, and any error while quitting is ignored.
            if (r.Failed || r.Steps[^1].EventName != "SelectorsWebEventsCloseBrowser") try { (r.Var("b")?.Value as BrowserData)?.Browser?.Quit(); } catch { }
            return r;
        }

        [Fact]
        public void SelectorsWebActsOnPageElements()
        {
            // The first Type lists a missing ID at priority 1 and #name at priority 2, with a
            // one-second time-out; the step must still succeed. Clicking the button then sets the
            // paragraph to "hello Ana". Frame Index 0 reads inside the iframe, Relative Parent
            // returns to the page for field q, and the submit requests /done?q=xAna.
            FlowResult r = Run(Open(),
                ("SelectorsWeb", new
                {
                    BrowserVariableName = "b", Action = "Type", Text = "{who}", TimeOut = "1",
                    Targets = new object[] { new { TargetType = "ID", TargetData = "missing", Priority = 1 }, new { TargetType = "CSS", TargetData = "#name", Priority = 2 } },
                }),
                Web("Click", "XPATH", "//button[@id='btn']"),
                Web("GetAttribute", "ID", "out", new { AttributeToRetrieve = "textContent", Output = "text" }),
                Web("GetAttribute", "ID", "out", new { AttributeToRetrieve = "title", Output = "title" }),
                Web("Select", "ID", "sel", new { SelectorType = "Text", ItemToSelect = "Beta" }),
                Web("GetSelectedOption", "ID", "sel", new { Output = "option" }),
                Web("GetAttribute", "ID", "inner", new { AttributeToRetrieve = "textContent", Output = "framed", Frame = new { TargetType = "Index", TargetData = "0" } }),
                Web("Type", "ID", "q", new { Text = "x{who}", Frame = new { TargetType = "Relative", TargetData = "Parent" } }),
                Web("Submit", "ID", "f"),
                Web("GetAttribute", "ID", "done", new { AttributeToRetrieve = "textContent", Output = "done" }),
                Close());

            Assert.False(r.Failed, r.Output);
            // There are 12 steps: Open, ten SelectorsWeb steps and Close.
            Assert.True(r.Steps.Count == 12, r.Output);
            Assert.All(r.Steps, s => Assert.True(s.Result.Success, r.Output));
            Assert.Equal("hello Ana", r.Var("text").Value);
            Assert.Equal("greeting", r.Var("title").Value);
            Assert.Equal("Beta", r.Var("option").Value);
            Assert.Equal("framed", r.Var("framed").Value);
            Assert.Equal("done", r.Var("done").Value);
            Assert.Contains("/done?q=xAna", pages.Requests);
        }

        [Fact]
        public void NavigateActsOnBrowser()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            // The click opens /second in a new tab, and Refresh there requests it a second time.
            // The screenshot is named from {who}, giving Ana.png, and CloseAlert accepts the alert
            // from /alert.
            FlowResult r = Run(Open(),
                Web("Click", "ID", "tab"),
                Nav("SwitchToTab", new { IndexTab = "1" }),
                Nav("Refresh"),
                Nav("ScrollToBottom"),
                Nav("Screenshot", new { Path = folder, FileName = "{who}" }),
                Nav("CloseTab"),
                Nav("SwitchToTab", new { IndexTab = "0" }),
                Nav("ScrollToTop"),
                Nav("Maximize"),
                Nav("NavigateTo", new { Url = pages.Url + "alert" }),
                Nav("CloseAlert", new { AcceptAlert = true }),
                Close());

            // There are 13 steps: Open, the Click, ten Navigate steps and Close.
            Assert.True(r.Steps.Count == 13 && r.Steps.All(s => s.Result.Success), r.Output);
            Assert.True(new FileInfo(Path.Combine(folder, "Ana.png")).Length > 0);
            Assert.Equal(2, pages.Requests.Count(q => q == "/second"));
            Assert.Contains("/alert", pages.Requests);
        }

        [Fact]
        public void SelectorFindingNothingWithinTimeOutTakesFalseExit()
        {
            // With a one-second time-out, the first read ends before /late writes its element, and
            // its false exit leads to NavigateTo, as the success sequence shows. The reload is
            // then read with a five-second time-out, longer than the page's 3-second delay.
            FlowResult r = Run(Open("late"),
                Web("GetAttribute", "ID", "late", new { AttributeToRetrieve = "textContent", Output = "text", TimeOut = "1", IdNextActivityTrue = Id(5), IdNextActivityFalse = Id(3) }),
                Nav("NavigateTo", new { Url = pages.Url + "late" }),
                Web("GetAttribute", "ID", "late", new { AttributeToRetrieve = "textContent", Output = "text", TimeOut = "5" }),
                Close());

            Assert.True(r.Steps.Select(s => s.Result.Success).SequenceEqual([true, false, true, true, true]), r.Output);
            Assert.Equal("late", r.Var("text").Value);
        }

        /// <summary>Type waits within its time-out for a disabled field to become enabled.</summary>
        [Fact]
        public void TypeWaitsForTheElementToBeEnabled()
        {
            // The field is enabled after 1 second, within the five-second time-out of Type.
            FlowResult r = Run(Open("enable"), Web("Type", "ID", "d", new { Text = "x", TimeOut = "5" }), Close());
            Assert.True(r.Steps.All(s => s.Result.Success), r.Output);
        }

        [Theory]
        [InlineData("SelectorsWeb")]
        [InlineData("SelectorsWebEventsNavigateActivity")]
        public void ActionNotAllowedFails(string eventName)
        {
            // There is no Open step. The parameters carry both browser property names so one
            // object serves both events, and the action "Fly" must make the step fail with
            // SelectorsWebException.
            FlowResult r = FlowRunner.Run(Flow(Variables, Array.Empty<object>(), (eventName, new { BrowserVariableName = "b", Browser = "b", Action = "Fly" })));
            Assert.True(r.Failed);
            Assert.IsType<SelectorsWebException>(r.Steps[^1].Result.Exception);
        }
    }
}
