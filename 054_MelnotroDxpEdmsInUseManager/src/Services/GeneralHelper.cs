/*
 * Adds a dictionary builder for sequences that tolerates repeated keys.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Dxp.Edms.InUseManager.Services
{
    internal static class GeneralHelper
    {
        /// <summary>
        /// Unlike Enumerable.ToDictionary, a repeated key does not throw: the later element
        /// overwrites the earlier one, so keys a, b, a give two entries, with a holding the last
        /// value. Null arguments throw ArgumentException.
        /// </summary>
        public static Dictionary<TKey, TElement> TryToDictionary<TSource, TKey, TElement>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector)
        {
            if (source == null)
            {
                throw new ArgumentException($"Null Source at trying to create Dictionary<{typeof(TKey)}, {typeof(TElement)}>.");
            }

            if (keySelector == null)
            {
                throw new ArgumentException($"Null KeySelector at trying to create Dictionary<{typeof(TKey)}, {typeof(TElement)}>.");
            }

            if (elementSelector == null)
            {
                throw new ArgumentException($"Null ElementSelector at trying to create Dictionary<{typeof(TKey)}, {typeof(TElement)}>.");
            }

            Dictionary<TKey, TElement> result = new Dictionary<TKey, TElement>();

            foreach (TSource element in source)
            {
                TKey key = keySelector.Invoke(element);
                TElement value = elementSelector.Invoke(element);
                result[key] = value;
            }

            return result;
        }
    }
}
