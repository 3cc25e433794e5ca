// Stand-in for the host framework's tracing (TwinCAT.Tracing.TcTraceSource2, MethodTrace2, TwinCAT.Core.CoreModule), over Microsoft.Extensions.Logging.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;

namespace TwinCAT.Core
{
    public static class CoreModule
    {
        private static ILoggerFactory _loggerFactory = new Microsoft.Extensions.Logging.LoggerFactory();

        /// <summary>The factory trace sources log through; by default it has no providers.</summary>
        public static ILoggerFactory LoggerFactory
        {
            get => _loggerFactory;
            set => _loggerFactory = value ?? throw new ArgumentNullException(nameof(value));
        }
    }
}

namespace TwinCAT.Tracing
{
    public enum TraceSourceIds { Tc2_EcDescriptions = 1 }

    /// <summary>Logs through an ILogger named after the source, only at or above its level.</summary>
    public class TcTraceSource2
    {
        private readonly ILogger _logger;
        private readonly EventId _eventId;

        public TcTraceSource2(string name, TraceSourceIds id, LogLevel level, ILoggerFactory loggerFactory)
        {
            Name = name;
            Level = level;
            _eventId = new EventId((int)id, id.ToString());
            _logger = (loggerFactory ?? TwinCAT.Core.CoreModule.LoggerFactory).CreateLogger(name);
        }

        public string Name { get; }
        public LogLevel Level { get; }

        public bool IsEnabled(LogLevel level) => level != LogLevel.None && level >= Level && _logger.IsEnabled(level);

        public void TraceApplicationStart() => Log(LogLevel.Information, null, "{0}: application start", Name);
        public void TraceStart([CallerMemberName] string member = "") => Log(LogLevel.Debug, null, "Start {0}", member);
        public void TraceStop([CallerMemberName] string member = "") => Log(LogLevel.Debug, null, "Stop {0}", member);
        public void TraceInformation(string message, params object[] args) => Log(LogLevel.Information, null, message, args);
        public void TraceWarning(string message, params object[] args) => Log(LogLevel.Warning, null, message, args);
        public void TraceError(string message, params object[] args) => Log(LogLevel.Error, null, message, args);
        public void TraceError(Exception ex) => Log(LogLevel.Error, ex, ex?.Message);

        internal void Log(LogLevel level, Exception ex, string message, params object[] args)
        {
            if (!IsEnabled(level)) return;
            string text = args == null || args.Length == 0 ? message : string.Format(CultureInfo.InvariantCulture, message, args);
            _logger.Log(level, _eventId, text, ex, (s, _) => s);
        }
    }

    /// <summary>A scope that traces method entry on creation and exit (with elapsed time) on disposal.</summary>
    public class MethodTrace2 : IDisposable
    {
        private readonly TcTraceSource2 _source;
        private readonly string _text;
        private readonly Stopwatch _watch = Stopwatch.StartNew();

        public MethodTrace2(TcTraceSource2 source, string message, object[] args)
        {
            _source = source;
            _text = message == null ? "method" : args == null || args.Length == 0 ? message : string.Format(CultureInfo.InvariantCulture, message, args);
            _source.Log(LogLevel.Trace, null, "Enter {0}", _text);
        }

        public void Dispose() => _source.Log(LogLevel.Trace, null, "Leave {0} ({1} ms)", _text, _watch.ElapsedMilliseconds);
    }
}
