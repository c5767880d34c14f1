using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// Base of every plug-in's server module, the object a plug-in factory hands to the host. It
    /// keeps the module's name, the client, its command launcher, the documents and views it has
    /// made, and its options page creators. The commands and options pages are registered
    /// (InitializeCommands, RegisterOptionsPages) once, the first time the host asks for the
    /// command launcher, so a derived module's constructor has run by then.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public abstract class ServerModule : IServerModule, INotificationHandler
    {
        private readonly List<IServerDocument> documents = new List<IServerDocument>();
        private readonly List<IServerView> views = new List<IServerView>();
        private readonly Dictionary<string, DelegateCreateOptionsPage> optionsPageCreators = new Dictionary<string, DelegateCreateOptionsPage>(StringComparer.OrdinalIgnoreCase);
        private bool commandsInitialized;

        /// <summary>
        /// Whether the licence covers the named technology set (RtUtils asks the workspace
        /// manager's security); modules check it before offering a feature.
        /// </summary>
        protected static bool IsTechnologySetSupported(string technologySet) =>
            RtUtils.IsTechnologySetSupported(technologySet);

        protected ServerModule(IClient client, string moduleName)
        {
            Client = client;
            ModuleName = moduleName;
            CommandLauncher = new CommandLauncher();
            GlobalVars.Server = this;
        }

        /// <summary>
        /// For modules that keep the client themselves: the base holds the client the host exported
        /// to the process (GlobalVars.Client).
        /// </summary>
        protected ServerModule(string moduleName)
            : this(GlobalVars.Client, moduleName)
        {
        }

        public IClient Client { get; }
        public IClient GetClient() => Client;

        public string ModuleName { get; }

        public CommandLauncher CommandLauncher { get; }

        public IProcessControl ProcessControl { get; } = new DXP.ProcessControl();

        public int DocumentCount => documents.Count;

        /// <summary>
        /// Registers the module's commands with CommandLauncher; a module without commands (the
        /// feature checker) registers none.
        /// </summary>
        protected virtual void InitializeCommands()
        {
        }

        /// <summary>
        /// Makes the document of the given kind, or null when the module has no such kind.
        /// </summary>
        protected abstract IServerDocument NewDocumentInstance(string kind, string fileName);

        protected virtual void RegisterOptionsPages()
        {
        }

        protected void RegisterOptionsPageCreator(string argPageName, DelegateCreateOptionsPage argCreator)
        {
            optionsPageCreators[argPageName] = argCreator;
        }

        /// <summary>
        /// A WPF options page of this module: the host's client makes it by the module's and the
        /// page's names over the actions handed in (IOptionsPageFactory); null when it makes none.
        /// </summary>
        protected IOptionsPage CreateOptionsPage(string pageName, IOptionPageActions actions)
        {
            return (Client as IOptionsPageFactory)?.CreateOptionsPage(ModuleName, pageName, actions);
        }

        /// <summary>
        /// Makes a document through NewDocumentInstance and keeps it; null when the kind is not the
        /// module's.
        /// </summary>
        protected virtual IServerDocument CreateDocumentImpl(string argKind, string argFileName)
        {
            IServerDocument document = NewDocumentInstance(argKind, argFileName);
            if (document != null)
                documents.Add(document);
            return document;
        }

        /// <summary>
        /// Makes a document of the kind for the file, as CreateDocumentImpl does, and asks the client
        /// to show it when argShow is set; a hidden document stays open until it is shown or closed.
        /// </summary>
        protected IServerDocument CreateDocumentShowOrHide(string argKind, string argFileName, bool argShow)
        {
            return CreateDocumentShowOrHideImpl(argKind, argFileName, argShow);
        }

        protected virtual IServerDocument CreateDocumentShowOrHideImpl(string argKind, string argFileName, bool argShow)
        {
            IServerDocument document = CreateDocumentImpl(argKind, argFileName);
            if (document != null && argShow)
                GlobalVars.Client?.ShowDocument(document);
            return document;
        }

        public void DestroyDocument(IServerDocument argDocument)
        {
            DestroyDocumentImpl(argDocument);
        }

        public virtual void DestroyDocumentImpl(IServerDocument argDocument)
        {
            documents.Remove(argDocument);
        }

        protected virtual IServerDocumentView CreateServerDocViewImpl(string argName, IServerDocument argDocument)
        {
            return null;
        }

        /// <summary>
        /// Makes a panel view through CreateServerViewImpl and keeps it.
        /// </summary>
        public virtual IServerView CreateServerView(string argName)
        {
            IServerView view = CreateServerViewImpl(argName);
            if (view != null)
                views.Add(view);
            return view;
        }

        /// <summary>Keeps a panel view a module made itself.</summary>
        public void AddServerView(IServerView view)
        {
            if (view != null && !views.Contains(view))
                views.Add(view);
        }

        protected void RemoveServerView(IServerView view)
        {
            views.Remove(view);
        }

        /// <summary>The host hands the module's handler what it hands the module.</summary>
        void INotificationHandler.HandleNotification(INotification argNotification) => ReceiveNotification(argNotification);

        protected virtual IServerView CreateServerViewImpl(string argName)
        {
            return null;
        }

        protected virtual bool SupportsServiceImpl(string argServiceName)
        {
            return false;
        }

        public virtual void ReceiveNotification(INotification argNotification)
        {
            ReceiveNotificationImpl(argNotification);
        }

        protected virtual void ReceiveNotificationImpl(INotification argNotification)
        {
        }

        #region IServerModule

        public string GetModuleName()
        {
            return ModuleName;
        }

        public int GetDocumentCount()
        {
            return documents.Count;
        }

        /// <summary>The document at the index; null past the documents (a module asks for its first, which may be none).</summary>
        public IServerDocument GetDocuments(int argIndex)
        {
            return argIndex >= 0 && argIndex < documents.Count ? documents[argIndex] : null;
        }

        public int GetViewCount()
        {
            return views.Count;
        }

        public IServerView GetViews(int argIndex)
        {
            return views[argIndex];
        }

        public IProcessControl GetProcessControl() => ProcessControl;

        public ICommandLauncher GetCommandLauncher()
        {
            if (!commandsInitialized)
            {
                commandsInitialized = true;
                InitializeCommands();
                RegisterOptionsPages();
            }
            return CommandLauncher;
        }

        #endregion
    }
}
