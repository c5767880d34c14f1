/*
 * Holds extension helpers. CastResult re-types a task's result to a base type, and the Clone
 * overloads copy lists of currency orders, location orders and suppliers element by element.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Alnevio.Dto;
using Melnotro.Edp.PartSource.Melnotro.Settings;

namespace Melnotro.Edp.SupplyChain.MelreRen
{
    internal static class TaskExtensions
    {
        /// <summary>
        /// Exactly one of the three continuations runs, according to the source task's outcome. A
        /// fault forwards the inner exceptions, not the AggregateException, so an awaiter sees the
        /// original error. The TSource : TResult constraint makes the result assignment an implicit
        /// upcast.
        /// </summary>
        public static Task<TResult> CastResult<TSource, TResult>(this Task<TSource> task)
            where TSource : TResult
        {
            var tcs = new TaskCompletionSource<TResult>();
            task.ContinueWith(t => tcs.SetResult(t.Result), TaskContinuationOptions.OnlyOnRanToCompletion);
            task.ContinueWith(t => tcs.SetException(t.Exception.InnerExceptions), TaskContinuationOptions.OnlyOnFaulted);
            task.ContinueWith(t => tcs.SetCanceled(), TaskContinuationOptions.OnlyOnCanceled);
            return tcs.Task;
        }

        public static List<CurrencyOrder> Clone(this IEnumerable<CurrencyOrder> list)
        {
            // A null list becomes an empty list. Otherwise each element's Clone result is cast
            // back into a new list.
            return list == null ? new List<CurrencyOrder>() : list.Select(c => (CurrencyOrder) c.Clone()).ToList();
        }

        public static List<LocationOrder> Clone(this IEnumerable<LocationOrder> list)
        {
            return list == null ? new List<LocationOrder>() : list.Select(c => (LocationOrder) c.Clone()).ToList();
        }

        public static List<Supplier> Clone(this IEnumerable<Supplier> list)
        {
            return list == null ? new List<Supplier>() : list.Select(c => (Supplier)c.Clone()).ToList();
        }
    }
}
