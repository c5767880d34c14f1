/*
 * Static wrapper over the host log manager, created once with the executing assembly's name as
 * logger name; when no manager or logger is available, the logging calls do nothing.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using DXP;

namespace Melnotro.Vcs.Git.Implementation.LibGit2;

internal static class Logger
{
    private static readonly ILogManager logManager;
    private static readonly ILogger logger;

    static Logger()
    {
        logManager = Utils.GetLogManager();
        logger = logManager?.CreateLogger(Assembly.GetExecutingAssembly().GetName().Name);
    }

    /// <summary>
    /// Prefixes the managed thread ID and trims the text, e.g. Thread7 Auth method: Basic.
    /// </summary>
    private static string FormatMessage(string message)
    {
        return $"Thread{Environment.CurrentManagedThreadId} {message?.Trim()}";
    }

    public static void Error(string message)
    {
        logger?.Error(FormatMessage(message));
    }

    public static void Debug(string message)
    {
        logger?.Debug(FormatMessage(message));
    }

    /// <summary>
    /// Compares the enum values as ints, so any level at or above the debug value counts as
    /// enabled.
    /// </summary>
    public static bool IsDebugEnabled => logManager != null && (int)logManager.GetLogLevel() >= (int)TLogLevel.TLOG_DEBUG;
}
