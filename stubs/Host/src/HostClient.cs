// Stands in for the native host program's client (RT_ClientServerInterface.IClient): the object
// every plug-in gets in InvokePluginFactory, with its workspace (HostWorkspace). It has real behaviour only for what the plug-ins of
// this tree call when they start and run their commands; HostClient.NotImplemented.cs holds the
// rest of the interface, which answers NotImplementedException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Host
{
    public partial class HostClient : IClient
    {
        private readonly HostClientApi clientApi;
        private readonly HostInternalOptions internalOptions;
        private readonly HostCommandLauncher commandLauncher;
        private readonly HostOptionsManager optionsManager = new HostOptionsManager();
        private readonly TextWriter output;
        private readonly List<INotificationHandler> notificationHandlers = new List<INotificationHandler>();
        private readonly List<(INotificationHandler handler, String filter)> filteredHandlers = new List<(INotificationHandler, String)>();
        private readonly HostProductInfo productInfo = new HostProductInfo();
        private readonly HostPortal portal;
        private readonly Dictionary<String, IServerModule> modules = new Dictionary<String, IServerModule>(StringComparer.OrdinalIgnoreCase);

        public HostClient(TextWriter output, String libraryFolder, IDictionary<String, String> options)
        {
            clientApi = new HostClientApi(libraryFolder, output, optionsManager);
            internalOptions = new HostInternalOptions(options);
            commandLauncher = new HostCommandLauncher(this, output);
            this.output = output;
            portal = new HostPortal(output);
            modules[HostWorkspaceManagerCommands.Name] = new HostWorkspaceManagerCommands(this, output);
            Workspace = HostWorkspace.Create(output, null, OpenedDocument, () => Document);
        }

        /// <summary>The workspace, with the project in focus when one was given (--project).</summary>
        public IWorkspace Workspace { get; set; }

        /// <summary>
        /// Registers a module the host loaded under its own name; false when the object is no server
        /// module.
        /// </summary>
        public Boolean RegisterModule(Object module, out String name)
        {
            name = null;
            if (module is not IServerModule serverModule)
                return false;
            name = serverModule.GetModuleName();
            modules[name] = serverModule;
            return true;
        }

        private HostDocument document;

        /// <summary>The document open in the host (--document), whose view a command runs in; null: none.</summary>
        public HostDocument Document
        {
            get => document;
            set => document = WithBoards(value);
        }

        /// <summary>
        /// Runs Module:Command with its parameters as the host's command loop does (in the current
        /// view), and reports the outcome; false when the command could not be run.
        /// </summary>
        public Boolean RunCommand(String process, String parameters)
        {
            return commandLauncher.Run(process, ref parameters, CurrentView);
        }

        IServerModule IClient.GetServerModuleByName(String argServerName)
        {
            return modules.TryGetValue(argServerName, out var module) ? module : PcbServerForDocument(argServerName);
        }

        int IClient.GetCount() => modules.Count;

        IServerModule IClient.GetServerModule(int argIndex) => modules.Values.ElementAt(argIndex);

        IServerModule IClient.Internal_GetServerModuleByName(String argServerName)
        {
            return ((IClient)this).GetServerModuleByName(argServerName);
        }

        IDXPWorkSpace IClient.GetDXPWorkspace() => (IDXPWorkSpace)Workspace;

        /// <summary>The current view (HostClient.ServerDocuments.cs); null when no document is open.</summary>
        IServerDocumentView IClient.GetCurrentView() => CurrentView;

        private HostLocalSnippetManager localSnippetManager;
        /// <summary>The snippets in the library folder's Snippets folder (HostLocalSnippetManager).</summary>
        ILocalSnippetManager IClient.GetLocalSnippetManager() =>
            localSnippetManager ??= new HostLocalSnippetManager(clientApi.SpecialFolder_MelnotroLibrary(), output);

        /// <summary>No macro is recorded here.</summary>
        IMacroManager IClient.GetMacroManager() => null;

        /// <summary>The registry of installed extensions: the stand-in installs none (the plug-in it
        /// runs is the one it was handed), so the registry lists no item.</summary>
        IPluginsRegistry IClient.GetPluginsRegistry() => HostObject.Of<IPluginsRegistry>(new Dictionary<String, Func<Object[], Object>>
        {
            ["Lock"] = a => null,
            ["Unlock"] = a => null,
            ["GetCount"] = a => 0,
        });

        /// <summary>
        /// A server that is not loaded yet is started: the workspace manager's (the client's workspace, its
        /// commands HostWorkspaceManagerCommands), and
        /// the host stand-in holds two more, the schematic
        /// editor's ("SCH", HostSchServer), which holds the documents opened new through the client,
        /// and the PCB editor's ("PCB", HostPcbServer); any other server only when it is installed (--server).
        /// </summary>
        Boolean IClient.StartServer(String argServerName)
        {
            if (modules.ContainsKey(argServerName))
                return true;
            // The workspace manager's server: the workspace is the client's own here.
            if (String.Equals(argServerName, "WorkspaceManager", StringComparison.OrdinalIgnoreCase))
                return true;
            if (String.Equals(argServerName, "PCB", StringComparison.OrdinalIgnoreCase))
                return StartPcbServer();
            if (!String.Equals(argServerName, "SCH", StringComparison.OrdinalIgnoreCase))
                return StartInstalledServer(argServerName);
            modules["SCH"] = SchServer.Module;
            return true;
        }

        IClientAPI_Interface IClient.GetClientAPI() => clientApi;

        IInternalOptions IClient.GetInternalOptions() => internalOptions;

        /// <summary>The host stand-in holds no licence, so no technology set (state 0).</summary>
        string IClient.GetTechnologySets(ref uint argState)
        {
            argState = 0;
            return String.Empty;
        }

        ICommandLauncher IClient.GetCommandLauncher() => commandLauncher;

        IOptionsManager IClient.GetOptionsManager() => optionsManager;

        /// <summary>
        /// The host stand-in has no handlers of its own: a broadcast is printed, then handed to the
        /// handlers the plug-ins registered.
        /// </summary>
        void IClient.BroadcastNotification(INotification argNotification)
        {
            var type = argNotification is ITypedNotification typed ? typed.GetNotificationType() + " " : String.Empty;
            output.WriteLine($"Host: notification {type}{argNotification.GetCode()}");
            foreach (var handler in notificationHandlers.ToArray())
                handler.HandleNotification(argNotification);
            foreach (var (handler, filter) in filteredHandlers.ToArray())
                if (Matches(filter, argNotification))
                    handler.HandleNotification(argNotification);
        }

        void IClient.RegisterNotificationHandler(INotificationHandler argHandler) => notificationHandlers.Add(argHandler);

        /// <summary>
        /// The handler gets the broadcasts that meet every condition of its filter (`Name=Value`, joined by ';',
        /// as DXP's NotificationFilter writes it): `Code=<code>`, `Notification=<IID of an interface the notification is>`.
        /// </summary>
        void IClient.RegisterFilteredNotificationHandler(INotificationHandler argHandler, String argFilter) => filteredHandlers.Add((argHandler, argFilter));

        void IClient.UnregisterNotificationHandler(INotificationHandler argHandler)
        {
            notificationHandlers.Remove(argHandler);
            filteredHandlers.RemoveAll(entry => ReferenceEquals(entry.handler, argHandler));
        }

        private static Boolean Matches(String filter, INotification notification)
        {
            foreach (var condition in filter.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var equals = condition.IndexOf('=');
                var name = equals < 0 ? condition : condition.Substring(0, equals);
                var value = equals < 0 ? String.Empty : condition.Substring(equals + 1);
                var met = name == "Code" ? Int32.TryParse(value, out var code) && notification.GetCode() == code
                    : name == "Notification" && Guid.TryParse(value, out var iid) && notification.GetType().GetInterfaces().Any(i => i.GUID == iid);
                if (!met)
                    return false;
            }
            return true;
        }

        /// <summary>The host stand-in's product has no product information (no sections or values).</summary>
        IProductInfo IClient.ProductInfo() => productInfo;

        /// <summary>The host stand-in's product name (the stand-in is no edition of the product).</summary>
        string IClient.GetProductName() => "Host";

        IDXPPortal IClient.GetDXPPortal() => portal;
    }
}
