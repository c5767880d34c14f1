/*
 * Forwards BOM logging to a host logger named "BOM", created once in the static constructor and
 * shared by every instance. LogTiming wraps a start action and a finish action in a disposable.
 * The finish action stops the stopwatch and logs the elapsed milliseconds.
 */
using System;
using Melnotro.BOM;
using System.Diagnostics;
using System.Threading;
using RT_LoggerInterfaces;
using EDP;
using DXP;

namespace Melnotro.BOM.Repository
{
    internal sealed class Logger : ILogger
    {
        private static readonly RT_LoggerInterfaces.ILogger Log;
        private static long messageCounter;

        static Logger()
        {
            var logManager = DXP.GlobalVars.ClientApi.GetLogManager();
            Log = logManager.CreateLogger("BOM");
        }
        
        public void Info(string message) => Log.Info(message);
        public void Debug(string message) => Log.Debug(message);
        public void Trace(string message) => Log.Trace(message);
        public void Warn(string message) => Log.Warn(message);
        public void Error(string message) => Log.Error(message);
        public void Fatal(string message) => Log.Fatal(message);

        public IDisposable LogTiming(string area, string details)
        {
            var number = GetNextMessageCounter();
            // The number is drawn when LogTiming is called, so the Started and Finished lines
            // carry the same tag and can be paired when timings interleave.
            var message = $"{area} [{number}] - {details}";
            var stopwatch = new Stopwatch();
            return new TryFinally(
                () =>
                {
                    Log.Debug(message + " - Started");
                    stopwatch.Start();
                },
                () =>
                {
                    stopwatch.Stop();
                    Log.Debug($"{message} - Finished - Elapsed {stopwatch.ElapsedMilliseconds} ms");
                }
            );
        }

        /// <summary>
        /// The atomic increment keeps numbers unique across threads; the first value is 1.
        /// </summary>
        private static long GetNextMessageCounter() => Interlocked.Increment(ref messageCounter);
    }
}
