using System;

namespace Melnotro.Designer.SystemDesign.Services;

/// <summary>
/// The system designer's log (NLog, under the name "SystemDesigner"): the module names it when it
/// starts; errors are written with their exception.
/// </summary>
public static class Logger
{
    private const string LoggerName = "SystemDesigner";

    private static NLog.Logger log;

    private static NLog.Logger Log => log ??= NLog.LogManager.GetLogger(LoggerName);

    public static void Initialize()
    {
        log = NLog.LogManager.GetLogger(LoggerName);
    }

    public static void Error(Exception exception, string message)
    {
        Log.Error(exception, message ?? exception?.Message);
    }
}
