/*
 * Holds one document's comparison result for interop callers: the base and target paths, ids and
 * kind, the root object difference and a list of output files. SetDifferences stores the
 * difference tree and rebuilds a handle index from it. GetChangesKind and DifferenceCount read
 * that index, so they reflect only the tree passed to the latest SetDifferences call. Output files
 * are kept in insertion order and read back by position through GetOutputFile and
 * GetOutputFileCount.
 */
using RT_Comparison.Interfaces;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TeldeZa.Contracts.Implementation
{
    public class DocumentChanges : ICMP_DocumentChanges
    {
        private readonly List<System.Tuple<TCMP_OutputFileFormat, string>> outputs = new List<System.Tuple<TCMP_OutputFileFormat, string>>();
        /// <summary>
        /// Maps an object handle to the first difference found with that handle during the
        /// depth-first walk in AddToIndex.
        /// </summary>
        private readonly Dictionary<string,ICMP_ObjectDifference> index = new Dictionary<string, ICMP_ObjectDifference> ();

        public DocumentChanges()
        {
        }

        public DocumentChanges(string baseDocumentPath, string documentPath, string documentKind, string baseDocumentId, string documentId)
        {
            BaseDocumentPath = baseDocumentPath;
            BaseDocumentId = baseDocumentId;
            DocumentPath = documentPath;
            DocumentKind = documentKind;
            DocumentId = documentId;
        }

        public string BaseDocumentPath { get; private set; }

        public string BaseDocumentId { get; private set; }

        public string DocumentPath { get; private set; }

        public string DocumentKind { get; private set; }

        public string DocumentId { get; private set; }

        public ICMP_ObjectDifference Differences { get; private set; }

        /// <summary>
        /// The old index is cleared first, so handles from a previous tree stop answering; passing
        /// null leaves the index empty, and every handle then reports NotChanged.
        /// </summary>
        public void SetDifferences([In, MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argValue)
        {
            Differences = argValue;
            index.Clear ();

            if (argValue != null)
                AddToIndex(argValue);
        }

        /// <summary>
        /// Walks the tree depth first: the node itself, then each object difference inside its
        /// collection property differences. Other kinds of property difference are not descended
        /// into, so objects nested only under them stay out of the index.
        /// </summary>
        private void AddToIndex(ICMP_ObjectDifference difference)
        {
            // Differences without a handle cannot be looked up and are skipped; a repeated handle
            // keeps the entry that was added first.
            if (!string.IsNullOrEmpty(difference.GetHandle()) && !index.ContainsKey(difference.GetHandle()))
                index.Add(difference.GetHandle(), difference);

            for (int i = 0, iCount = difference.GetPropertyDifferenceCount(); i < iCount; i++)
            {
                if (difference.GetPropertyDifference(i) is ICMP_CollectionPropertyDifference collectionProp)
                {
                    for (int j = 0, jCount = collectionProp.GetObjectDifferenceCount(); j < jCount; j++)
                    {
                        AddToIndex(collectionProp.GetObjectDifference(j));
                    }
                }
            }
        }

        public TCMP_ChangesKind GetChangesKind(string objectHandle)
        {
            // Null, empty and unindexed handles all report NotChanged, so callers need not check
            // for presence first.
            if(string.IsNullOrEmpty(objectHandle) || !index.TryGetValue(objectHandle, out ICMP_ObjectDifference difference))
                return TCMP_ChangesKind.NotChanged;

            return difference.GetChangesKind();
        }
        public TCMP_ChangesKind GetDrawingChangesKind(string objectHandle)
        {
            return this.GetChangesKind (objectHandle);
        }

        /// <summary>
        /// Counts indexed handles, not nodes, so differences without a handle or with a repeated
        /// handle are not counted.
        /// </summary>
        public int DifferenceCount => index.Count;

        public IEnumerable<System.Tuple<TCMP_OutputFileFormat, string>> Outputs => outputs;

        public void AddOutputFile(TCMP_OutputFileFormat format, string fileName)
        {
            outputs.Add(new System.Tuple<TCMP_OutputFileFormat, string>(format, fileName));
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetBaseDocumentPath()
        {
            return BaseDocumentPath;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetDocumentPath()
        {
            return DocumentPath;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetBaseDocumentId()
        {
            return BaseDocumentId;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetDocumentId()
        {
            return DocumentId;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetDocumentKind()
        {
            return DocumentKind;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_ObjectDifference GetDifferences()
        {
            return Differences;
        }

        /// <summary>
        /// Converts the stored pair into the interop struct; an index outside 0 to
        /// GetOutputFileCount() - 1 throws ArgumentOutOfRangeException from the list.
        /// </summary>
        public TCMP_OutputFileInfo GetOutputFile(int argIndex)
        {
            System.Tuple<TCMP_OutputFileFormat, string> item = outputs[argIndex];
            return new TCMP_OutputFileInfo() { FileFormat = item.Item1, FilePath = item.Item2 };
        }

        public int GetOutputFileCount()
        {
            return outputs.Count;
        }

        /// <summary>
        /// These setters change only the stored strings; the difference index is left as it is.
        /// </summary>
        public void SetBaseDocumentPath([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            BaseDocumentPath = argValue;
        }

        public void SetDocumentPath([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            DocumentPath = argValue;
        }

        public void SetBaseDocumentId([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            BaseDocumentId = argValue;
        }

        public void SetDocumentId([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            DocumentId = argValue;
        }

        public void SetDocumentKind([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            DocumentKind = argValue;
        }

        public void ClearOutputFiles()
        {
            outputs.Clear();
        }
    }
}
