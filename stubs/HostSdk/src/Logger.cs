// Stand-in for the host SDK's Logger.ILogger (the robot's activity log).
namespace Logger
{
    public interface ILogger
    {
        enum LogLevel { DEBUG, INFO, WARNING, ERROR }

        void Log(LogLevel level, object source, string activityName, string activityCaption, bool flag, string message);
    }
}

namespace Logger
{
    /// <summary>A plain logger that writes each entry to the console and keeps it in Entries.</summary>
    public class ConsoleLogger : ILogger
    {
        public List<string> Entries { get; } = new List<string>();

        public void Log(ILogger.LogLevel level, object source, string activityName, string activityCaption, bool flag, string message)
        {
            var line = $"[{level}] {activityName} ({activityCaption}): {message}";
            lock (Entries) Entries.Add(line);
            Console.WriteLine(line);
        }
    }
}
