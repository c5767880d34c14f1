/*
 * Runs a service call and turns a weakly typed FaultException into a typed subclass chosen by its
 * fault code name, so callers can catch specific failures. The sync and async wrappers share
 * GetTypedException, and the Task-only overload reuses the generic one by returning a throwaway 0.
 */
namespace Melnotro.Sdk.Ids.Contracts.Exceptions;

using Models.Constants;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

public static class IDSExceptionUtils
{
    public static T WithTypedExceptions<T>(Func<T> action)
    {
        try
        {
            return action();
        }
        catch (FaultException ex)
        {
            var typedException = GetTypedException(ex);
            if (typedException != null)
            {
                throw typedException;
            }

            // Reached when the code is unmapped or the fault is already the typed one; a bare
            // throw rethrows the same object with its stack trace intact.
            throw;
        }
    }

    public static async Task<T> WithTypedExceptionsAsync<T>(Func<Task<T>> action)
    {
        try
        {
            return await action().ConfigureAwait(false);
        }
        catch (FaultException ex)
        {
            var typedException = GetTypedException(ex);
            if (typedException != null)
            {
                throw typedException;
            }

            throw;
        }
    }

    public static Task WithTypedExceptionsAsync(Func<Task> action)
        => WithTypedExceptionsAsync(async () =>
        {
            await action().ConfigureAwait(false);
            return 0;
        });

    private static FaultException? GetTypedException(FaultException ex)
    {
        // Codes are matched by exact, case-sensitive string equality. A null Code gives a null
        // name, which matches no branch and falls through to null.
        if (ex.Code?.Name == Constants.Ids.InvalidCredentials)
        {
            if (ex is not IDSClientInvalidCredentialsException)
                return new IDSClientInvalidCredentialsException(ex);
        }
        else if (ex.Code?.Name == Constants.Ids.UserLoginRequired)
        {
            if (ex is not IDSClientInvalidSessionException)
                return new IDSClientInvalidSessionException(ex);
        }
        else if (ex.Code?.Name == Constants.Ids.AccessDeniedIpControl)
        {
            if (ex is not IDSClientAccessDeniedIpControlException)
                return new IDSClientAccessDeniedIpControlException(ex);
        }

        return null; // Fallback to the original weak-typed exception.
    }
}
