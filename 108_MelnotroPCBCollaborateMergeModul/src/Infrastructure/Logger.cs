/*
 * Wraps one host-created logger named "CollaborateMerge" behind static methods so any code can log
 * without holding a reference. Initialize must run first: until it does, the field stays null and
 * every call, through the null-conditional operator, silently does nothing. The formatted,
 * exception and conditional overloads each build or filter a string and then route it to the
 * plain-string level methods.
 */
using System;

namespace Melnotro.PCB.CollaborateMerge.Module.Infrastructure;

public static class Logger
{
    private static RT_LoggerInterfaces.ILogger? logger;

    /// <summary>
    /// Calling it again replaces the stored logger with a newly created one.
    /// </summary>
    public static void Initialize()
    {
        logger = DXP.GlobalVars.Client.GetClientAPI().GetLogManager().CreateLogger("CollaborateMerge");
    }

    private static string ExceptionToString(Exception exception)
    {
        return exception.ToString();
    }

    private static void LogIf(Action<string> log, bool condition, string message)
    {
        if (condition)
        {
            log(message);
        }
    }

    /// <summary>
    /// With a message the text becomes the message, a colon and space, then the exception's full
    /// ToString output including its stack trace; with null only the exception text is logged.
    /// </summary>
    private static void Log(Action<string> log, Exception exception, string? message = null)
    {
        string exceptionAsString = ExceptionToString(exception);
        log(message != null ? $"{message}: {exceptionAsString}" : exceptionAsString);
    }

    public static void Fatal(string message) => logger?.Fatal(message);
    public static void Info(string message) => logger?.Info(message);
    public static void Debug(string message) => logger?.Debug(message);
    public static void Trace(string message) => logger?.Trace(message);
    public static void Error(string message) => logger?.Error(message);
    public static void Warn(string message) => logger?.Warn(message);

    /// <summary>
    /// string.Format throws FormatException if a placeholder index exceeds the supplied parameters,
    /// so the format string must match the argument count.
    /// </summary>
    public static void Debug(string message, params object[] parameters) => Debug(string.Format(message, parameters));
    public static void Info(string message, params object[] parameters) => Info(string.Format(message, parameters));

    public static void Fatal(Exception exception, string? message = null) =>
        Log(Fatal, exception, message);

    public static void Debug(Exception exception, string? message = null) =>
        Log(Debug, exception, message);

    public static void Trace(Exception exception, string? message = null) =>
        Log(Trace, exception, message);

    public static void Info(Exception exception, string? message = null) =>
        Log(Info, exception, message);

    public static void Error(Exception exception, string? message = null) =>
        Log(Error, exception, message);

    public static void Warn(string message, params object[] parameters) => Warn(string.Format(message, parameters));
    public static void Trace(string message, params object[] parameters) => Trace(string.Format(message, parameters));

    /// <summary>
    /// The message string is still built by the caller even when the condition is false.
    /// </summary>
    public static void DebugIf(bool condition, string message)
    {
        LogIf(Debug, condition, message);
    }
}
