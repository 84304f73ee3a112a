// Stand-in for the outside HostIO library: its log, which the utility attaches to its own logger.
namespace Com.Hp.Evraria.Lfp.HostIO
{
    /// <summary>Level of a HostIO log entry.</summary>
    public enum LogLevel
    {
        Normal,
        Warning,
        Error,
        Critical
    }

    /// <summary>Handler of the <see cref="Log.Logged"/> event.</summary>
    public delegate void LogEventHandler(object sender, LogEntry entry);

    /// <summary>One entry of the HostIO log.</summary>
    public class LogEntry
    {
        public LogEntry(LogLevel level, string text)
        {
            this.Level = level;
            this.Text = text;
        }

        public LogLevel Level { get; private set; }

        public string Text { get; private set; }
    }

    /// <summary>The library's log: every request it makes to a printer is told here.</summary>
    public sealed class Log
    {
        private static readonly Log instance = new Log();

        private Log()
        {
        }

        public static Log Instance
        {
            get { return instance; }
        }

        public event LogEventHandler Logged;

        internal static void Write(LogLevel level, string text)
        {
            LogEventHandler handler = instance.Logged;
            if (handler != null)
            {
                handler(instance, new LogEntry(level, text));
            }
        }
    }
}
