/*
 * Provides a static logging front end over one logger from the host client's log manager.
 * Initialize must run first; until then, or if the client API or log manager is missing, every
 * call does nothing. Format overloads build the text with string.Format, exception overloads write
 * the exception text after an optional message, and the conditional helpers log only when their
 * flag is true.
 */
using System;
using DXP;

namespace ProjectHistory;

public static class Logger
{
    private static ILogger logger;

    /// <summary>
    /// Calling it again replaces the current logger with one that has the new label.
    /// </summary>
    public static void Initialize(string label)
    {
        logger = GlobalVars.ClientApi?.GetLogManager()?.CreateLogger(label);
    }

    #region full log API

    public static void Fatal(string message)
    {
        logger?.Fatal(message);
    }

    public static void Info(string message)
    {
        logger?.Info(message);
    }

    public static void Debug(string message)
    {
        logger?.Debug(message);
    }

    public static void Trace(string message)
    {
        logger?.Trace(message);
    }

    public static void Error(string message)
    {
        logger?.Error(message);
    }

    public static void Warn(string message)
    {
        logger?.Warn(message);
    }

    #endregion full log API

    #region level specific helpers

    /// <summary>
    /// The text is built with string.Format, so braces in the message that are not placeholders
    /// raise FormatException before anything is logged.
    /// </summary>
    public static void Debug(string message, params object[] parameters)
    {
        Debug(string.Format(message, parameters));
    }

    public static void Info(string message, params object[] parameters)
    {
        Info(string.Format(message, parameters));
    }

    public static void Fatal(Exception exception, string message = null)
    {
        Log(Fatal, exception, message);
    }

    public static void Debug(Exception exception, string message = null)
    {
        Log(Debug, exception, message);
    }

    public static void Trace(Exception exception, string message = null)
    {
        Log(Trace, exception, message);
    }

    public static void Info(Exception exception, string message = null)
    {
        Log(Info, exception, message);
    }

    public static void Error(Exception exception, string message = null)
    {
        Log(Error, exception, message);
    }

    public static void Warn(string message, params object[] parameters)
    {
        Warn(string.Format(message, parameters));
    }

    public static void Trace(string message, params object[] parameters)
    {
        Trace(string.Format(message, parameters));
    }

    private static string ExceptionToString(Exception exception)
    {
        return exception.ToString();
    }

    private static void LogIf(Action<string> log, bool condition, string message)
    {
        if (condition) log(message);
    }

    /// <summary>
    /// With a message, the output is "message: exception text"; without one it is the exception's
    /// ToString result alone.
    /// </summary>
    private static void Log(Action<string> log, Exception exception, string message = null)
    {
        var error = ExceptionToString(exception);
        if (message != null) log($"{message}: {error}");
        else log(error);
    }

    #endregion level specific helpers

    #region conditional log API

    /// <summary>
    /// The message is built before the call, so it costs the same even when the condition is false.
    /// </summary>
    public static void DebugIf(bool condition, string message)
    {
        LogIf(Debug, condition, message);
    }

    public static void WarnIf(bool condition, string message)
    {
        LogIf(Warn, condition, message);
    }

    #endregion conditional log API
}
