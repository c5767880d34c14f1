/*
 * Static helpers used when an ECO is created or classified. GetDesignatorDocument can redirect a
 * designator change from a flattened document to the project's annotation document, creating and
 * loading that file if needed. IsFromPCBToNotPCBDocumentAction works out, from the action and
 * which side holds the object, which document is modified, and tests whether it is a non-PCB
 * document being updated from a PCB one.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using RT_Workspace;
using System;

namespace Melnotro.WorkspaceManager.Differences
{
    class DifferenceManagerUtils
    {
        /// <summary>
        /// doc1 is the document to be changed and doc2 is the other side. Both must be non-null,
        /// since both are dereferenced before any check.
        /// </summary>
        public static IDocument GetDesignatorDocument(IDocument doc1, IDocument doc2)
        {
            IDocument result = doc1;

            // All three conditions are needed: doc1 is a flattened document, the project pushes
            // ECOs to an annotation file, and doc1's revision id equals the project's flattened
            // document's revision id.
            bool Doc1IsFlattened(IProject aProject)
            {
                if (aProject == null) return false;
                return doc1.DM_ObjectKind() == TWorkspaceObjectId.eIdDocumentFlattened && DMObjectHelper.DoPushECOToAnnotationFile(aProject) &&
                       StringUtils.SameText(aProject.DM_DocumentFlattened().DM_ObjectRevisionId(), doc1.DM_ObjectRevisionId());
            }

            var p = doc1.DM_Project();
            var toObjectKind = doc2.DM_ObjectKind();
            if ((toObjectKind == TWorkspaceObjectId.eIdDocumentIntegratedLib || toObjectKind == TWorkspaceObjectId.eIdDocumentFlattened) && Doc1IsFlattened(p))
            {
                DMObjectHelper.EnsureAnnotationFileExists(p);
                var annotationFile = DMObjectHelper.GetAnnotationDocument(p);
                if (annotationFile != null)
                {
                    // The annotation file is loaded before it is returned, so the change manager
                    // receives a populated document. If none can be obtained, doc1 is kept.
                    annotationFile.DM_LoadDocument();
                    result = annotationFile;
                }
            }

            return result;
        }

        public static bool IsFromPCBToNotPCBDocumentAction(DifferenceManagerTypes.SynchronizeAction aAction, IDMObject aObjectInDocument1, IDocument aDocument1, IDocument aDocument2)
        {
            bool IsPCBKind(String docKind) { return StringUtils.SameText(docKind, "PCB") || StringUtils.SameText(docKind, "PCBLIB"); };

            bool from1To2;
            switch (aAction)
            {
                case DifferenceManagerTypes.SynchronizeAction.eAddObjectToDocument:
                    from1To2 = aObjectInDocument1 == null;
                    break;
                case DifferenceManagerTypes.SynchronizeAction.eRemoveObjectFromDocument:
                    from1To2 = aObjectInDocument1 != null;
                    break;
                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument1:
                    from1To2 = true;
                    break;
                case DifferenceManagerTypes.SynchronizeAction.eChangeObjectInDocument2:
                    from1To2 = false;
                    break;
                case DifferenceManagerTypes.SynchronizeAction.eAddMemberToObject:
                    from1To2 = aObjectInDocument1 == null;
                    break;
                case DifferenceManagerTypes.SynchronizeAction.eRemoveMemberFromObject:
                    from1To2 = aObjectInDocument1 != null;
                    break;
                // eNoAction, eActionNotSupported and any other value are never counted as
                // PCB-to-non-PCB.
                default:
                    return false;
            }

            var fromDoc = from1To2 ? aDocument1 : aDocument2;
            var toDoc = from1To2 ? aDocument2 : aDocument1;
            return fromDoc != null && toDoc != null && !IsPCBKind(fromDoc.DM_DocumentKind()) && IsPCBKind(toDoc.DM_DocumentKind());
        }
    }
}
