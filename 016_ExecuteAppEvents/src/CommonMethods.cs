/*
 * Asks a process to close, kills it if it is still running after 100 ms, then releases it.
 */
using System.Diagnostics;

namespace ExecuteAppEvents;
public class CommonMethods
{
    public static void CloseProcess(Process process)
    {
        process.CloseMainWindow();
        Thread.Sleep(100);
        if (!process.HasExited)
            process.Kill();
        process.Close();
    }
}
