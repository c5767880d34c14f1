using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Composition;
using System.ComponentModel.Composition;
using System.Windows.Forms;


namespace Melnotro.Designer.Mechatronic.Platform
{
    /// <summary>
    /// The exported UI service for use in the Host App when the Platform MEF is available.
    /// </summary>
    [Export(typeof(IAdUiService))]
    class AdUiService : IAdUiService
    {
        #pragma warning disable 0649

        [Import]
        IPlatformHostingService hostingService;

        [Import]
        IUiFactory uiFactory;

        [Import]
        private IComponentCompositionService componentCompositionService;

        /// <summary>
        /// The factory to create application-specific services on demand.
        /// </summary>
        [Import]
        private IApplicationSpecificServiceFactory applicationSpecificServiceFactory;

        #pragma warning restore 0649

        #region Private Members

        /// <summary>
        /// Channel (data panel) in the host space.
        /// This is the view that gets rendered by the host to present the data panel to the end-user.
        /// </summary>
        private UiPanelView panelView;

        /// <summary>
        /// The view within the Channel (data panel).
        /// </summary>
        private DXP.ServerPanelForm panelForm;

        /// <summary>
        /// True if can use wpf UI
        /// </summary>
        private bool useWpfUI = false;

        /// <summary>
        /// The collection of views to create W2D UI elements.
        /// </summary>
        private IUiViewsFactory wpfViewsFactory;

        #endregion Private Members

        #region IMechatronicUiService implementation
        
        /// <summary>
        /// Order matters. The composition service must be set before any UI is created, and the WPF
        /// decision must be made before InitializePanel, because the control type is chosen there.
        /// </summary>
        public void Initialize(object parentControl)
        {
            // Initialize the composition service so the instances of the exported services could be accessed
            UiFactory.ComponentCompositionServiceInstance = componentCompositionService;

            // Enabling visual styles here applies them only to controls created after this call.
            Application.EnableVisualStyles();

            // Check if the current AD version supports WPF UI service
           
            if (DXP.IClientHelper.ProductInfo(DXP.GlobalVars.Client).SupportsUIFeature("WpfUi", false))
            {                
                // If the host supports WPF but the views cannot be resolved, this falls back to
                // the WinForms UI.
                useWpfUI = TryLoadPlatformWpfViews();
            }

            InitializePanel(parentControl);
        }

        /// <summary>
        /// panelView is set only by Initialize, so calling this first throws.
        /// </summary>
        public void ShowCollaborationUi()
        {
            panelView.IsVisible = true;
        }

        #endregion IMechatronicUiService implementation

        #region Private Functions

        /// <summary>
        /// Creates a W2D component dialog
        /// </summary>
        /// <returns></returns>
        private Control CreateCollaborationUiControl()
        {
            // This configuration fixes the panel to the standalone host and the electronic
            // repository domain.
            var configuration = new CollaborationUiConfiguration
            {
                HostApplication = HostingApplicationType.Standalone,
                RepositoryDomain = RepositoryDomain.Ecad
            };

            // The WPF path needs the concrete UiFactory, so the imported factory must be that type
            // whenever useWpfUI is true.
            var control =
                useWpfUI
                ? (Control)((UiFactory)uiFactory).CreateCollaborationUiEx(configuration, wpfViewsFactory, false)
                : (Control)uiFactory.CreateCollaborationUi(configuration);

            // Fill lets the control follow the size of the host panel.
            control.Dock = DockStyle.Fill;

            return control;
        }

        /// <summary>
        /// Creates the channel (data panel) and the root view for the Mechatronic Addin
        /// </summary>
        /// <param name="parentControl">The control representing the W2D model that can be used as a part of the UI</param>
        private void InitializePanel(object parentControl)
        {
            panelForm = new DXP.ServerPanelForm();

            var control = CreateCollaborationUiControl();

            panelForm.Controls.Add(control);
            // Copying the control's background color avoids a mismatched border around the docked
            // control.
            panelForm.BackColor = control.BackColor;

            panelView = new UiPanelView(panelForm, $"{PlatformStrings.PlatformName} PCB Panel");

            // The view is registered with both the module and the client.
            hostingService.Module.AddServerView(panelView);
            DXP.GlobalVars.Client.AddServerView(panelView);
        }

        /// <summary>
        /// Try loading platform wpf views
        /// </summary>
        /// <returns></returns>
        private bool TryLoadPlatformWpfViews()
        {
            // A resolution failure is shown to the user and reported as false, so initialization
            // continues with the WinForms UI.
            try
            {
                wpfViewsFactory = componentCompositionService.TryResolve<IUiViewsFactory>();
                (uiFactory as UiFactory).ViewsFactory = wpfViewsFactory;
                // A null resolve also returns false, but in that case ViewsFactory has already
                // been set to null.
                return wpfViewsFactory != null;
            }

            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Exception loading Wpf UI");
                return false; 
            }
        }

        /// <summary>
        /// Creates a new assembly from a parts assembly and adds it to the Workspace
        /// </summary>
        private void CreateNewPlatformCommand()
        {
            // The arguments pass straight through to the host command, which opens its
            // new-from-template dialog.
            var standaloneService = applicationSpecificServiceFactory.GetService<IHostingEnvironmentService>(HostingApplicationType.Standalone, false);
            standaloneService.ExecuteApplicationCommand("WorkspaceManager:NewProject", "Dialog=NewFromTemplate");
        }

        /// <summary>
        /// Shows the open project dialog
        /// </summary>
        private void OpenProjectPlatformCommand()
        {
            var standaloneService = applicationSpecificServiceFactory.GetService<IHostingEnvironmentService>(HostingApplicationType.Standalone, false);
            standaloneService.ExecuteApplicationCommand("WorkspaceManager:OpenObject", "Kind=ManagedProject");
        }

        #endregion Private Functions
    }
}
