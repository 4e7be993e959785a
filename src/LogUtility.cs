/*
 * Sends every call through one static log4net logger, fetched by name once in the static
 * constructor, so each method only forwards its message, format arguments or exception to the
 * matching ILog method.
 */
using System;

namespace Common.Log
{
    using log4net;

    public static class LogUtility
    {
        /// <summary>
        /// Public and writable, so other code may replace it, and every method reads it on each
        /// call, so a replacement applies to all later calls.
        /// </summary>
        public static ILog Logger;

        static LogUtility()
        {
            // Runs once before first use, and log4net configuration for this name decides which
            // levels and outputs apply.
            Logger = LogManager.GetLogger("CommonLogger");
        }

        public static void Debug(object message)
        {
            Logger.Debug(message);
        }

        public static void DebugFormatted(string format, params object[] args)
        {
            // Formatting follows string.Format, so DebugFormatted("{0} items", 3) logs "3 items".
            Logger.DebugFormat(format, args);
        }

        public static void Info(object message)
        {
            Logger.Info(message);
        }

        public static void InfoFormatted(string format, params object[] args)
        {
            Logger.InfoFormat(format, args);
        }

        public static void Warn(object message)
        {
            Logger.Warn(message);
        }

        public static void WarnFormatted(string format, params object[] args)
        {
            Logger.WarnFormat(format, args);
        }

        public static void Error(object message)
        {
            Logger.Error(message);
        }

        public static void Error(object message, Exception exception)
        {
            // The exception goes in its own argument, so log4net layouts can render it apart from
            // the message.
            Logger.Error(message, exception);
        }

        public static void ErrorFormatted(string format, params object[] args)
        {
            Logger.ErrorFormat(format, args);
        }

        public static void Fatal(object message)
        {
            Logger.Fatal(message);
        }

        public static void Fatal(object message, Exception exception)
        {
            Logger.Fatal(message, exception);
        }

        public static void FatalFormatted(string format, params object[] args)
        {
            Logger.FatalFormat(format, args);
        }
    }
}
