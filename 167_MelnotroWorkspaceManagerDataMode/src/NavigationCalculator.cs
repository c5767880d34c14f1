/*
 * Resolves the document that has focus in the EDP workspace to the client's server-side document,
 * and hands it back only when that document supports highlighting. No step throws on a missing
 * piece: no workspace, no focused document, or a document of another kind each give null.
 */
using DXP;
using EDP;
using RT_ClientServerInterface;
using RT_NavigationXProbe;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel {
    internal static class NavigationCalculator {
        public static IHighlightedDocument CurrentHLDocumentFromClient()
        {
            IServerDocument lDoc = CurrentServerDocumentFromClient();
            // Also covers the case where the client has no document at the focused document's
            // path.
            if (null == lDoc)
            {
                return null;
            }
            if (!(lDoc is IHighlightedDocument))
            {
                return null;
            }
            else
            {
                return (IHighlightedDocument)lDoc;
            }
        }

        private static IServerDocument CurrentServerDocumentFromClient()
        {
            if (null == EDP.GlobalVars.EDPWorkspace?.DM_FocusedDocument())
            {
                return null;
            }
            string lFullPath = EDP.GlobalVars.EDPWorkspace?.DM_FocusedDocument().DM_FullPath();
            return DXP.GlobalVars.Client.GetDocumentByPath(lFullPath);
        }
    }
}
