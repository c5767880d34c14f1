using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Melnotro.Designer.Mechatronic.Contracts.Utilities
{
    /// <summary>
    /// Logs a scope of work (the calling member) to the error handling service's log: its start,
    /// the messages written inside it (prefixed with the scope's name) and its end, with the time
    /// it took where asked to measure it.
    /// </summary>
    public sealed class ScopesLogger : IDisposable
    {
        private readonly IErrorHandlingService errorHandlingService;
        private readonly string scope;
        private readonly Stopwatch stopwatch;

        public ScopesLogger(IErrorHandlingService errorHandlingService, bool measureTime = false, [CallerMemberName] string scope = "")
        {
            this.errorHandlingService = errorHandlingService;
            this.scope = scope;
            stopwatch = measureTime ? Stopwatch.StartNew() : null;
            errorHandlingService?.Logger.Debug($"[{scope}] started");
        }

        public void Debug(string message)
        {
            errorHandlingService?.Logger.Debug($"[{scope}] {message}");
        }

        public void Trace(string message)
        {
            errorHandlingService?.Logger.Trace($"[{scope}] {message}");
        }

        public void Dispose()
        {
            errorHandlingService?.Logger.Debug(stopwatch == null
                ? $"[{scope}] finished"
                : $"[{scope}] finished in {stopwatch.ElapsedMilliseconds} ms");
        }
    }
}
