/*
 * Asynchronous left fold over a sequence, awaiting each step before starting the next;
 * ServerHelper uses it to walk folder paths.
 */
using Rt_EDMS;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melnotro.WSM.Dialogs.LibraryDialog.Helpers
{
	public static class VaultExtensions
	{
		private static readonly TEDMS_VaultFlags EmptyRequestFlagSet = default;

		private static void SetResult<TResult>(this TaskCompletionSource<TResult> tcs, object result) => tcs.TrySetResult((TResult)result);

		public static async Task<TAccumulate> AggregateAsync<TSource, TAccumulate>(this IEnumerable<TSource> source, TAccumulate seed, Func<TAccumulate, TSource, Task<TAccumulate>> func)
		{
			if (source == null)
			{
				throw new ArgumentNullException(nameof(source));
			}

			if (func == null)
			{
				throw new ArgumentNullException(nameof(func));
			}

			TAccumulate result = seed;
			foreach (TSource element in source)
			{
				// Each call receives the previous awaited result, so the steps run strictly one
				// after another. An empty source returns the seed.
				result = await func(result, element);
			}

			return result;
		}
	}
}
