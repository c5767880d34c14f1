using System.IO;

using DXP;
using CS = RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.Core
{
    public static partial class CrossProbeHelper
    {
        /// <summary>
        /// Opens (or finds) the object's document and shows it; an object inside it is then
        /// cross-probed by the document's server, which gets the object's cross-probe string.
        /// </summary>
        private static void DoCrossProbeForObject(RT_Workspace.IDMObject dmObject)
        {
            RT_Workspace.IDocument document = dmObject as RT_Workspace.IDocument ?? dmObject.DM_OwnerDocument();
            if (document == null) return;

            string documentPath = document.DM_FullPath();
            CS.IServerDocument serverDoc = GlobalVars.Client.GetDocumentByPath(documentPath)
                                           ?? GlobalVars.Client.OpenDocument(document.DM_DocumentKind(), documentPath);
            if (serverDoc == null) return;

            GlobalVars.Client.ShowDocument(serverDoc);
            if (dmObject is RT_Workspace.IDocument) return;

            Utils.MessageRouterSendCommandToModule(serverDoc.GetKind() + ":CrossProbeNotify",
                                                   dmObject.DM_FullCrossProbeString() + "|Kind=NETLISTOBJECT|TargetFilename=" + Path.GetFileName(documentPath),
                                                   GlobalVars.Client.GetCurrentView());
        }
    }
}
