/*
 * Collects the per-document change results of one project comparison. The base and target project
 * paths are fixed at construction, and documents are kept in the order they were added. The Get
 * methods expose the same data by index for interop callers.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RT_Comparison.Interfaces;

namespace TeldeZa.Contracts.Implementation
{
    public class ProjectChanges : ICMP_ProjectChanges
    {
        private readonly List<ICMP_DocumentChanges> documents = new List<ICMP_DocumentChanges>();

        public ProjectChanges(string baseProjectPath, string projectPath)
        {
            BaseProjectPath = baseProjectPath;
            ProjectPath = projectPath;
        }

        public string BaseProjectPath { get; }

        public string ProjectPath { get; }

        public IEnumerable<ICMP_DocumentChanges> DocumentsChanges => documents;

        public void AddDocumentChanges(ICMP_DocumentChanges documentChanges)
        {
            documents.Add(documentChanges);
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetBaseProjectPath()
        {
            return BaseProjectPath;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetProjectPath()
        {
            return ProjectPath;
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_DocumentChanges GetDocumentsChanges(int argIndex)
        {
            // An index outside 0 to GetDocumentsChangesCount() - 1 throws
            // ArgumentOutOfRangeException from the list.
            return documents[argIndex];
        }

        public int GetDocumentsChangesCount()
        {
            return documents.Count;
        }
    }
}
