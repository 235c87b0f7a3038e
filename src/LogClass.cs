using System;
using System.Diagnostics;

namespace BELMEVEL.Analytics
{
    /// <summary>
    /// Writes method start, end and exception lines through System.Diagnostics.Trace,
    /// so that the calling program chooses where the log goes.
    /// </summary>
    public static class LogClass
    {
        /// <summary>
        /// Gets or sets a value indicating whether methods write their log lines
        /// </summary>
        public static bool LogRequired { get; set; }

        /// <summary>
        /// Writes the start line of a method with its parameters
        /// </summary>
        /// <returns>The start time, to hand back to WriteMethodEnd and WriteMethodException</returns>
        public static DateTime WriteMethodStart(string className, string methodName, params object[] parameters)
        {
            Trace.WriteLine(string.Format("{0}.{1} started ({2})", className, methodName, string.Join(", ", parameters)));
            return DateTime.Now;
        }

        /// <summary>
        /// Writes the end line of a method with the time taken since startTime
        /// </summary>
        public static void WriteMethodEnd(string className, string methodName, DateTime startTime)
        {
            Trace.WriteLine(string.Format("{0}.{1} ended after {2} ms", className, methodName, (DateTime.Now - startTime).TotalMilliseconds));
        }

        /// <summary>
        /// Writes the exception line of a method with its message and the time taken since startTime
        /// </summary>
        public static void WriteMethodException(string className, string methodName, string message, DateTime startTime)
        {
            Trace.WriteLine(string.Format("{0}.{1} failed after {2} ms: {3}", className, methodName, (DateTime.Now - startTime).TotalMilliseconds, message));
        }
    }
}
