/*
 * Starts the coordinates example dialog under mono and finds its window with xdotool. It then
 * clicks at 50,40 inside the window and expects the dialog to exit after printing "50;40". Run
 * starts a process and returns its standard output, trimmed.
 */
using System.Diagnostics;
using Xunit;

namespace BasicPackage.Tests
{
    // The WinForms dialog runs under Mono on the Xvfb display the test command starts; xdotool clicks in it.
    public class SelectCoordinatesTests
    {
        static string Run(string file, string args)
        {
            // Standard output is read to the end before WaitForExit, so the child cannot block on
            // a full pipe.
            var p = Process.Start(new ProcessStartInfo(file, args) { RedirectStandardOutput = true, RedirectStandardError = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }

        [Fact]
        public void ClickInTheDialogGivesItsPointAsXSemicolonY()
        {
            // The code walks up from the test output folder until BasicPackage.sln is found, to
            // locate the example build.
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "BasicPackage.sln"))) root = Path.GetDirectoryName(root);
            var dialog = Process.Start(new ProcessStartInfo("mono", Path.Combine(root, "examples/SelectCoordinates/bin/Debug/net48/SelectCoordinatesExample.exe")) { RedirectStandardOutput = true, RedirectStandardError = true });
            // The first window id that xdotool prints is used.
            string window = Run("timeout", "20 xdotool search --sync --onlyvisible --name SelectCoordinatesForm").Split('\n')[0];
            Thread.Sleep(1000);
            // The coordinates are relative to the found window, which is why the expected output
            // is exactly "50;40".
            Run("xdotool", $"mousemove --window {window} 50 40 click 1");
            Assert.True(dialog.WaitForExit(20000));
            Assert.Equal("50;40", dialog.StandardOutput.ReadToEnd().Trim());
        }
    }
}
