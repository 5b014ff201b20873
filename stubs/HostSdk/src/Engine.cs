// Stand-in for the host's desktop devices: Engine.Clipboard (in-memory clipboard) and Engine.MouseKeyboard (records pointer/keyboard actions).
using System.Drawing;

namespace Engine.Clipboard
{
    public static class ClipboardEngine
    {
        private static readonly object Sync = new object();
        private static string _text = "";

        /// <summary>Keystrokes ClipboardCopy/ClipboardPaste would have sent, in order ("Ctrl+C", "Ctrl+V").</summary>
        public static List<string> SentKeystrokes { get; } = new List<string>();

        public static void ClipboardSetText(string text) { lock (Sync) _text = text ?? ""; }

        public static string ClipboardGetText() { lock (Sync) return _text; }

        public static void ClipboardCopy() => Send("Ctrl+C");

        public static void ClipboardPaste() => Send("Ctrl+V");

        private static void Send(string keystroke)
        {
            lock (Sync) SentKeystrokes.Add(keystroke);
            Console.WriteLine($"[Clipboard] {keystroke}");
        }
    }
}

namespace Engine.MouseKeyboard
{
    public static class MouseEngine
    {
        public enum MOUSE_BUTTONS { LEFT, RIGHT, MIDDLE }

        private static readonly object Sync = new object();

        /// <summary>Current pointer position.</summary>
        public static Point Position { get; private set; }

        /// <summary>Every action, in order: "Move x,y", "Click LEFT x,y", "Press LEFT x,y", "Release LEFT x,y",
        /// "Wheel n", "KeyDown A", "KeyUp A", "Write text".</summary>
        public static List<string> Log { get; } = new List<string>();

        private static void Record(string action)
        {
            lock (Sync) Log.Add(action);
            Console.WriteLine($"[MouseEngine] {action}");
        }

        public static async Task MoveMouseAbsolute(Point position, int movementDelay, CancellationToken ct)
        {
            if (movementDelay > 0) await Task.Delay(movementDelay, ct);
            Position = position;
            Record($"Move {position.X},{position.Y}");
        }

        public static async Task MouseClick(int clickCount, MOUSE_BUTTONS button, int interval, CancellationToken ct)
        {
            for (int i = 0; i < clickCount; i++)
            {
                if (i > 0 && interval > 0) await Task.Delay(interval, ct);
                Record($"Click {button} {Position.X},{Position.Y}");
            }
        }

        public static void PressButton(MOUSE_BUTTONS button) => Record($"Press {button} {Position.X},{Position.Y}");

        public static void ReleaseButton(MOUSE_BUTTONS button) => Record($"Release {button} {Position.X},{Position.Y}");

        /// <summary>Turns the wheel; positive is up.</summary>
        public static void MouseWheel(int delta) => Record($"Wheel {delta}");

        public static void KeyDown(string key) => Record($"KeyDown {key}");

        public static void KeyUp(string key) => Record($"KeyUp {key}");

        /// <summary>Types the text, <paramref name="delay"/> ms between keys.</summary>
        public static void Write(string text, int delay)
        {
            if (delay > 0 && !string.IsNullOrEmpty(text)) Thread.Sleep(delay * (text.Length - 1));
            Record($"Write {text}");
        }
    }
}
