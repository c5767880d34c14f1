/*
 * Holds a reference to one document by file name and directory, and persists it as two indexed
 * keys in an options section. Export writes a class name and the file name. Import reads the file
 * name back and rebuilds the directory relative to the options file's own location.
 * CreateSameClass and GetDocumentReferenceClassName are virtual, so a subclass can round-trip
 * through export, import and copying as its own type.
 */
using System;
using System.IO;

namespace Melnotro.WorkspaceManager.DataModel
{
    class DocumentReference
    {
        public string FileName { get; set; }
        public string FileDir { get; set; }
        public const String KeyPrefixOutputJobFileName = "OutputJobFileName";
        public const String KeyPrefixDocumentReferenceClass = "DocumentReferenceClass";
        public const String ClassNameDocumentReference = "DocumentReference";
        public const String ClassNameManagedDocumentReference = "ManagedDocumentReference";

        public DocumentReference(RT_Workspace.IDocument aDocument)
        {
            // A null document leaves FileName empty and FileDir null; the list uses this null
            // construction before Import_FromFile fills both fields.
            FileName = string.Empty;
            if (aDocument != null)
            {
                FileName = aDocument.DM_FileName();
                FileDir = DXP.RtUtils.GetDirectoryName(aDocument.DM_FullPath());
            }
        }

        public virtual DocumentReference CreateSameClass()
        {
            return new DocumentReference(null);
        }

        public virtual void CopyFrom(DocumentReference aDocumentReference)
        {
            FileName = aDocumentReference.FileName;
            FileDir = aDocumentReference.FileDir;
        }

        public virtual void Export_ToFile(RT_ClientServerInterface.IOptionsWriter aIniFile, String aSectionId, int aIndex)
        {
            aIniFile.WriteString(aSectionId, KeyPrefixDocumentReferenceClass + aIndex.ToString(), GetDocumentReferenceClassName());
            aIniFile.WriteString(aSectionId, KeyPrefixOutputJobFileName + aIndex.ToString(), FileName);
        }

        public virtual void Import_FromFile(RT_ClientServerInterface.IOptionsReader aIniFile, String aSectionId, int aIndex)
        {
            FileName = DXP.StringUtils.Unnull(aIniFile.ReadString(aSectionId, KeyPrefixOutputJobFileName + aIndex.ToString(), string.Empty));
            // FileDir is not read from the file. It is recomputed by combining the options file's
            // directory with FileName, so a relative name such as "Jobs\x.OutJob" beside an
            // options file in C:\P gives the directory of C:\P\Jobs\x.OutJob.
            FileDir = DXP.RtUtils.GetDirectoryName(Path.GetFullPath(Path.Combine(DXP.RtUtils.GetDirectoryName(aIniFile.GetFileName()), FileName)));
        }

        /// <summary>
        /// Written by Export_ToFile under the DocumentReferenceClass key; DocumentReferencesList
        /// maps this name back to a class on import.
        /// </summary>
        protected virtual String GetDocumentReferenceClassName()
        {
            return ClassNameDocumentReference;
        }
    }
}
