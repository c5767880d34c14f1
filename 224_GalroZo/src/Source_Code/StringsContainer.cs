/*
 * A COM-visible string list exposed through IStrings, backed by a List with its own counter.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DXP;
using RT_CommonInterfaces;

namespace GalroZo.Source_Code
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("199A393F-9EBA-4E8F-BA5C-9719726A8E4D")]
    [ComVisible(true)]
    public class StringsContainer : IStrings
    {
        private readonly List<string> data = new List<string>();
        /// <summary>
        /// GetCount and GetItem go by this counter, which only Add advances.
        /// </summary>
        private int count;
        public List<string> GetNativeCollection() => data;
        public int Add(string argS)
        {
            data.Add(argS);
            // Returns the new count, e.g. 1 after the first Add.
            return ++count;
        }
        void IStrings.Add(string argS) => Add(argS);
        public int GetCount() => count;
        /// <summary>
        /// An index outside 0 to count-1 returns null instead of throwing.
        /// </summary>
        public string GetItem(int argIndex) => argIndex >= 0 && argIndex < count ? data[argIndex] : null;
        public int IndexOf(string argValue) => data.IndexOf(argValue);
        
    }
}
