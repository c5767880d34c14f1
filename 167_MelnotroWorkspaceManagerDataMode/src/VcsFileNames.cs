/*
 * Holds a list of file names behind the IVcsFileNames interface, each optionally paired with an
 * integer value stored as the entry's object; every member forwards directly to the underlying
 * TStrings.
 */
using System;
using DXP;
using RT_VCSFileNames;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class VcsFileNames : IVcsFileNames
    {
        private TStrings fStrings;

        public VcsFileNames()
        {
            fStrings = new TStringList();
        }

        /// <summary>
        /// Uses the given list itself rather than a copy, so later changes through either reference
        /// are visible to both.
        /// </summary>
        public VcsFileNames(TStrings aStrings)
        {
            fStrings = aStrings;
        }

        public VcsFileNames(string aFileName) : this()
        {
            fStrings.Add(aFileName);
        }

        public void Add(string argFileName)
        {
            fStrings.Add(argFileName);
        }

        /// <summary>
        /// Copies every name together with its value, if any, appending after existing entries without
        /// checking for duplicates.
        /// </summary>
        public void AddStrings(IVcsFileNames argFileNames)
        {
            int i = 0;
            int count = argFileNames.GetCount();
            while (i < count)
            {
                try
                {
                    // If copying the value throws NullReferenceException, the name is still added
                    // without a value, so indexes stay aligned with the source.
                    fStrings.AddObject(argFileNames.GetItems(i), argFileNames.GetValues(i));
                }
                catch (NullReferenceException)
                {
                    fStrings.Add(argFileNames.GetItems(i));
                }
                i++;
            }
        }

        public void AddValue(string argFileName, int argValue)
        {
            fStrings.AddObject(argFileName, argValue);
        }

        public void Clear()
        {
            fStrings.Clear();
        }

        public void Delete(int argIndex)
        {
            fStrings.Delete(argIndex);
        }

        public int GetCount()
        {
            return fStrings.Count;
        }

        public string GetItems(int argIndex)
        {
            return fStrings[argIndex];
        }

        /// <summary>
        /// Unboxes the object stored with the entry as an int; it expects an entry that was given
        /// an integer value, as AddValue does.
        /// </summary>
        public int GetValues(int argIndex)
        {
            return (int) fStrings.Objects[argIndex];
        }

        public int IndexOf(string argFileName)
        {
            return fStrings.IndexOf(argFileName);
        }
    }
}
