/*
 * Identifies a document by ID, name and kind, and decides when two identities refer to the same
 * document. The extension methods build identities from document objects and look a document up in
 * a project by ID or by scanning its documents. BOM documents are handled separately: they skip
 * the ID lookup, and any two BOM identities count as the same.
 */
using System.IO;
using System.Linq;
using Melnotro.Comments.Helpers;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Comments.Contracts.Model
{
    public struct DocumentIdentity
    {
        /// <summary>
        /// The default struct with all three values null; IsDefined is false for it.
        /// </summary>
        public static DocumentIdentity Undefined { get; } = new DocumentIdentity();
        public string DocumentID { get; }
        public string DocumentName { get; }
        public string DocumentKind { get; }

        public DocumentIdentity(DocumentBindingModel documentBinding)
        {
            DocumentID = documentBinding?.DocumentUniqueId;
            DocumentName = documentBinding?.DocumentName;
            DocumentKind = documentBinding?.DocumentType;
        }

        public DocumentIdentity(string documentId, string documentName, string documentKind)
        {
            DocumentID = documentId;
            DocumentName = documentName;
            DocumentKind = documentKind;
        }

        /// <summary>
        /// A kind alone does not make an identity defined; it needs an ID or a name.
        /// </summary>
        public bool IsDefined => !string.IsNullOrEmpty(DocumentID) || !string.IsNullOrEmpty(DocumentName);

        public bool HasDocumentId => !string.IsNullOrEmpty(DocumentID);

        /// <summary>
        /// The ID takes precedence over the name, so an identity with both prints only "ID: "
        /// followed by the ID.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(DocumentID))
            {
                return "ID: " + DocumentID;
            }
            if(!string.IsNullOrEmpty(DocumentName))
            {
                return DocumentName ?? "";
            }
            return "no info";
        }

        /// <summary>
        /// Kind is left out of equality and of the hash, so identities that differ only in kind are
        /// equal; string == here compares ordinally and case-sensitively.
        /// </summary>
        public bool Equals(DocumentIdentity other)
        {
            return DocumentID == other.DocumentID && DocumentName == other.DocumentName;
        }

        public override bool Equals(object obj)
        {
            if (obj is DocumentIdentity)
            {
                var iim = (DocumentIdentity) obj;
                return Equals(iim);
            }
            return false;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying the ID hash by 397 keeps ID and name from contributing
                // symmetrically; unchecked lets the product wrap instead of throwing.
                return ((DocumentID != null ? DocumentID.GetHashCode() : 0) * 397) ^ (DocumentName != null ? DocumentName.GetHashCode() : 0);
            }
        }
    }

    public static class DocumentIdentityRules
    {
        public static DocumentIdentity GetIdentity(this IDocumentInfo documentInfo)
        {
            return new DocumentIdentity(documentInfo.DocumentUniqueId, documentInfo.DocumentName, documentInfo.DocumentKind);
        }

        public static DocumentIdentity GetIdentity(this IDocument document)
        {
            var documentID = document.DM_DocumentID();
            // Only the file-name part of the path is kept, so names compare without their folder.
            var documentFileName = Path.GetFileName(document.DM_FileName());
            var documentKind = document.DM_DocumentKind();
            return new DocumentIdentity(documentID, documentFileName, documentKind);
        }

        public static DocumentIdentity GetIdentity(this IServerDocument document)
        {
            return ((IDocument)DxpHelper.GetSourceDocument(document)).GetIdentity();
        }

        /// <summary>The document in the open project of that managed project GUID; null without one.</summary>
        public static IDocument FindDocument(this string managedProjectGuid, DocumentIdentity documentRef)
        {
            return EdpHelper.GetProjectByManagedProjectGuid(managedProjectGuid)?.FindDocument(documentRef);
        }

        public static IDocument FindDocument(this IProject project, DocumentIdentity documentRef)
        {
            // A BOM skips the ID lookup and falls through to the scan, where IsTheSameAs matches
            // on kind alone, so the first document of kind BOM is returned.
            if(documentRef.HasDocumentId && documentRef.DocumentKind != "BOM")
            {
                return project.DM_GetDocumentByDocumentId(documentRef.DocumentID);
            }
            // Without an ID, the project's documents are scanned in order and the first match is
            // returned, or null when none matches.
            return EdpHelper.GetDocuments(project, null).FirstOrDefault(doc => doc.IsTheSameAs(documentRef));
        }

        public static bool IsTheSameAs(this DocumentIdentity document1, DocumentIdentity document2)
        {
            // A BOM kind on either side decides the result by itself: two BOMs match whatever
            // their IDs or names, and a BOM never matches a non-BOM.
            if ((document1.DocumentKind == "BOM") || (document2.DocumentKind == "BOM"))
            {
                return (document1.DocumentKind == "BOM" && document2.DocumentKind == "BOM");
            }
            // When both IDs are present only they decide, even if the names differ; an ID on just
            // one side falls back to comparing names.
            if (!string.IsNullOrEmpty(document1.DocumentID) && !string.IsNullOrEmpty(document2.DocumentID))
            {
                return document1.DocumentID.SameText(document2.DocumentID);
            }
            // Identities without names never match, so two Undefined identities are not the same
            // here, although Equals treats them as equal.
            if (string.IsNullOrEmpty(document1.DocumentName) || string.IsNullOrEmpty(document2.DocumentName))
            {
                return false;
            }
            return document1.DocumentName.SameText(document2.DocumentName);
        }

        public static bool IsTheSameAs(this DocumentIdentity reference, IDocumentInfo document)
        {
            return reference.IsTheSameAs(GetIdentity(document));
        }

        public static bool IsTheSameAs(this IDocument document, IDocumentInfo documentInfo)
        {
            return GetIdentity(document).IsTheSameAs(documentInfo);
        }

        public static bool IsTheSameAs(this IDocument document, DocumentIdentity reference)
        {
            return reference.IsTheSameAs(GetIdentity(document));
        }
    }
}
