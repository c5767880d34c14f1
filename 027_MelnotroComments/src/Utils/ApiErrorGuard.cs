/*
 * Runs an async client call and turns selected failures into a null result instead of an
 * exception: session-expired messages, status codes in the ignore list, to which Unauthorized is
 * always added, and API errors that are shown to the user. Every other failure is rethrown with
 * its original stack, so callers must treat null as "handled failure" as well as a normal empty
 * result.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Melnotro.Comments.Helpers;
using Melnotro.Services.Comments.Client;
using Newtonsoft.Json.Linq;

namespace Melnotro.Comments.Utils
{
  public static class ApiErrorGuard
  {
    /// <summary>
    /// Produces text such as "401 (Unauthorized)", which is searched for inside
    /// HttpRequestException messages because those carry no status code property.
    /// </summary>
    private const string HttpMessageNotSuccessStatusCodeFormat = "{0} ({1})";

    private static readonly HttpStatusCode[] defaultIgnore =
      { HttpStatusCode.Unauthorized };

    public static async Task<T> Run<T>(Func<Task<T>> call,
      params HttpStatusCode[] ignoredErrors)
      where T : class
    {
      try
      {
        return await call.Invoke();
      }
      catch (HttpRequestException e)
      {
        if (HandleSessionExpired(e))
        {
          return null;
        }

        var errorMessages = defaultIgnore
          .Union(ignoredErrors.AsEmptyIfNull())
          .Select(FormatHttpStatusCodeMessage);

        foreach (var message in errorMessages)
        {
          // With NotFound passed as ignored, the messages are "401 (Unauthorized)" and "404
          // (NotFound)"; an exception message containing either, in any case, yields null.
          if (e.Message.Contains(message, StringComparison.OrdinalIgnoreCase))
          {
            return null;
          }
        }

        throw;
      }
      catch (ApiException apiException)
      {
        if (HandleSessionExpired(apiException))
        {
          return null;
        }

        // ApiException carries a numeric status code, so here the comparison is against the code
        // itself rather than message text.
        if (defaultIgnore.Union(ignoredErrors.AsEmptyIfNull())
          .Contains((HttpStatusCode)apiException.StatusCode))
        {
          return null;
        }

        if (HandleApiError(apiException))
        {
          return null;
        }

        throw;
      }
      catch (Exception ex)
      {
        if (HandleSessionExpired(ex))
        {
          return null;
        }

        throw;
      }
    }

    /// <summary>
    /// Returns true when the error was shown to the user, which makes Run return null. A 400
    /// response shows its "detail" field if the body is a JSON object holding a non-empty one; any
    /// parse failure is logged and the error is rethrown. 500 and 502 show the exception message.
    /// </summary>
    private static bool HandleApiError(ApiException apiException)
    {
      switch ((HttpStatusCode)apiException.StatusCode)
      {
        case HttpStatusCode.BadRequest:
          try
          {
            var errorData = JObject.Parse(apiException.Response);
            if (errorData?.TryGetValue("detail",
                  StringComparison.OrdinalIgnoreCase, out var value) !=
                true)
            {
              return false;
            }

            var errorMessage = value?.ToString();
            if (string.IsNullOrEmpty(errorMessage))
            {
              return false;
            }

            DXP.Utils.ShowError(errorMessage);
            return true;
          }
          catch
          {
            Logger.Info(apiException);
            return false;
          }
        case HttpStatusCode.InternalServerError:
        case HttpStatusCode.BadGateway:
          DXP.Utils.ShowError(apiException.Message);
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// The lambda returns Task.CompletedTask only to satisfy the class constraint of the generic
    /// overload; the result is discarded.
    /// </summary>
    public static Task Run(Func<Task> call,
      params HttpStatusCode[] ignoredErrors)
    {
      return Run<object>(async () =>
      {
        await call.Invoke().ConfigureAwait(false);
        return Task.CompletedTask;
      }, ignoredErrors);
    }

    /// <summary>
    /// Session expiry is recognised only by the text "access denied!" in the message, in any case,
    /// and is checked first in every catch block.
    /// </summary>
    private static bool HandleSessionExpired(Exception ex)
    {
      return ex.Message.Contains("access denied!",
        StringComparison.OrdinalIgnoreCase);
    }

    private static string FormatHttpStatusCodeMessage(
      HttpStatusCode statusCode)
    {
      return string.Format(HttpMessageNotSuccessStatusCodeFormat,
        (int)statusCode, statusCode.ToString());
    }
  }
}
