/*
 * ILogger that discards every message and exception, for code paths that need a logger but no
 * output.
 */
using System;
using Melnotro.Edp.Search.Common.Interfaces;

namespace Melnotro.Edp.PartSearch.Views.Common.Logger
{
    public class LoggerMock : ILogger
    {
        public void Fatal(string message) { }
        public void Info(string message) { }
        public void Debug(string message) { }
        public void Trace(string message) { }
        /// <summary>
        /// The parameters array is ignored as well, so no formatting takes place.
        /// </summary>
        public void Debug(string message, params object[] parameters) { }
        public void Fatal(Exception exception, string message = null) { }
        public void Debug(Exception exception, string message = null) { }
        public void Trace(Exception exception, string message = null) { }
        public void DebugIf(bool condition, string message) { }
    }
}
