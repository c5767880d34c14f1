/*
 * Wraps a synchronous or asynchronous call so that an exception whose message contains "access
 * denied!" makes the call return default(T) when suppressExpiredSessionError is true. Every other
 * exception is rethrown with its original stack trace. In RunAsync the call is awaited inside the
 * try, so faults from the awaited task are handled the same way.
 */
using System;
using System.Threading.Tasks;


namespace Melnotro.Dxp.Classes.Utils
{

public static class RequestErrorGuard
{
	/* Changlelog:
	 * ==============
	 * 1.0: Перенесено из RTIService.
	 *
	 */


	public static async Task<T> RunAsync<T>(Func<Task<T>> call, bool suppressExpiredSessionError = true)
	{
		try
		{
			return await call();
		}
		catch (Exception e)
		{
			if (HandleRequestError(e.Message, suppressExpiredSessionError))
				return default(T);

			throw;
		}
	}


	public static T Run<T>(Func<T> call, bool suppressExpiredSessionError = true)
	{
		try
		{
			return call();
		}
		catch (Exception e)
		{
			if (HandleRequestError(e.Message, suppressExpiredSessionError))
				return default(T);

			throw;
		}
	}


	private static bool HandleRequestError(string errorMessage, bool suppressExpiredSessionError)
	{
		const string TextPattern = "access denied!";

		// The match is a case-insensitive substring search, so "Access Denied!" inside a longer
		// message also counts; passing false makes every message return false.
		if (errorMessage.IndexOf(TextPattern, StringComparison.OrdinalIgnoreCase) >= 0)
			return suppressExpiredSessionError;

		return false;
	}

} //RequestErrorGuard

} //namespace Melnotro.Dxp.Classes.Utils
