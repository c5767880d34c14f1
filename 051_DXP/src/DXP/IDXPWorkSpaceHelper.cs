/*
 * Each method forwards one call to the workspace passed in and returns its answer unchanged, with
 * nothing cached or checked, so a null workspace throws at the call.
 */
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// Calls on a workspace given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IDXPWorkSpaceHelper
    {
        public static IDXPProject DM_FocusedProject(IDXPWorkSpace workspace) => workspace.DM_FocusedProject();

        public static IDXPDocument DM_FocusedDocument(IDXPWorkSpace workspace) => workspace.DM_FocusedDocument();

        /// <summary>
        /// The index goes to the workspace as given; any range rule is the workspace's own.
        /// </summary>
        public static IDXPProject DM_Projects(IDXPWorkSpace workspace, int argIndex) => workspace.DM_Projects(argIndex);

        public static IDXPProject DM_GetProjectFromPath(IDXPWorkSpace workspace, string argProjectPath) => workspace.DM_GetProjectFromPath(argProjectPath);

        /// <summary>
        /// The path is passed on as given, with no normalising here.
        /// </summary>
        public static IDXPDocument DM_GetDocumentFromPath(IDXPWorkSpace workspace, string argDocumentPath) => workspace.DM_GetDocumentFromPath(argDocumentPath);

        public static IDXPMessagesManager DM_MessagesManager(IDXPWorkSpace workspace) => workspace.DM_MessagesManager();
    }
}
