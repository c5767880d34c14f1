/*
 * Host-facing design-reuse module. Its constructor builds the dependency container, resolves the
 * reuse service and both panel UI services, then publishes one panel view to this module and to
 * the host client. Two feature checks decide which UI service backs that first panel, while views
 * created later by name always use the older one. The module opens no documents of its own. It
 * registers one command, "CreateReuseBlock", whose execution and state are both handed to the
 * reuse block creator with the command parameters as text.
 */
using System.Runtime.InteropServices;
using System.Text;

using Melnotro.DesignReuse.ServerModule;
using Melnotro.DesignReuse.Contracts.Interfaces.Services;
using Melnotro.DesignReuse.Contracts;

using Autofac;
using DXP;
using Rt_DesignReuse.Interfaces;
using RT_ClientServerInterface;
using RT_SafeInterfaceList;

namespace Melnotro.DesignReuse.ServerModule
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class DesignReuseServerModule : DXP.ServerModule, IDesignReuseServerModule
    {
        private const string DesignReusePanelCaption = "Design Reuse";

        /// <summary>
        /// Lives as long as the module, so the singleton services resolved below are the same
        /// instances anything else resolved from it receives.
        /// </summary>
        private readonly IContainer container;
        private readonly IClient client;
        private readonly IDesignReuseUIService uiService;
        private readonly IDesignReuseUIServiceOld uiServiceOld;

        private readonly IDesignReuseService service;

        public DesignReuseServerModule(IClient client)
            : base("DesignReuse")
        {
            this.client = client;

            container = Bootstrapper.Build();

            service = container.Resolve<IDesignReuseService>();
            uiService = container.Resolve<IDesignReuseUIService>();
            uiServiceOld = container.Resolve<IDesignReuseUIServiceOld>();
            // Runs last because it reads both resolved UI services and the client field.
            InitServerView();
        }


        /// <summary>
        /// Returning null means this module supplies no document instances of any kind.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return null;
        }

        /// <summary>
        /// Views requested by name always get a panel from the older UI service, whatever the
        /// feature checks say.
        /// </summary>
        public override IServerView CreateServerView(string argName)
        {
            return new ServerView(uiServiceOld.CreateDesignReusePanel(), argName, DesignReusePanelCaption);
        }

        public IDesignReuseService GetDesignReuseService()
        {
            return service;
        }

        private void InitServerView()
        {
            // Either feature check switches to the newer UI service; only when both are off does
            // the older one back the panel.
            var uiElement = (Contracts.Utils.IsDesignReuse2Enabled() || Contracts.Utils.IsModernDesignReusePanelEnabled())
                ? uiService
                : uiServiceOld;

            AddServerView(uiElement, "DesignReuse", DesignReusePanelCaption);
        }

        private void AddServerView(IDesignReuseUIService uiService, string moduleName, string caption)
        {
            var serverView = new ServerView(uiService.CreateDesignReusePanel(), moduleName, caption);

            if (serverView != null)
            {
                // Adds the view to this module and then also hands it to the host client.
                AddServerView(serverView);
                client.AddServerView(serverView);
            }
        }

        protected override void InitializeCommands()
        {
            base.InitializeCommands();
            CommandLauncher.RegisterCommand("CreateReuseBlock", CreateReuseBlockCommand, CreateReuseBlockCommandState);
        }

        private void CreateReuseBlockCommand(IServerDocumentView view, StringBuilder parameters)
        {
            // A null parameter builder reaches the creator as a null string rather than throwing
            // here.
            ReuseBlockCreation.ReuseBlockCreator.CreateBlock(parameters?.ToString(), view);
        }

        private void CreateReuseBlockCommandState(
            IServerDocumentView view,
            StringBuilder parameters,
            ref bool enabled,
            ref bool ischecked,
            ref bool visible,
            StringBuilder caption,
            StringBuilder imageFile)
        {
            var stateName = parameters?.ToString();
            // Only visible and enabled are written, through out parameters; caption and imageFile
            // are left untouched.
            ReuseBlockCreation.ReuseBlockCreator.GetCreateReuseBlockCommandState(stateName, view, out visible, out enabled);
        }
    }
}
