/*
 * Builds the collaboration panel UI for a host application and is exported through MEF as both
 * IUiFactory and IUiFactoryEx. CreateCollaborationUiEx makes sure a WPF Application exists,
 * initializes the resolved Panel with the configuration and asks the views factory for the panel
 * control. It then returns that WPF control directly, or wraps it in a WinForms ElementHost whose
 * window hook answers keyboard queries. CreateUiForm asks the views factory for a dialog first and
 * uses the local constructor table second. CreateCollaborationUiEx relies on the imported
 * composition service, so the instance must be composed before it is called.
 */
using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Composition;
using Melnotro.Designer.Mechatronic.Contracts.Data;
using Melnotro.Designer.Mechatronic.UI2.Models;
using Melnotro.Designer.Mechatronic.UI2.ViewModels;
using Melnotro.Designer.Mechatronic.UI2.Views.Dialogs;
using ShutdownMode = System.Windows.ShutdownMode;

namespace Melnotro.Designer.Mechatronic
{
    [Export(typeof(IUiFactory))]
    [Export(typeof(IUiFactoryEx))]
    public class UiFactory : IUiFactoryEx
    {
        [Import]
        private IComponentCompositionService componentCompositionService = null;

        private delegate object FormConstructor(object viewModel);
        /// <summary>
        /// Fallback form builders keyed by form type, which CreateUiForm consults only when the
        /// views factory returns null.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<UiFormType, FormConstructor> formConstructors =
            new System.Collections.Generic.Dictionary<UiFormType, FormConstructor>();

        /// <summary>
        /// Static copy of the imported composition service; CreateCollaborationUi is the only code
        /// here that assigns it.
        /// </summary>
        public static IComponentCompositionService ComponentCompositionServiceInstance
        {
            get;
            set;
        }

        /// <summary>
        /// AllowDefault lets composition succeed with no exported views factory and leaves this
        /// property null, which is why callers use null-conditional access.
        /// </summary>
        [Import(AllowDefault = true)]
        public IUiViewsFactory ViewsFactory
        {
            get;
            set;
        }

        [Import]
        public ISettingsService SettingsService { get; set; } = null;

        [Import]
        public IHostingEnvironmentService HostingService { get; set; } = null;

        public UiFactory()
        {
            // VpmDialog is registered, but its builder returns null, so a form of that type comes
            // only from the views factory.
            formConstructors.Add(UiFormType.VpmDialog, viewModel => null);
        }

        public object CreateCollaborationUi(CollaborationUiConfiguration configuration)
        {
            ComponentCompositionServiceInstance = componentCompositionService;

            // Constructing an Application makes it Application.Current, and only one may exist per
            // AppDomain. OnExplicitShutdown stops it from shutting down when its last window
            // closes.
            if (System.Windows.Application.Current == null)
            {
                new System.Windows.Application() { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            }

            return null;
        }

        // https://stackoverflow.com/questions/37870918/what-does-the-windows-message-wmgetdlgcode-do
        private const uint WMGETDLGCODE = 0x0087;   // message for input system
        private const uint DLGCWANTCHARS = 0x0080;   // 128

        private const uint DLGCWANTARROWS = 0x0001;   // 1
        private const uint DLGCHASSETSEL = 0x0008;   // 8
        private const uint DLGCWANTTAB = 0x0002;   // 2
        private const uint DLGCWANTALLKEYS = 0x0004;   // 4

        /// <summary>
        /// Window hook for the hosted control. It answers WM_GETDLGCODE so the surrounding dialog
        /// passes characters, arrows and Tab to WPF. PCAD2006 hosts also get DLGC_WANTALLKEYS,
        /// giving 0x80|0x04|0x01|0x08|0x02 = 0x8F; other hosts get 0x8B. Other messages stay
        /// unhandled and return zero.
        /// </summary>
        IntPtr ChildHwndSourceHook(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam, ref bool handled)
        {
            if (msg == WMGETDLGCODE)
            {
                handled = true;
                if (HostingService?.HostProduct == HostProduct.PCAD2006)
                {
                    return new IntPtr(DLGCWANTCHARS | DLGCWANTALLKEYS | DLGCWANTARROWS | DLGCHASSETSEL | DLGCWANTTAB);
                }

                return new IntPtr(DLGCWANTCHARS | DLGCWANTARROWS | DLGCHASSETSEL | DLGCWANTTAB);
            }

            return IntPtr.Zero;
        }


        public object CreateCollaborationUiEx(CollaborationUiConfiguration configuration, IUiViewsFactory viewsFactory, bool wpfApplication)
        {
            System.Windows.Controls.UserControl wpfControl;
            try
            {
                // A null argument falls back to the imported ViewsFactory, which may itself be
                // null.
                if (viewsFactory == null)
                {
                    viewsFactory = ViewsFactory;
                }

                // Imports on the views factory are filled before it creates the panel control.
                componentCompositionService.SatisfyImportsOnce(viewsFactory);

                if (System.Windows.Application.Current == null)
                {
                    new System.Windows.Application() { ShutdownMode = ShutdownMode.OnExplicitShutdown };
                }

            var panel = componentCompositionService.Resolve<UI2.Models.Panel>();
            panel.Initialize(configuration);

            wpfControl = viewsFactory?.CreatePanelControl() as System.Windows.Controls.UserControl;
                // WPF hosts get the bare control, with no ElementHost, hook or colour copy.
                if (wpfApplication)
                {
                    return wpfControl;
                }

                // hook to the output control HWND to suppress "MB_OK" message and don't change PcadApp state in the process
                wpfControl.Loaded += (sender, e) =>
                {
                    // The HwndSource exists only once the control is shown in a window, so the
                    // lookup happens in Loaded; it is null when the control is not hosted in an
                    // HWND.
                    HwndSource source = PresentationSource.FromVisual(wpfControl) as HwndSource;
                    if (source != null)
                    {
                        source.AddHook(ChildHwndSourceHook);
                    }
                };

                wpfControl.Dispatcher.UnhandledException += (_, e) =>
                {
                };


                ElementHost host = new ElementHost()
                {
                    Dock = DockStyle.Fill,
                    Child = wpfControl
                };

                if (wpfControl.Background is System.Windows.Media.SolidColorBrush backgroundColor)
                {
                    var clr = backgroundColor.Color;
                    // Only R, G and B are copied, so the WinForms backdrop is opaque even if the
                    // brush has alpha.
                    host.BackColor = System.Drawing.Color.FromArgb(clr.R, clr.G, clr.B);
                }


                return host;

            }
            catch (Exception exception)
            {
                // Any exception is shown in a message box, and the method then returns null.
                System.Windows.Forms.MessageBox.Show(exception.Message, "Error Exception!");
            }

            return null;
        }


        /// <summary>
        /// Tries the views factory first. If that yields nothing, a registered constructor builds
        /// the form, and an unregistered type gives null. Example: VpmDialog with no views factory
        /// returns null through its registered builder.
        /// </summary>
        public object CreateUiForm(UiFormType formType, object viewModel)
        {
            var viewForm = ViewsFactory?.CreateUiDialogForm(formType, viewModel);
            if (viewForm != null)
            {
                return viewForm;
            }

            if (!formConstructors.ContainsKey(formType))
            {
                return null;
            }
            return formConstructors[formType]?.Invoke(viewModel);
        }
    }
}
