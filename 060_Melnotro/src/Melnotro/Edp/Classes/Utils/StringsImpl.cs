using System.Collections.Generic;
using RT_CommonInterfaces;

namespace Melnotro.Edp.Classes.Utils
{
    /// <summary>
    /// A list of texts handed to the host as IStrings.
    /// </summary>
    public class StringsImpl : IStrings
    {
        private readonly List<string> items;

        public StringsImpl()
        {
            items = new List<string>();
        }

        public StringsImpl(IEnumerable<string> items)
        {
            this.items = new List<string>(items ?? new string[0]);
        }

        /// <summary>
        /// A new empty list each time, so one caller's additions never reach another.
        /// </summary>
        public static StringsImpl Empty => new StringsImpl();

        public int GetCount() => items.Count;

        /// <summary>
        /// An index out of range gives null.
        /// </summary>
        public string GetItem(int argIndex) => argIndex >= 0 && argIndex < items.Count ? items[argIndex] : null;

        public void Add(string argValue) => items.Add(argValue);

        public int IndexOf(string argValue) => items.IndexOf(argValue);
    }
}
