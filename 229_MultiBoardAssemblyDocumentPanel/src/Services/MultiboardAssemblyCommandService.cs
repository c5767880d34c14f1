/*
 * Runs commands of the MultiBoardAssembly server module against the editor view of one server
 * document, and queries their state. Both public methods look up the module and the view by name
 * on every call and throw if either is missing. They then pass the command name and parameters to
 * the module's command launcher as StringBuilder buffers. GetCommandState gathers the launcher's
 * enabled, checked and visible flags and its caption into an immutable CommandState; the message
 * text is not returned.
 */
using System;
using System.Text;
using RT_ClientServerInterface;
using RT_MBA;

namespace MultiBoardAssembly.DocumentPanel.Services;

public class MultiboardAssemblyCommandService
{
    private const string CommandServerName = "MultiBoardAssembly";

    private IMBA_ServerModule GetServerModule()
    {
        // The 'as' cast gives null both when no module has this name and when the module is not an
        // IMBA_ServerModule. Both cases throw below.
        var serverModule = DXP.GlobalVars.Client.GetServerModuleByName(CommandServerName) as IMBA_ServerModule;
        if (serverModule == null)
            throw new Exception("Unable to retrieve MultiboardAssembly server module");

        return serverModule;
    }

    private const string EditorViewName = "MBAEditor";

    private IMBA_ServerDocument serverDocument;

    private IServerDocumentView GetServerView()
    {
        var serverDocumentView = serverDocument.GetViewByName(EditorViewName);
        if (serverDocumentView == null)
            throw new Exception("Unable to retrieve main MultiboardAssembly view");

        return serverDocumentView;
    }

    public MultiboardAssemblyCommandService(IMBA_ServerDocument serverDocument)
    {
        this.serverDocument = serverDocument;
    }

    public void RunCommand(string commandName, string commandParams)
    {
        var mbaServerModule = GetServerModule();
        var mbaViewServerModule = GetServerView();

        var paramsBuffer = new StringBuilder(commandParams);

        // The length passed is the buffer's length, which equals the character count of
        // commandParams.
        mbaServerModule.GetCommandLauncher().LaunchCommand(new StringBuilder(commandName), paramsBuffer, paramsBuffer.Length, mbaViewServerModule);
    }

    public CommandState GetCommandState(string commandName, string commandParams)
    {
        var mbaServerModule = GetServerModule();
        var mbaViewServerModule = GetServerView();

        var paramsBuffer = new StringBuilder(commandParams);

        // The flags start false, so any flag the launcher leaves unset reads as false.
        var cmdEnabled = false;
        var cmdChecked = false;
        var cmdVisible = false;
        var cmdCaption = new StringBuilder();
        var cmdMessage = new StringBuilder();

        mbaServerModule.GetCommandLauncher().GetCommandState(new StringBuilder(commandName), paramsBuffer, mbaViewServerModule, ref cmdEnabled, ref cmdChecked, ref cmdVisible, cmdCaption, cmdMessage);

        return new CommandState(cmdEnabled, cmdVisible, cmdChecked, cmdCaption.ToString());
    }

    public class CommandState
    {
        public bool Enabled { get; }

        public bool Visible { get; }

        public bool Checked { get; }

        public string Caption { get; }

        public CommandState(bool cmdEnabled, bool cmdVisible, bool cmdChecked, string cmdCaption)
        {
            Enabled = cmdEnabled;
            Visible = cmdVisible;
            Checked = cmdChecked;
            Caption = cmdCaption;
        }
    }
}
