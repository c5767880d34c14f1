using Melnotro.Sch.Base.Utils;
using RT_Workspace;

namespace Melnotro.Sch.Base.Settings
{
    /// <summary>
    /// The templates of one kind a document can take, as the workspace's template manager lists
    /// them: the local templates, and the server templates with the revision ids their files are
    /// set by. Each list is read when first asked for or refreshed; the server list can be held
    /// still (ServerTemplatesLock/UnLock) while it is read, since a refresh can replace it.
    /// </summary>
    public class TemplatesHolder
    {
        private readonly TTemplateKind kind;
        private readonly object serverTemplatesLock = new object();
        private List<ITemplateInfo> localTemplates = new List<ITemplateInfo>();
        private List<ITemplateInfo> serverTemplates = new List<ITemplateInfo>();

        public TemplatesHolder(TTemplateKind kind)
        {
            this.kind = kind;
        }

        public bool LoadedLocalTemplates { get; private set; }

        public bool LoadedServerTemplates { get; private set; }

        public int LocalTemplatesCount() => localTemplates.Count;

        public ITemplateInfo LocalTemplate(int index) => localTemplates[index];

        public int ServerTemplatesCount() => serverTemplates.Count;

        public ITemplateInfo ServerTemplate(int index) => serverTemplates[index];

        public int ServerTemplateFilesCount()
        {
            lock (serverTemplatesLock)
                return serverTemplates.Count;
        }

        /// <summary>
        /// A server template's file is set by its revision's HRID.
        /// </summary>
        public string ServerTemplateFile(int index)
        {
            lock (serverTemplatesLock)
                return serverTemplates[index].ItemRevisionHRID();
        }

        /// <summary>
        /// The document is the one asking; the local list is the template manager's for this
        /// holder's kind.
        /// </summary>
        public void RefreshLocalTemplates(RT_ClientServerInterface.IServerDocument document)
        {
            localTemplates = ReadTemplates(TTemplateSource.tsLocal);
            LoadedLocalTemplates = true;
        }

        public void RefreshServerTemplates()
        {
            var templates = ReadTemplates(TTemplateSource.tsServer);
            lock (serverTemplatesLock)
                serverTemplates = templates;
            LoadedServerTemplates = true;
        }

        /// <summary>
        /// The server list read again off the caller's thread (the server's answer can take a while).
        /// </summary>
        public System.Threading.Tasks.Task RefreshServerTemplatesAsync() => System.Threading.Tasks.Task.Run(RefreshServerTemplates);

        public void ServerTemplatesLock() => Monitor.Enter(serverTemplatesLock);

        public void ServerTemplatesUnLock() => Monitor.Exit(serverTemplatesLock);

        /// <summary>
        /// By display name, then revision, ignoring case.
        /// </summary>
        public void SortTemplateInfoList(List<ITemplateInfo> templates)
        {
            templates.Sort((a, b) =>
            {
                int byName = string.Compare(a.DisplayName(), b.DisplayName(), StringComparison.OrdinalIgnoreCase);
                return byName != 0 ? byName : string.Compare(a.ItemRevisionHRID(), b.ItemRevisionHRID(), StringComparison.OrdinalIgnoreCase);
            });
        }

        /// <summary>
        /// With no workspace or template manager the list is empty.
        /// </summary>
        private List<ITemplateInfo> ReadTemplates(TTemplateSource source)
        {
            var result = new List<ITemplateInfo>();
            var list = IoCProvider.ResolveOptional<IWorkspace>()?.DM_GetTemplateManager()?.GetTemplateList(source, kind, true);
            int count = list?.GetCount() ?? 0;
            for (int i = 0; i < count; i++)
            {
                if (list.GetItem(i) is ITemplateInfo templateInfo)
                    result.Add(templateInfo);
            }
            SortTemplateInfoList(result);
            return result;
        }
    }
}
