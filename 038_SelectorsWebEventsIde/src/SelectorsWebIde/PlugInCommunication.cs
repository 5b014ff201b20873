/*
 * Exchanges messages with a browser-side peer over a named pipe while a background task watches
 * the browser process. OpenConnection reads a first line, answers "execute", then reopens the pipe
 * and returns the next line it reads. If the browser exits first, CheckBrowserAlive connects as a
 * client and writes the closed status, which ends the server's blocked wait. A shared cancellation
 * token stops the watcher once a real reply arrives.
 */
using System.Diagnostics;
using System.IO.Pipes;

namespace SelectorsWebEventsIde.SelectorsWebIde;

public static class PlugInCommunication
{
    static readonly string PipeName = "selectors_web_extension_plugin";

    static readonly string BrowserClosedMessage = "{\"Status\":\"Application closed\"}";

    public static string OpenConnection(string browser)
    {
        var result = "";
        var cancellationToken = new CancellationTokenSource();
        NamedPipeServerStream? server = null;
        StreamReader? reader = null;
        StreamWriter? writer = null;

        try
        {
            Task.Run(() => CheckBrowserAlive(browser, cancellationToken.Token));

            server = new NamedPipeServerStream(PipeName, PipeDirection.InOut);

            server.WaitForConnection();

            reader = new StreamReader(server);

            result = reader.ReadLine();

            // A null or empty line, or the closed status, ends the exchange without sending
            // "execute".
            if (string.IsNullOrEmpty(result) || result == BrowserClosedMessage)
            {
                cancellationToken.Cancel();
                reader.Dispose();
                server.Close();

                return BrowserClosedMessage;
            }

            writer = new StreamWriter(server);

            writer.WriteLine("execute");
            writer.Flush();
            server.WaitForPipeDrain();

            writer.Dispose();
            reader.Dispose();
            server.Dispose();

            // The second round needs a new server instance, and the peer must connect again.
            server = new NamedPipeServerStream(PipeName, PipeDirection.InOut);

            server.WaitForConnection();

            reader = new StreamReader(server);

            var message = reader.ReadLine();

            // Only a real reply is acknowledged and stops the watcher.
            if (message != BrowserClosedMessage)
            {
                writer = new StreamWriter(server);

                writer.WriteLine("Mensaje recibido");
                writer.Flush();
                server.WaitForPipeDrain();
                cancellationToken.Cancel();
            }

            writer.Dispose();
            reader.Dispose();
            server.Close();

            return message;
        }
        catch (Exception)
        {
            // Any I/O failure makes the method return an empty string.
            result = "";
            reader?.Dispose();
            server?.Dispose();
            try { writer?.Dispose(); } catch (Exception) { }
        }

        return result;
    }

    /// <summary>
    /// Checks once per second. A cancelled token makes Task.Delay throw, which ends the loop.
    /// </summary>
    private static async Task CheckBrowserAlive(string browser, CancellationToken token)
    {
        do
        {
            await Task.Delay(1000, token);
        } while (Process.GetProcessesByName(browser).Length > 0 && !token.IsCancellationRequested);

        if (!token.IsCancellationRequested)
        {
            using var client = new NamedPipeClientStream(".", PipeName, PipeDirection.InOut);

            client.Connect();

            using var writer = new StreamWriter(client);

            writer.WriteLine(BrowserClosedMessage);
            writer.Flush();
            client.WaitForPipeDrain();
        }
    }
}
