/*
 * Logging at six levels, plus LogTiming, which returns a disposable for timing an area with
 * details.
 */
using System;

namespace Melnotro.BOM
{
    public interface ILogger
    {
        void Info(string message);
        void Debug(string message);
        void Trace(string message);
        void Warn(string message);
        void Error(string message);
        void Fatal(string message);
        IDisposable LogTiming(string area, string details);
    }
}
