/*
 * Reads and writes a document ID on a Draftsman document by launching GetDocumentId and
 * SetDocumentId on the PcbDrawing server module against the document's first view. Both go through
 * TryRunDraftsmanCommand, which exchanges parameters through one string buffer that the command
 * may overwrite.
 */
using System.Text;

using RT_ClientServerInterface;

using DXP;

namespace EDP
{
    public static class RtDraftsmanUtils
    {
        public static bool TryGetDraftsmanDocumentId(string aFullPath, out string id)
        {
            id = string.Empty;
            string paramsString = string.Empty;
            // A 1024-character buffer leaves room for the command to write its reply. True means
            // the command was launched, not that an Id parameter came back.
            if (!TryRunDraftsmanCommand(aFullPath, "GetDocumentId", ref paramsString, 1024))
                return false;
            DXP.ParameterList commandParams = new DXP.ParameterList(paramsString);
            commandParams.GetParameterAsString("Id", ref id);
            return true;
        }

        private static bool TryRunDraftsmanCommand(string aDocumentPath, string aCommand, ref string aParamsString, int outParamSize)
        {
            IServerModule pcbDrawingModule = DXP.GlobalVars.Client.GetServerModuleByName("PcbDrawing");
            if (pcbDrawingModule == null)
                return false;

            IServerDocument serverDoc = DXP.GlobalVars.Client.GetDocumentByPath(aDocumentPath);
            if (serverDoc == null)
                return false;

            // Padding with spaces gives the module outParamSize characters of writable space.
            // SetDocumentId passes 0, so its parameters go unpadded.
            if (outParamSize > aParamsString.Length)
                aParamsString = aParamsString.PadRight(outParamSize);

            var paramsString = new StringBuilder(aParamsString);
            IServerDocumentView activeView = serverDoc.GetView(0);

            pcbDrawingModule.GetCommandLauncher().LaunchCommand(new StringBuilder(aCommand),
                                                                paramsString,
                                                                aParamsString.Length,
                                                                activeView);
            aParamsString = paramsString.ToString();

            return true;
        }

        public static void SetDraftsmanDocumentId(string aFullPath, string aValue)
        {
            DXP.ParameterList commandParams = new DXP.ParameterList();
            commandParams.AddOrReplaceParameter("Id", aValue);
            string paramsString = commandParams.ToString();
            TryRunDraftsmanCommand(aFullPath, "SetDocumentId", ref paramsString, 0);
        }
    }
}
