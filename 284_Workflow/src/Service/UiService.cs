/*
 * Runs actions behind an exception barrier. The Action overload wraps its action in a delegate
 * that returns true and defers to the Func overload. That overload returns the action's result or,
 * on any exception, logs the exception, shows it through the global client unless suppressed, and
 * returns false.
 */
using DXP;
using System;
using Workflow.Log;

namespace Workflow.Service;

internal class UiService
{
	public bool ExceptionBarrier(Action action, bool suppressExceptionUI = false)
	{
		Func<bool> action2 = delegate
		{
			action();
			return true;
		};
		return ExceptionBarrier(action2, suppressExceptionUI);
	}

	public bool ExceptionBarrier(Func<bool> action, bool suppressExceptionUI = false)
	{
		try
		{
			return action();
		}
		catch (Exception ex)
		{
			Logger.Error(ex);
			if (!suppressExceptionUI)
			{
				GlobalVars.Client.HandleException(ex.ToString());
			}
			return false;
		}
	}
}
