// Stands in for the native host program's workspace manager server as a command module
// ("WorkspaceManager", RT_ClientServerInterface.IServerModule): the commands the plug-ins send it.
//   OpenObject=ObjectKind=NewAnything|Kind=<kind>    a new document of the kind, made by the server that
//                                                    registers the kind (HostClient.ServerDocuments.cs)
//   OpenObject=[ObjectKind=FileName|]FileName=<file> the file opened as a document of its kind
//   SaveObject=ObjectKind=Document|FileFormat=<format>         the current view's document saved
//   SaveObject=ObjectKind=DocumentList|Document1=<file>...     the open documents named saved
//   SaveObject=ObjectKind=Project|FileFormat=<format>          the workspace's focused project saved
//   RunTaskDialog=Title=..|Instruction=..|Option0=..           printed and answered as the host's message
//       dialogs are (HostDialogManager): Cancel, or with --confirm the first option (ResultOptionIndex)
// A command that cannot do what it is asked fails with the reason (the command loop prints it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Host
{
    public sealed class HostWorkspaceManagerCommands : IServerModule
    {
        public const String Name = "WorkspaceManager";

        private readonly HostClient client;
        private readonly TextWriter output;
        private readonly DXP.CommandLauncher launcher = new DXP.CommandLauncher();

        public HostWorkspaceManagerCommands(HostClient client, TextWriter output)
        {
            this.client = client;
            this.output = output;
            launcher.RegisterCommand("OpenObject", OpenObject);
            launcher.RegisterCommand("SaveObject", SaveObject);
            launcher.RegisterCommand("RunTaskDialog", RunTaskDialog);
        }

        private static String Parameter(StringBuilder parameters, String name)
        {
            var value = String.Empty;
            return DXP.Utils.GetParamterValue(parameters.ToString(), name, ref value) ? value : String.Empty;
        }

        private void OpenObject(IServerDocumentView view, StringBuilder parameters)
        {
            if (String.Equals(Parameter(parameters, "ObjectKind"), "NewAnything", StringComparison.OrdinalIgnoreCase))
                client.OpenServerDocument(Parameter(parameters, "Kind"), null);
            else if (Parameter(parameters, "FileName") is { Length: > 0 } file)
                client.OpenFile(file);
            else
                throw new ArgumentException($"nothing to open in {parameters}");
        }

        private void SaveObject(IServerDocumentView view, StringBuilder parameters)
        {
            var kind = Parameter(parameters, "ObjectKind");
            var format = Parameter(parameters, "FileFormat");
            IEnumerable<IServerDocument> documents;
            if (String.Equals(kind, "Document", StringComparison.OrdinalIgnoreCase))
                documents = new[] { ((IClient)client).GetCurrentView()?.GetOwnerDocument() ?? throw new InvalidOperationException("no document is current") };
            else if (String.Equals(kind, "DocumentList", StringComparison.OrdinalIgnoreCase))
                documents = Enumerable.Range(1, Int32.MaxValue - 1).Select(i => Parameter(parameters, "Document" + i)).TakeWhile(f => f.Length > 0)
                    .Select(f => ((IClient)client).GetDocumentByPath(f) ?? throw new InvalidOperationException($"{f} is not open")).ToList();
            else if (String.Equals(kind, "Project", StringComparison.OrdinalIgnoreCase))
                documents = new[] { ((IWorkspace)client.Workspace).DM_FocusedProject()?.DM_ServerDocument() ?? throw new InvalidOperationException("no project is focused") };
            else
                throw new ArgumentException($"ObjectKind={kind} unknown");
            foreach (var document in documents)
            {
                if (!document.DoFileSave(format))
                    throw new IOException($"{document.GetFileName()} was not saved");
            }
        }

        private void RunTaskDialog(IServerDocumentView view, StringBuilder parameters)
        {
            var options = Enumerable.Range(0, 10).Select(i => Parameter(parameters, "Option" + i)).TakeWhile(o => o.Length > 0).ToList();
            // An option's first line is its caption (the lines after it explain it).
            var captions = options.Select(o => o.Split('\n')[0]).ToList();
            var accept = HostDialogManager.Accept && options.Count > 0;
            output.WriteLine($"Host: task dialog ({(accept ? captions[0] : "Cancel")}) [{Parameter(parameters, "Title")}] {Parameter(parameters, "Instruction")}" +
                             $" {Parameter(parameters, "InstructionDetails")} (options: {String.Join("; ", captions)})");
            // The host answers the first option as 100, the next 101 ..., Cancel as 2; the verify box stays as it was.
            parameters.Append("|ResultOptionIndex=" + (accept ? 100 : 2));
        }

        public String GetModuleName() => Name;

        public ICommandLauncher GetCommandLauncher() => launcher;

        public IClient GetClient() => client;

        /// <summary>Its documents are the client's own (HostClient.Documents.cs); it has no panels.</summary>
        public Int32 GetDocumentCount() => 0;

        public IServerDocument GetDocuments(Int32 argIndex) => null;

        public Int32 GetViewCount() => 0;

        public IServerView GetViews(Int32 argIndex) => null;

        public IProcessControl GetProcessControl() => throw new NotImplementedException();

        public void DestroyDocument(IServerDocument argDocument) => throw new NotImplementedException();
    }
}
