/*
 * Wraps the DocumentReferencesList held in fObject for use through IWSM_DocumentReferencesList. It
 * converts an incoming IDocument to SourceDocument and returns lookup results boxed as object. It
 * is a plain wrapper over the list it was given rather than a BaseAdapter.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using RT_CommonInterfaces;
    using RT_Workspace;
    using System;
    using System.Collections.Generic;
    using WS_Interfaces;

    internal class DocumentReferencesListWrapper : WS_Interfaces.IWSM_DocumentReferencesList
    {
        private DocumentReferencesList fObject;

        public DocumentReferencesListWrapper(DocumentReferencesList aObject)
        {
            fObject = aObject;
        }

        public System.Object AddDocumentReference(RT_Workspace.IDocument argDocument)
        {
            // A null document adds nothing and yields a boxed 0 instead of a reference.
            if (argDocument == null)
            {
                return 0;
            }
            return fObject.AddDocumentReference(Adapters.ToClass<SourceDocument>(argDocument));
        }

        public void Clear()
        {
            fObject.Clear();
        }

        public System.Object FindByFileName(System.String argFileName)
        {
            return (object)fObject.FindByFileName(argFileName);
        }

        public System.Object FindByFullPath(System.String argFullPath)
        {
            return (object)fObject.FindByFullPath(argFullPath);
        }

        /// <summary>
        /// The index is read before removal, so the returned value is the position the reference
        /// held; a non-null argument that is not a DocumentReference throws InvalidCastException at
        /// the cast.
        /// </summary>
        public System.Int32 Remove(System.Object argValue)
        {
            DocumentReference obj = (DocumentReference)argValue;
            System.Int32 res = fObject.IndexOf(obj);
            fObject.Remove(obj);
            return res;
        }
    }
}
