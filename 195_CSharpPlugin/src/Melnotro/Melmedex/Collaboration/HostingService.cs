/*
 * Supplies host-environment details and command routing, and is exported under three service
 * contracts. Initialize stores the server module that Module returns, so it must run before Module
 * is read. Flavor, HostProduct and IsMultiboardSupported all come from the host product reported
 * by HostUtils, and MinimumVersionReq checks the design-space version against the one the caller
 * picks for the current flavour. BoardModificationEnabled is the one mutable setting, and it
 * raises an event when it changes.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Platform;
using DXP;
using Microsoft.Win32;
using System.ComponentModel.Composition;
using System;

namespace Melnotro.Melmedex.Collaboration
{
    [Export(typeof(IPlatformHostingService)),
        Export(typeof(IFlavor)),
        Export(typeof(IHostingEnvironmentService))]
    internal class HostingService : IPlatformHostingService, IFlavor, IHostingEnvironmentService
    {
        private ServerModule module;

        public void Initialize(ServerModule module)
        {
            this.module = module;
        }

        public string ProductVersion => GlobalVars.GUIManager.DesignspaceValue("DesignSpace", "HRIDVersion");

        public bool MinimumVersionReq(Func<PlatformFlavor, string> f)
        {
            // Versions are compared numerically, component by component, when both parse; otherwise
            // this falls back to an ordinal string comparison.
            string current = ProductVersion;
            string required = f(Flavor);
            // For example, a current "10.2" and a required "9.0" both parse, so the check is 10.2
            // >= 9.0, which is true. As plain text, "10.2" would sort before "9.0".
            return Version.TryParse(current, out Version? currentVersion) && Version.TryParse(required, out Version? requiredVersion)
                ? currentVersion >= requiredVersion
                : current.CompareTo(required) >= 0;
        }

        public ServerModule Module => module;
        public string UserLogin => "";
        public PlatformFlavor Flavor
        {
            get
            {
                // Any host product not listed falls back to the MELNOTRO flavour.
                switch (HostUtils.HostProduct)
                {
                    case HostProduct.DXP:
                        return PlatformFlavor.ASG;

                    case HostProduct.Melmedex:
                        return PlatformFlavor.MELMEDEX;

                    default:
                        return PlatformFlavor.MELNOTRO;
                }
            }
        }

        public void ExecuteApplicationCommand(string command, string parameters)
        {
            Utils.MessageRouterSendCommandToModule(command, parameters);
        }

        public void ExecuteApplicationCommandInView(string command, string parameters, object view = null)
        {
            // With no view, the command runs through DXP.Utils.RunCommand. With a view, it is
            // routed to the module, and a view that is not an IServerDocumentView reaches the
            // router as null through the as-cast.
            if (view == null)
            {
                DXP.Utils.RunCommand(command, parameters);
            }
            else
            {
                Utils.MessageRouterSendCommandToModule(command, parameters, view as IServerDocumentView);
            }
        }

        public bool SupportsApplication(HostingApplicationType application)
        {
            return application == HostingApplicationType.ELECTRICAL_MELNOTRO;
        }

        public bool InTestMode()
        {
            // Test mode is on when the TestMode key exists under either the native or the
            // Wow6432Node path. The key's values are never read.
            return Registry.LocalMachine.OpenSubKey(@"Software\Melnotro\TestMode\", false) != null ||
                Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Melnotro\TestMode\", false) != null;
        }

        public HostingApplicationType HostApp => HostingApplicationType.ELECTRICAL_MELNOTRO;
        public RepositoryDomain Domain => RepositoryDomain.MyCloud;

        private bool boardModificationEnabled = true;
        public bool BoardModificationEnabled
        {
            get => boardModificationEnabled;
            set
            {
                // Assigning the current value returns early, so the event fires only on a real
                // change, with this instance as both sender and argument.
                if (boardModificationEnabled == value)
                {
                    return;
                }
                boardModificationEnabled = value;
                BoardModificationEnabledChanged?.Invoke(this, this);
            }
        }

        public bool AllowsModalErrorDialogs => true;
        public bool BoardDataCaseSensitive => true;

        public HostProduct HostProduct => HostUtils.HostProduct;

        public nint GetTopWindowHandle()
        {
            return IntPtr.Zero;
        }


        public string GetPathToPcbAssembly()
        {
            return string.Empty;
        }

        public bool IsMultiboardSupported
        {
            get
            {
                return HostUtils.HostProduct == HostProduct.DxpDesktopApp || HostUtils.HostProduct == HostProduct.DxpTerminalApp;
            }
        }
        public event EventHandler<object>? BoardModificationEnabledChanged;
    }
}
