/*
 * Wraps one static ILogger, taken from the client's log manager, and forwards messages to it by
 * level. Initialize must run before anything is written. Until then, or if the client API or log
 * manager is missing, every call is silently dropped, because each level method uses a
 * null-conditional call. Exception overloads log the full exception text, format overloads go
 * through string.Format, and the If variants log only when their condition holds.
 */
using System;
using DXP;
using RT_LoggerInterfaces;


namespace Melnotro.Requirements;

public static class Logger
{
	private static ILogger logger;

	public static void Initialize(string label)
	{
		// Calling this again replaces the logger; a null at any link of the chain leaves logger
		// null instead of throwing.
		logger = GlobalVars.ClientApi?.GetLogManager()?.CreateLogger(label);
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
	/// With a message the output is "message: exception text", for example "Load failed:
	/// System.IO.IOException: ..."; without one, only the exception text is logged.
	/// </summary>
	private static void Log(Action<string> log, Exception exception, string message = null)
	{
		string arg = ExceptionToString(exception);
		if (message != null)
		{
			log($"{message}: {arg}");
		}
		else
		{
			log(arg);
		}
	}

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

	/// <summary>
	/// string.Format throws FormatException when the placeholders in message do not match
	/// parameters, so literal braces must be doubled.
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

	public static void DebugIf(bool condition, string message)
	{
		LogIf(Debug, condition, message);
	}

	public static void WarnIf(bool condition, string message)
	{
		LogIf(Warn, condition, message);
	}
}
