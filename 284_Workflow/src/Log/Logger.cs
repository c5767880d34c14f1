/*
 * Static wrapper around one DXP logger named "Tasklist", obtained by Initialize from the global
 * client's log manager. Every level method forwards through a null-conditional call, so messages
 * logged before Initialize are dropped without error. The formatting overloads still run
 * string.Format first, even when no logger exists. Exception overloads turn the exception into its
 * full ToString text, optionally prefixed with a message and a colon, and pass it to the string
 * overload of the same level. DebugIf writes only when its condition is true.
 */
using DXP;
using System;

namespace Workflow.Log;

#region Logger

public static class Logger
{
    /// <summary>
    /// Null until Initialize assigns it; all level methods test it with ?. instead of throwing.
    /// </summary>
    private static ILogger? logger;

    /// <summary>
    /// Reads GlobalVars.Client, so that must already be available; calling this again replaces the
    /// logger with a newly created one.
    /// </summary>
    public static void Initialize()
    {
            var loginManager = GlobalVars.Client.GetClientAPI().GetLogManager();
            logger = loginManager.CreateLogger("Tasklist");
    }

    private static String ExceptionToString(Exception exception)
    {
        return $"{exception.ToString()}";
    }

    private static void LogIf(Action<String> log, Boolean condition, String message) 
    {
        if (condition) log.Invoke(message);
    }

    /// <summary>
    /// Example: message "Load failed" with an exception logs "Load failed: " followed by
    /// exception.ToString(); with no message, only the exception text is logged.
    /// </summary>
    private static void Log(Action<String> log, Exception exception, String? message = null)
    {
        var text = ExceptionToString(exception);
        log.Invoke((message != null ? $"{message}: {text}" : $"{text}"));
    }

    #region Level-based logging

    public static void Fatal(String message)
    {
        logger?.Fatal(message);
    }

    public static void Info(String message)
    {
        logger?.Info(message);
    }

    public static void Debug(String message)
    {
        logger?.Debug(message);
    }

    public static void Trace(String message)
    {
        logger?.Trace(message);
    }

    public static void Error(String message)
    {
        logger?.Error(message);
    }

    public static void Warn(String message)
    {
        logger?.Warn(message);
    }

    #endregion

    #region With formatting

    /// <summary>
    /// Uses string.Format with the current culture, e.g. ("{0} items", 3) logs "3 items"; a
    /// placeholder index beyond the supplied parameters makes string.Format throw.
    /// </summary>
    public static void Debug(String message, params Object[] parameters)
    {
        Debug(string.Format(message, parameters));
    }

    public static void Info(String message, params Object[] parameters)
    {
        Info(string.Format(message, parameters));
    }

    #endregion

    #region Exception First

    /// <summary>
    /// The method group Fatal resolves to Fatal(String) here because Log expects an
    /// Action&lt;String&gt;; the other exception overloads rely on the same resolution.
    /// </summary>
    public static void Fatal(Exception exception, String? message = null)
    {
        Log(Fatal, exception, message);
    }

    public static void Debug(Exception exception, String? message = null)
    {
        Log(Debug, exception, message);
    }

    public static void Trace(Exception exception, String? message = null)
    {
        Log(Trace, exception, message);
    }

    public static void Info(Exception exception, String? message = null)
    {
        Log(Info, exception, message);
    }

    public static void Error(Exception exception, String? message = null)
    {
        Log(Error, exception, message);
    }

    #endregion

    #region Extra methods

    public static void Warn(String message, params Object[] parameters)
    {
        Warn(string.Format(message, parameters));
    }

    public static void Trace(String message, params Object[] parameters)
    {
        Trace(string.Format(message, parameters));
    }

    /// <summary>
    /// The caller builds the message even when condition is false; only the write is skipped.
    /// </summary>
    public static void DebugIf(Boolean condition, String message)
    {
        LogIf(Debug, condition, message);
    }

    #endregion
}

#endregion
