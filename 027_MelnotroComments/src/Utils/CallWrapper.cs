/*
 * Retries an async call once after renewing the session. On any exception, the error type and
 * message are extracted, unwrapping aggregate and target-invocation exceptions to their first
 * inner exception, and passed with the current session ID to the server manager. If it returns a
 * new ID, the updater delegate stores it and the call runs again; if renewal fails, the original
 * exception is rethrown.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Melnotro.Services.Comments.Client;
using Rt_EDMS;

namespace Melnotro.Comments.Utils
{
  internal class CallWrapper
  {
    /// <summary>
    /// Replaces the message of any 401 ApiException, so the server manager receives this
    /// access-denied text instead of the client's own wording.
    /// </summary>
    private const string IdsAccessDeniedErrorMessage =
      "access denied! user login required for this service";

    private readonly Func<string> sessionIdGetter;
    private readonly Action<string> sessionIdUpdater;

    public CallWrapper(Func<string> sessionIdGetter,
      Action<string> sessionIdUpdater)
    {
      this.sessionIdGetter = sessionIdGetter;
      this.sessionIdUpdater = sessionIdUpdater;
    }

    /// <summary>
    /// Recurses to the first inner exception: an AggregateException wrapping a
    /// TargetInvocationException wrapping a 401 ApiException reports the ApiException type with the
    /// access-denied message. Flatten first merges nested aggregates so First() reaches a
    /// non-aggregate exception.
    /// </summary>
    private static void ParseException(Exception ex, out string errorType,
      out string errorMessage)
    {
      // Set before the switch so an exception with no inner exception, or of any other type,
      // reports its own type and message.
      errorType = ex.GetType().ToString();
      errorMessage = ex.Message;

      switch (ex)
      {
        case AggregateException aggregateException:
          aggregateException = aggregateException.Flatten();
          if (aggregateException.InnerExceptions.Any())
          {
            ParseException(aggregateException.InnerExceptions.First(),
              out errorType, out errorMessage);
          }

          break;
        case TargetInvocationException targetInvocationException:
          if (targetInvocationException.InnerException != null)
          {
            ParseException(targetInvocationException.InnerException,
              out errorType, out errorMessage);
          }

          break;
        case ApiException apiException:
          if (apiException.StatusCode == 401)
          {
            errorMessage = IdsAccessDeniedErrorMessage;
          }

          break;
      }
    }

    private static string TryRefreshSessionInternal(string sessionId,
      string errorType, string errorMessage)
    {
      // Returns null when there is no server manager or when renewal fails, which callers read as
      // "session not restored".
      var manager = DXP.Edms.GetDxpServerManager();
      if (manager == null)
      {
        return null;
      }

      var isSuccess = manager.TryRenewSessionOnError(errorType, errorMessage,
        sessionId, out var result);

      return isSuccess ? result : null;
    }

    public async Task<TResult> ExecuteAsync<TResult>(
      Func<Task<TResult>> func)
    {
      try
      {
        return await func.Invoke().ConfigureAwait(false);
      }
      catch (Exception ex)
      {
        // Only one retry happens: the second invocation sits outside the try, so its exception
        // goes straight to the caller.
        var isSessionRestored = await TryRestoreSessionAsync(ex).ConfigureAwait(false);
        if (!isSessionRestored)
        {
          throw;
        }

        return await func.Invoke().ConfigureAwait(false);
      }
    }

    /// <summary>
    /// Adapts a task without a result to the generic overload by returning null.
    /// </summary>
    public Task ExecuteAsync(Func<Task> action)
    {
      return ExecuteAsync<object>(async () =>
      {
        await action.Invoke().ConfigureAwait(false);
        return null;
      });
    }

    private async Task<bool> TryRestoreSessionAsync(Exception exception)
    {
      var newSessionId = await TryRefreshSessionAsync(
        sessionIdGetter.Invoke(), exception).ConfigureAwait(false);
      if (string.IsNullOrEmpty(newSessionId))
      {
        return false;
      }

      sessionIdUpdater.Invoke(newSessionId);
      return true;
    }

    /// <summary>
    /// The exception is parsed on the calling thread, while the possibly blocking renewal call runs
    /// on the thread pool.
    /// </summary>
    public Task<string> TryRefreshSessionAsync(
      string sessionId, Exception exception)
    {
      ParseException(exception, out var errorType, out var errorMessage);
      return Task.Run(() =>
        TryRefreshSessionInternal(sessionId, errorType, errorMessage));
    }
  }
}
