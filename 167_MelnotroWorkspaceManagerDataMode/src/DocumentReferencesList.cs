/*
 * Keeps an ordered list of document references and saves it to, or loads it from, one options
 * section. Export writes a count followed by entries numbered from 1. Import scans those numbers
 * and uses each entry's stored class name to pick the reference type. Additions avoid duplicate
 * file names, and copies keep each entry's runtime type by way of CreateSameClass.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    class DocumentReferencesList : List<DocumentReference>
    {
        private const String KeyPrefixOutputJobsCount = "OutputJobsCount";

        /// <summary>
        /// Linear scan that returns the first entry whose FileName matches under SameText, or null
        /// when none matches.
        /// </summary>
        public DocumentReference FindByFileName(String aFileName)
        {
            for (int i = 0, iCount = Count; i < iCount; ++i)
            {
                if (DXP.StringUtils.SameText(aFileName, this[i].FileName))
                {
                    return this[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Deduplicates by file name alone, so two documents with the same name in different
        /// folders share one entry.
        /// </summary>
        public DocumentReference AddDocumentReference(SourceDocument document)
        {
            var documentReference = FindByFileName(document.FileName);

            if (documentReference != null)
            {
                return documentReference;
            }

            // May return null, for example when the document has no project; nothing is added in
            // that case and the null is returned to the caller.
            documentReference = CreateReferenceFromDocument(document);
            if (documentReference != null)
            {
                Add(documentReference);
            }

            return documentReference;
        }

        private DocumentReference CreateReferenceFromDocument(SourceDocument document)
        {
            var project = (Project)document.Project;
            if (project == null)
            {
                return null;
            }

            // A document under the project's managed-documents path only becomes a reference if
            // its kind is "OUTPUTJOB"; any other managed kind yields null.
            if (EDP.EDMS_RevisionCache.IsProjectManagedDocumentsPath(project.ProjectFullPath(), document.FullPath))
            {
                if (DXP.StringUtils.SameText(document.DocumentKind(), "OUTPUTJOB"))
                {
                    // The revision reference found for the output job is stored in the
                    // ManagedDocumentReference built below.
                    project.FindManagedOutputJobReferenceByDocument(document, out var revRef);

                    if (BasicUtils.ObjectSupports(document, out RT_Workspace.IDocument rtDocument))
                    {
                        return new ManagedDocumentReference(rtDocument, revRef);
                    }
                }
            }
            else
            {
                if (BasicUtils.ObjectSupports(document, out RT_Workspace.IDocument rtDocument))
                {
                    return new DocumentReference(rtDocument);
                }
            }

            return null;
        }

        public void CopyFrom(DocumentReferencesList aDocumentReferencesList)
        {
            Clear();

            for (int i = 0, iCount = aDocumentReferencesList.Count; i < iCount; ++i)
            {
                // CreateSameClass makes each copy the same runtime type as its source, so
                // subclasses keep their own fields through CopyFrom.
                var documentReference = aDocumentReferencesList[i].CreateSameClass();
                documentReference.CopyFrom(aDocumentReferencesList[i]);
                Add(documentReference);
            }
        }

        public void Export_ToFile(RT_ClientServerInterface.IOptionsWriter aIniFile, String aSectionId)
        {
            // Entries are numbered from 1, so with three entries the keys end in 1, 2 and 3,
            // matching the range that Import_FromFile scans.
            aIniFile.WriteInteger(aSectionId, KeyPrefixOutputJobsCount, Count);

            for (int i = 0, iCount = Count; i < iCount; ++i)
            {
                this[i].Export_ToFile(aIniFile, aSectionId, i + 1);
            }
        }

        public void Import_FromFile(RT_ClientServerInterface.IOptionsReader aIniFile, String aSectionId)
        {
            Clear();

            // If the count key is missing, the default is 100, so indices 1 through 100 are
            // probed. An index without a file-name key is skipped, so gaps are tolerated.
            var outputJobCount = aIniFile.ReadInteger(aSectionId, KeyPrefixOutputJobsCount, 100);
            for (int i = 1, iCount = outputJobCount; i <= iCount; ++i)
            {
                if (aIniFile.ValueExists(aSectionId, DocumentReference.KeyPrefixOutputJobFileName + i.ToString()))
                {
                    // A missing class key defaults to a plain DocumentReference; an unrecognized
                    // class name produces null and that entry is dropped.
                    String outputJobClass = DXP.StringUtils.Unnull(aIniFile.ReadString(aSectionId, DocumentReference.KeyPrefixDocumentReferenceClass + i.ToString(), DocumentReference.ClassNameDocumentReference));
                    DocumentReference documentReference = CreateReferenceFromClassName(outputJobClass);

                    if (documentReference != null)
                    {
                        documentReference.Import_FromFile(aIniFile, aSectionId, i);
                        Add(documentReference);
                    }
                }
            }
        }

        private DocumentReference CreateReferenceFromClassName(String aClassName)
        {
            if (DXP.StringUtils.SameText(aClassName, DocumentReference.ClassNameDocumentReference))
            {
                return new DocumentReference(null);
            }

            if (DXP.StringUtils.SameText(aClassName, DocumentReference.ClassNameManagedDocumentReference))
            {
                return new ManagedDocumentReference(null, null);
            }
            
            return null;
        }

        /// <summary>
        /// Matches only when FileDir and FileName, joined as plain text with no separator added,
        /// equal aFullPath under SameText.
        /// </summary>
        public DocumentReference FindByFullPath(String aFullPath)
        {
            for (int i = 0, iCount = Count; i < iCount; ++i)
            {
                if (DXP.StringUtils.SameText(aFullPath, this[i].FileDir + this[i].FileName))
                {
                    return this[i];
                }
            }

            return null;
        }
    }
}
