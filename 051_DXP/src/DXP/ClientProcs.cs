using System.Text;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// The client's procedures the tools call: a command sent to its module through the client's
    /// process launcher, and a report file opened in the client's editor.
    /// </summary>
    public static class ClientProcs
    {
        public static void MessageRouter_SendCommandToModule(string argProcess, string argParameters, int argSize, IServerDocumentView argView)
        {
            (GlobalVars.Client as IProcessLauncher)?.SendMessage(new StringBuilder(argProcess), new StringBuilder(argParameters ?? string.Empty), argSize, argView);
        }

        /// <summary>
        /// Opens the report file as a document of the client (the kind of report is not needed to
        /// open it).
        /// </summary>
        public static void RunReportEditorWithFile(string argFileName, string argReportKind)
        {
            string parameters = "FileName=" + argFileName;
            MessageRouter_SendCommandToModule("Client:OpenDocument", parameters, parameters.Length, null);
        }
    }
}
