// Stand-in for the Unity engine: Debug (log lines to stdout, warnings and errors to stderr, each also to
// Application.logMessageReceived), and the ILogger behind Debug.logger.
using System;
using System.IO;

namespace UnityEngine
{
    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    internal sealed class DebugLogger : ILogger
    {
        public bool logEnabled { get; set; } = true;
    }

    public sealed class Debug
    {
        static readonly DebugLogger s_Logger = new DebugLogger();

        public static ILogger logger
        {
            get { return s_Logger; }
        }

        /// <summary>
        /// Fixed at false in this stub, whereas Unity gives true in the editor and in development
        /// builds.
        /// </summary>
        public static bool isDebugBuild
        {
            get { return false; }
        }

        public static void Log(object message)
        {
            Write(LogType.Log, message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write(LogType.Log, string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message);
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Write(LogType.Error, string.Format(format, args));
        }

        public static void LogException(Exception exception)
        {
            if (!s_Logger.logEnabled && !EngineHost.KeepLogging)
                return;
            string text = exception.GetType().FullName + ": " + exception.Message;
            Emit(LogType.Exception, text, exception.StackTrace ?? "");
        }

        /// <summary>
        /// Does nothing in this stub, while Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        /// <summary>
        /// Does nothing in this stub, while Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }

        static void Write(LogType type, object message)
        {
            if (!s_Logger.logEnabled && !EngineHost.KeepLogging)
                return;
            string text = message == null ? "Null" : message.ToString();
            string trace = type == LogType.Log ? "" : Environment.StackTrace;
            Emit(type, text, trace);
        }

        static void Emit(LogType type, string text, string trace)
        {
            TextWriter w = type == LogType.Log ? Console.Out : Console.Error;
            switch (type)
            {
                case LogType.Log:
                    w.WriteLine(text);
                    break;
                case LogType.Warning:
                    w.WriteLine("Warning: " + text);
                    break;
                case LogType.Exception:
                    w.WriteLine(text);
                    w.WriteLine(trace);
                    break;
                default:
                    w.WriteLine("Error: " + text);
                    break;
            }
            Application.RaiseLog(text, trace, type);
        }
    }
}
