/*
 * Keeps distinct strings in sorted order, backed by a SortedList whose values are unused. Indexes
 * passed to Delete or returned by Find and IndexOf refer to this sorted order, not to insertion
 * order.
 */
using System.Collections.Generic;
using System.Text;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces.BaseObjects;

namespace Melnotro.Sch.DataModel.EngineObjects.BaseObjects
{
    public class StringList : IStringList
    {
        private const char DelimiterChar = '|';
        private const char QuoteChar = '\'';

        private readonly SortedList<string, object> list = new SortedList<string, object>();

        public int Add(string argS)
        {
            // SortedList.Add throws on a duplicate or null string; the returned 0 is not the
            // item's position.
            list.Add(argS, null);
            return 0;
        }

        public void Clear()
        {
            list.Clear();
        }

        public void Delete(int argIndex)
        {
            list.RemoveAt(argIndex);
        }

        public bool Find(string argS, ref int argIndex)
        {
            // argIndex is -1 when the string is absent.
            argIndex = list.IndexOfKey(argS);
            return argIndex != -1;
        }

        public int IndexOf(string argS)
        {
            return list.IndexOfKey(argS);
        }

        public void Insert(int argIndex, string argS)
        {
            // The index is ignored; the string goes to its sorted position.
            list.Add(argS, null);
        }

        public string DelimitedText()
        {
            var builder = new StringBuilder();
            // Each entry is wrapped in single quotes and joined with '|', so adding b then a gives
            // 'a'|'b'.
            foreach (var kvp in list)
            {
                if (builder.Length > 0)
                    builder.Append(DelimiterChar);
                builder.Append(QuoteChar).Append(kvp.Key).Append(QuoteChar);
            }
            return builder.ToString();
        }

        public int Count()
        {
            return list.Count;
        }
    }
}
