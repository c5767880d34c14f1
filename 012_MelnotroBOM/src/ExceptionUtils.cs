/*
 * Supplies equality comparers that treat exceptions as equal by runtime type alone or by type plus
 * message, plus extension methods for rethrowing and for watching tasks that are not awaited. The
 * rethrow helpers keep the original stack trace. Forget is async void, so a fault it rethrows
 * cannot be caught by its caller. OnException lets a predicate swallow a fault, and
 * ForgetOkIfCanceled chains the two. The serializable exception types build their user-facing
 * messages in their constructors, and the server-related ones inherit an administrator hint from
 * BomServerException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using WindowsApi;

namespace Melnotro.BOM
{
    public static class ExceptionComparer
    {
        /// <summary>
        /// Each comparer is built once on first access and then shared; Lazy's default mode makes
        /// that first creation thread-safe.
        /// </summary>
        public static IEqualityComparer<Exception> Type => typeComparer.Value;
        public static IEqualityComparer<Exception> TypeAndMessage => typeAndMessageComparer.Value;
        
        
        private class TypeComparer : IEqualityComparer<Exception>
        {
            public bool Equals(Exception x, Exception y)
            {
                // The reference check comes first so two nulls count as equal before the null test
                // rejects a single null.
                if (ReferenceEquals(x, y))
                {
                    return true;
                }
                if (x == null || y == null)
                {
                    return false;
                }
                // Only the exact runtime type counts, so a derived exception never equals an
                // instance of its base type.
                return x.GetType() == y.GetType();
            }

            public int GetHashCode(Exception obj)
            {
                // The hash uses only the type, matching Equals, and a null exception hashes to 0.
                return obj?.GetType().GetHashCode() ?? 0;
            }
        }

        private class TypeAndMessageComparer : IEqualityComparer<Exception>
        {
            public bool Equals(Exception x, Exception y)
            {
                if (ReferenceEquals(x, y))
                {
                    return true;
                }
                if (x == null || y == null)
                {
                    return false;
                }
                if (x.GetType() != y.GetType())
                {
                    return false;
                }
                // Messages are compared ordinally and case-sensitively, so "Timeout" and "timeout"
                // of the same type are unequal.
                return x.Message == y.Message;
            }

            public int GetHashCode(Exception obj)
            {
                // The type and message hashes are XORed, so any two instances that Equals accepts
                // get the same hash.
                return obj == null ? 0 : obj.GetType().GetHashCode() ^ obj.Message.GetHashCode();
            }
        }

        private static readonly Lazy<IEqualityComparer<Exception>> typeComparer =
            new Lazy<IEqualityComparer<Exception>>(() => new TypeComparer());
        private static readonly Lazy<IEqualityComparer<Exception>> typeAndMessageComparer =
            new Lazy<IEqualityComparer<Exception>>(() => new TypeAndMessageComparer());
    }

    public static class ExceptionExtensions
    {
        public static void Throw(this Exception e)
        {
            // ExceptionDispatchInfo rethrows the same exception object and keeps its original
            // stack trace, unlike throw e, which would reset it.
            ExceptionDispatchInfo.Capture(e).Throw();
        }

        public static void ThrowOrIgnore(this Exception e, params Type[] exceptionsToIgnore)
        {
            // IsInstanceOfType also matches derived types, so passing OperationCanceledException
            // also ignores TaskCanceledException.
            if (exceptionsToIgnore.Any(ignoreException => ignoreException.IsInstanceOfType(e)))
            {
                return;
            }

            ExceptionDispatchInfo.Capture(e).Throw();
        }

        /// <summary>
        /// Do what forget does, but ignore if canceled.
        /// </summary>
        public static void ForgetOkIfCanceled(this Task task)
        {
            // OperationCanceledException and its derived types are accepted, because Forget
            // alone would compare exact types.
            task.OnException(e => e is OperationCanceledException).Forget();
        }

        /// <summary>
        /// Forget a task asynchronously without waiting and without getting warnings.
        /// Default is to re-throw all exceptions.
        /// To avoid specific exceptions being thrown, use the acceptableExceptions
        /// argument to specify which exceptions are ignored.
        /// </summary>
        /// <param name="task">The task to run.</param>
        /// <param name="acceptableExceptions">Exceptions that should not be rethrown.</param>
        public static async void Forget(this Task task, params Type[] acceptableExceptions)
        {
            try
            {
                // ConfigureAwait(false) lets the continuation run without returning to the
                // captured context.
                await task.ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // With no acceptable types given, every fault is rethrown here, and because the
                // method is async void the caller cannot catch it.
                if (!acceptableExceptions.Contains(e.GetType()))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Receive exceptions that may be thrown by <paramref name="task"/>.
        /// <paramref name="tryProcessException"/> function should return whether it has been able to process the exception.
        /// If <paramref name="tryProcessException"/> returns <c>false</c>, exception will be rethrown.
        /// </summary>
        public static async Task OnException(this Task task, Func<Exception, bool> tryProcessException)
        {
            try
            {
                await task.ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // If the predicate itself throws, that exception propagates in place of the
                // original one.
                if (tryProcessException(e))
                {
                    return;
                }
                // A bare throw keeps the original stack trace.
                throw;
            }
        }
    }

    [Serializable]
    public class BomException : Exception
    {
        public BomException(string message)
            : base(message)
        {
        }

        public BomException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    [Serializable]
    public class BomServerException : BomException
    {
        /// <summary>
        /// The hint is appended after ". ", so "Timeout" becomes "Timeout. Contact network
        /// administrator to resolve the issue."
        /// </summary>
        private const string ContactSysadmin = "Contact network administrator to resolve the issue.";

        public BomServerException(string message) : base(message + ". " + ContactSysadmin)
        {
        }

        public BomServerException(string message, Exception innerException) : base(message + ". " + ContactSysadmin, innerException)
        {
        }
    }

    [Serializable]
    public class PartCatalogException : BomServerException
    {
        /// <summary>
        /// The prefix and the base suffix stack, so "x" becomes "PartCatalog service call failed:
        /// x. Contact network administrator to resolve the issue."
        /// </summary>
        public PartCatalogException(string message) : base("PartCatalog service call failed: " + message)
        {
        }
    }
    
    [Serializable]
    public class VaultException : BomServerException
    {
        public VaultException(string message) : base("Server call failed: " + message)
        {
        }
    }

    [Serializable]
    public class DisabledNetworkActivityException : BomException
    {
        /// <summary>
        /// The area name appears in quotes inside a two-line message.
        /// </summary>
        public DisabledNetworkActivityException(string area)
            : base("Network activity \"" + area + "\" is disabled in Preferences.\r\n" +
                   "To change please go to Preferences|System|Network Activity.")
        {
        }
    }

    [Serializable]
    public class NoSuppliersInstalledException : BomException
    {
        public NoSuppliersInstalledException()
            : base("Parts Provider extension is not installed.\r\n" +
                   "To change please go to Extensions & Updates, download and install it.")
        {
        }
    }

    [Serializable]
    public class SupplyChainException : BomException
    {
        /// <summary>
        /// This type derives from BomException directly, so its message gets the prefix but no
        /// administrator hint.
        /// </summary>
        public SupplyChainException(string message)
            : base("Server search failed: " + message)
        {
        }

        public SupplyChainException(string message, Exception innerException)
            : base("Server search failed: " + message, innerException)
        {
        }
    }

    [Serializable]
    public class ItemSourceServerNotAvailableException : BomException
    {
        public ItemSourceServerNotAvailableException()
            : base("Component source is not accessible: server is not available.")
        {
        }
    }

    [Serializable]
    public class ItemNotFoundAtServerException : BomException
    {
        public ItemNotFoundAtServerException(string serverName)
            : base("Managed design item is not found on [" + serverName + "] server.")
        {
            // The server name is exposed apart from the formatted message, so handlers don't need
            // to parse the message text.
            ServerName = serverName;
        }

        public string ServerName { get; }

        [Obsolete("This API supports obsolete formatter-based serialization. It should not be called or extended by application code.")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }

    [Serializable]
    public class SupplierPartNotFoundException : BomException
    {
        /// <summary>
        /// The message is interpolated, so supplier "A" and part "123" give "Supplier part A 123
        /// not found."
        /// </summary>
        public SupplierPartNotFoundException(string supplierName, string supplierPartNumber)
            : base($"Supplier part {supplierName} {supplierPartNumber} not found.")
        {
            // Both values stay readable as properties, separate from the message.
            SupplierName = supplierName;
            SupplierPartNumber = supplierPartNumber;
        }

        public string SupplierName { get; }
        public string SupplierPartNumber { get; }

        [Obsolete("This API supports obsolete formatter-based serialization. It should not be called or extended by application code.")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
