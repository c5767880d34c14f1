/*
 * Helpers that build a dictionary from pairs or merge one dictionary into another, adding entries
 * one at a time.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Designer.Mechatronic
{
    public static class DictionaryUtilities
    {
        public static Dictionary<T1, T2> MakeDictionaryFromTuples<T1, T2>(IEnumerable<Tuple<T1, T2>> tuples)
        {
            var dictionary = new Dictionary<T1, T2>();
            // A null sequence gives an empty dictionary.
            if (tuples == null) return dictionary;
            foreach (var pair in tuples)
            {
                // Throws ArgumentException on a duplicate Item1.
                dictionary.Add(pair.Item1, pair.Item2);
            }
            return dictionary;
        }

        public static void AddRange<T1, T2>(this Dictionary<T1, T2> source, Dictionary<T1, T2> collection)
        {
            foreach (var pair in collection)
            {
                // Throws ArgumentException on an existing key; the entries added before that point
                // remain.
                source.Add(pair.Key, pair.Value);
            }
        }
    }
}
