using System.Collections.Generic;
using System.Linq;
using DXP;
using RT_Workspace;

namespace Melnotro.Designer.SystemDesign.External.Edp
{
    /// <summary>
    /// The system designer's helpers over the host's design objects: a document's sheet symbols, a
    /// project's documents by kind, its boards and its own kind, pins, and source ids.
    /// </summary>
    internal static class EdpObjectHelper
    {
        /// <summary>
        /// The marker ending the unique id of a part that is not identified yet.
        /// </summary>
        private const string UnidentifiedPartMarker = "\\$$$";

        private const string BoardDocumentKind = "PCB";

        internal static IEnumerable<ISheetSymbol> SheetSymbols(IDocument document)
        {
            for (int index = 0; index < document.DM_SheetSymbolCount(); index++)
            {
                yield return document.DM_SheetSymbols(index);
            }
        }

        /// <summary>
        /// The project's logical documents of the kind (compared as the host does, ignoring case).
        /// </summary>
        internal static IEnumerable<IDocument> LogicalDocuments(this IProject project, string documentKind)
        {
            for (int index = 0; index < project.DM_LogicalDocumentCount(); index++)
            {
                IDocument document = project.DM_LogicalDocuments(index);
                if (StringUtils.SameText(document.DM_DocumentKind(), documentKind))
                {
                    yield return document;
                }
            }
        }

        internal static IEnumerable<IDocument> GetBoards(IProject project) => project.LogicalDocuments(BoardDocumentKind);

        /// <summary>
        /// The kind of the project's own file (a system design, a PCB project ...) as the workspace
        /// knows it; null when it does not.
        /// </summary>
        internal static string GetDocumentKind(IProject project) => EdpHelper.Workspace?.DM_GetDocumentFromPath(project.DM_ProjectFullPath())?.DM_DocumentKind();

        internal static bool IsPin(IDMObject dmObject) => dmObject?.DM_ObjectKind() == TWorkspaceObjectId.eIdPin;

        /// <summary>
        /// Takes the marker of a not yet identified part off the end of the id.
        /// </summary>
        internal static void RemoveUnidentifiedPartMarker(ref string sourceId)
        {
            if (sourceId != null && sourceId.EndsWith(UnidentifiedPartMarker))
            {
                sourceId = sourceId.Substring(0, sourceId.Length - UnidentifiedPartMarker.Length);
            }
        }
    }
}
