using Melnotro.Dxp.Interfaces;
using RT_AnalyticsMonitorInterface;
using RT_ClientServerInterface;
using RT_UIThemes;
using Rt_Portal;

namespace DXP
{
    /// <summary>
    /// The host objects a plug-in reaches. Client is set by whoever starts the plug-in (a factory
    /// given the client, or the host); while it is unset it is asked from the host's exports
    /// (DxpImports). Internal options, client API and product info come from the client once there
    /// is one, else from the host's exports.
    /// </summary>
    public static class GlobalVars
    {
        private static IClient client;

        public static IClient Client
        {
            get { return client ?? (client = DxpImports.ClientApiGetClientInterface()); }
            set { client = value; }
        }

        /// <summary>
        /// The plug-in's server module (the last module made in this process).
        /// </summary>
        public static IServerModule Server { get; internal set; }

        public static IInternalOptions InternalOptions
        {
            get { return client != null ? client.GetInternalOptions() : DxpImports.ClientApiGetInternalOptions(); }
        }

        public static IClientAPI_Interface ClientAPI
        {
            get { return client != null ? client.GetClientAPI() : DxpImports.ClientApiGetClientApi(); }
        }

        /// <summary>
        /// ClientAPI under the spelling part of the tree uses.
        /// </summary>
        public static IClientAPI_Interface ClientApi => ClientAPI;

        /// <summary>
        /// The client API's agile (thread-free) side: the client's API object when that is also
        /// the agile one (a client set by whoever starts the plug-in), else the host's export.
        /// </summary>
        public static IClientAPI_AgileInterface ClientAPIAgile => client?.GetClientAPI() as IClientAPI_AgileInterface ?? DxpImports.ClientApiGetClientApiAgile();

        public static IProductInfo ProductInfo
        {
            get { return client != null ? client.ProductInfo() : DxpImports.ClientApiGetProductInfo(); }
        }

        public static IUIThemeManager UIThemeManager => DxpImports.ClientApiGetUiThemeManager();

        public static IAnalyticsMonitor AnalyticsMonitor => ClientAPI?.GetAnalyticsMonitor();

        public static IGUIManager GUIManager => Client?.GetGUIManager();

        /// <summary>
        /// The host's icon files of projects and document kinds: its client API object serves them.
        /// </summary>
        public static Melnotro.Dxp.Interfaces.IImageService ImageService => ClientAPI as Melnotro.Dxp.Interfaces.IImageService;

        /// <summary>The design data server, when the host has loaded it.</summary>
        public static Rt_EDesignData.IEDesignDataInterface EDesignData => Client?.GetServerModuleByName("EDesignData") as Rt_EDesignData.IEDesignDataInterface;

        public static IUIDialogManager UIDialogManager => ClientAPI?.GetUIDialogManager();

        public static IDXPWorkSpace DXPWorkSpace => Client?.GetDXPWorkspace();

        public static IDXPWorkspacePreferences DXPWorkspacePreferences => DXPWorkSpace?.DM_Preferences();

        /// <summary>
        /// The portal connection: the client's server module of the portal server (the
        /// "CyleLioortal" server of PortalPreferencesUtils), which implements IPortal. Null when that
        /// server is not there.
        /// </summary>
        public static IPortal Portal => Client?.GetServerModuleByName(Melnotro.Dxp.Classes.PortalPreferencesUtils.Portal) as IPortal;

        /// <summary>
        /// The project dialogs: the factory of Melnotro.ProjectDialogs.Plugin.dll in the host's
        /// system folder (part 128), made on each request.
        /// </summary>
        public static RT_ProjectDialogs.IProjectDialogsFactory ProjectDialogsFactory =>
            (RT_ProjectDialogs.IProjectDialogsFactory)System.Activator.CreateInstance(System.Reflection.Assembly
                .LoadFrom(System.IO.Path.Combine(ClientAPI.SpecialFolder_MelnotroSystem(), "Melnotro.ProjectDialogs.Plugin.dll"))
                .GetType("Melnotro.ProjectDialogs.Plugin.Factory"));
    }
}
