/*
 * Builds the KeyCapture example, runs it under Mono and drives its window with xdotool, then
 * compares the key names the program prints with the keys that were sent. Exec runs each helper
 * command and fails the test on a non-zero exit code.
 */
using System.Diagnostics;
using Xunit;

public class KeyCaptureFormTests
{
    static string Exec(string file, string arguments, string workingDirectory = null)
    {
        // Only standard output is redirected. It is read to the end before WaitForExit so that a
        // full pipe cannot block the child process.
        var info = new ProcessStartInfo(file, arguments) { RedirectStandardOutput = true, WorkingDirectory = workingDirectory ?? "" };
        using var process = Process.Start(info);
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.True(process.ExitCode == 0, $"{file} {arguments}: {output}");
        return output;
    }

    // examples/KeyCapture (net48) opens the form under Mono on the Xvfb display; xdotool types on it and clicks Accept.
    [Fact]
    public void KeysPressedOnTheFormAreCapturedInOrder()
    {
        // The search climbs parent directories from the test binaries until it reaches the folder
        // that holds examples/KeyCapture.
        string root = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "examples", "KeyCapture"))) root = Path.GetDirectoryName(root);
        // A fresh GUID gives each run its own build folder.
        string output = Path.Combine(Path.GetTempPath(), $"keycapture-{Guid.NewGuid():N}");
        Exec("dotnet", $"build examples/KeyCapture -o {output}", root);

        // timeout stops Mono after 60 seconds if the form never closes.
        var info = new ProcessStartInfo("timeout", $"60 mono {Path.Combine(output, "KeyCapture.exe")}") { RedirectStandardOutput = true };
        using var mono = Process.Start(info);
        try
        {
            // --sync blocks until a window named "Key capture" exists, and the first output line
            // is its window id.
            string window = Exec("timeout", "30 xdotool search --sync --name \"Key capture\"").Split('\n')[0];
            Exec("xdotool", $"windowfocus --sync {window}");
            // The pause lets the focus settle before keys are typed.
            Thread.Sleep(500);
            Exec("xdotool", $"key --window {window} ctrl+c Escape F5");
            Exec("xdotool", $"mousemove --window {window} 200 105 click 1");
            // ReadToEnd returns only once the program closes its output, which happens after the
            // Accept click ends it.
            string keys = mono.StandardOutput.ReadToEnd();
            Assert.True(mono.WaitForExit(20000));
            // ctrl+c is reported as two names, CONTROL then VK_C, followed by ESCAPE and F5.
            Assert.Equal(new[] { "CONTROL", "VK_C", "ESCAPE", "F5" }, keys.Split('\n', StringSplitOptions.RemoveEmptyEntries));
        }
        finally { if (!mono.HasExited) mono.Kill(); }
    }
}
