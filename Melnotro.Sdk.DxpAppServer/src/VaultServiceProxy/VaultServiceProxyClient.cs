/*
 * Sends folder and item edits to the vault's SOAP service at the URL given at construction. Each
 * public method names only its operation and its own arguments; Invoke puts sessionId and
 * apiVersion in front of them and calls SoapInvoker.
 */
namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// The vault service's edit operations (SOAP), each in the API version and session it is given:
    /// folders added, updated, moved and deleted, items moved.
    /// </summary>
    public class VaultServiceProxyClient
    {
        private readonly string serviceUrl;

        public VaultServiceProxyClient(string serviceUrl)
        {
            this.serviceUrl = serviceUrl;
        }

        public ALU_EditResults AddALU_Folders(string apiVersion, _ALU_FolderList folders, string sessionId) =>
            Invoke("AddALU_Folders", apiVersion, sessionId, ("folders", folders));

        public ALU_EditResults UpdateALU_Folders(string apiVersion, _ALU_FolderList folders, string sessionId) =>
            Invoke("UpdateALU_Folders", apiVersion, sessionId, ("folders", folders));

        public ALU_EditResults MoveALU_Folders(string apiVersion, VaultRequestOptions options, _ALU_MoveFolderList moveFolders, string sessionId) =>
            Invoke("MoveALU_Folders", apiVersion, sessionId, ("options", options), ("moveFolders", moveFolders));

        public ALU_EditResults DeleteALU_Folders(string apiVersion, _StringList guids, VaultRequestOptions options, string sessionId) =>
            Invoke("DeleteALU_Folders", apiVersion, sessionId, ("guids", guids), ("options", options));

        public ALU_EditResults MoveALU_Items(string apiVersion, VaultRequestOptions options, _ALU_MoveItemList moveItems, string sessionId) =>
            Invoke("MoveALU_Items", apiVersion, sessionId, ("options", options), ("moveItems", moveItems));

        private ALU_EditResults Invoke(string operation, string apiVersion, string sessionId, params (string Name, object Value)[] arguments)
        {
            // The array is two slots longer than the operation's arguments, which follow from
            // index 2 in their given order; MoveALU_Folders, for example, sends sessionId,
            // apiVersion, options and moveFolders.
            var all = new (string Name, object Value)[arguments.Length + 2];
            all[0] = ("sessionId", sessionId);
            all[1] = ("apiVersion", apiVersion);
            arguments.CopyTo(all, 2);
            // A null reply becomes an empty ALU_EditResults (Success false, no per-record
            // results), so callers never get null and must check Success.
            return SoapInvoker.Invoke<ALU_EditResults>(serviceUrl, operation, all) ?? new ALU_EditResults();
        }
    }
}
