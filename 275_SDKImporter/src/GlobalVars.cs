namespace SDKImporter
{
    /// <summary>
    /// The host's objects as the importer's files name them (the SDK's one globals class): the
    /// client, the schematic and PCB servers and the workspace, and a document kind's file extension.
    /// </summary>
    static class GlobalVars
    {
        public static IClient Client => DXP.GlobalVars.Client;

        public static ISch_ServerInterface SCHServer => global::SCH.GlobalVars.SchServer;

        public static RT_PCB.IPCB_ServerInterface PCBServer => global::PCB.GlobalVars.PCBServer;

        public static RT_Workspace.IWorkspace Workspace => DXP.GlobalVars.DXPWorkSpace as RT_Workspace.IWorkspace;

        /// <summary>
        /// The kind's default extension without its dot ("SCH" gives "SchDoc").
        /// </summary>
        public static string DocumentKindExtension(string documentKind)
        {
            return Client.GetDefaultExtensionForDocumentKind(documentKind).TrimStart('.');
        }
    }
}
