/*
 * Holds an ordered list of file names, each with an integer value, behind the IVcsFileNames COM
 * interface so COM callers can read and fill it. The index-based getters and Delete tolerate
 * out-of-range indexes instead of throwing. ConvertToStringList copies the names back into a .NET
 * list.
 */
#pragma warning restore
namespace Workflow.Command.ProjectCreation
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.InteropServices;
    using DXP;

    /// <summary>
    /// One entry: a file name and its value, which is 0 when none is given.
    /// </summary>
    public class VcsFile
    {
        public string Name
        {
            get; set;
        }

        public int Value
        {
            get; set;
        }

        public VcsFile(string name)
            : this(name, 0)
        {
        }

        public VcsFile(string name, int value)
        {
            Name = name;
            Value = value;
        }
    }

    /// <summary>
    /// AutoDispatch exposes a late-bound dispatch interface for the class; the DispId attributes
    /// fix the member ids that callers use.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class VcsFileNames : IVcsFileNames
    {
        private readonly List<VcsFile> names = new List<VcsFile>();

        public VcsFileNames()
        {
        }

        public VcsFileNames(IList<string> fileNames)
        {
            foreach (string fileName in fileNames)
            {
                Add(fileName);
            }
        }

        [DispId(1025)]
        public void Add([In, MarshalAs(UnmanagedType.BStr)] string argFileName)
        {
            names.Add(new VcsFile(argFileName));
        }

        /// <summary>
        /// Copies names only, so each copied entry gets value 0.
        /// </summary>
        [DispId(1026)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddStrings([In, MarshalAs(UnmanagedType.Interface)] IVcsFileNames argFileNames)
        {
            for (int i = 0; i < argFileNames.GetCount(); i++)
            {
                Add(argFileNames.GetItems(i));
            }
        }

        [DispId(1027)]
        public void AddValue([In, MarshalAs(UnmanagedType.BStr)] string argFileName, int argValue)
        {
            names.Add(new VcsFile(argFileName, argValue));
        }

        [DispId(1024)]
        public void Clear()
        {
            names.Clear();
        }

        /// <summary>
        /// An index below 0, or at or past the count, is ignored.
        /// </summary>
        [DispId(1028)]
        public void Delete(int argIndex)
        {
            if (IsIndexCorrect(argIndex))
            {
                names.RemoveAt(argIndex);
            }
        }

        [DispId(1029)]
        public int GetCount()
        {
            return names.Count;
        }

        [DispId(1030)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetItems(int argIndex)
        {
            // An out-of-range index returns null; GetValues returns 0 in the same case, which is
            // the same as the default value.
            if (!IsIndexCorrect(argIndex))
            {
                return null;
            }

            return names[argIndex].Name;
        }

        [DispId(1031)]
        public int GetValues(int argIndex)
        {
            if (!IsIndexCorrect(argIndex))
            {
                return 0;
            }

            return names[argIndex].Value;
        }

        [DispId(1032)]
        public int IndexOf([MarshalAs(UnmanagedType.BStr)] string argFileName)
        {
            // Returns the index of the first exact, case-sensitive match, or -1 when there is
            // none.
            return names.FindIndex(x => x.Name == argFileName);
        }

        private bool IsIndexCorrect(int index)
        {
            return names.Count > index && index >= 0;
        }

        /// <summary>
        /// Example: names a and b give ["a", "b"]; the values are dropped.
        /// </summary>
        public IList<string> ConvertToStringList() => Enumerable.Range(0, GetCount()).Select(GetItems).ToList();
    }
}
