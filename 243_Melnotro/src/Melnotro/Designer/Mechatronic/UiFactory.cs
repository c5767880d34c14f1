/*
 * Builds the collaboration panel UI and dialog forms for the host, exported through MEF as both
 * IUiFactory and IUiFactoryEx. CreateCollaborationUiEx fills a views factory's imports and makes
 * sure a WPF Application exists. It then resolves and initializes the panel model and asks the
 * factory for the WPF control. A WPF host gets that control directly; a Windows Forms host gets it
 * wrapped in an ElementHost whose child window answers WM_GETDLGCODE, so keystrokes reach the WPF
 * content. CreateUiForm asks the views factory first and falls back to a local table of
 * constructors.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Composition;
using Melnotro.Designer.Mechatronic.UI;
using Melnotro.Designer.Mechatronic.UI2.Models;
using Melnotro.Designer.Mechatronic.UI2.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using System.Windows.Media;

namespace Melnotro.Designer.Mechatronic
{
    /// <summary>
    /// ShowDialog runs the given action synchronously; the description and progress data are
    /// accepted but not used.
    /// </summary>
    internal class ProgressFormDummy
    {
        public ProgressFormDummy(string operationDescription, UiProgressData progressData, Action operationAction)
        {
            this.operationAction = operationAction;
        }

        public void ShowDialog()
        {
            operationAction();
        }

        private Action operationAction;
    }

    [Export(typeof(IUiFactory))]
    [Export(typeof(IUiFactoryEx))]
    public class UiFactory : IUiFactoryEx
    {
        /// <summary>
        /// Set by MEF composition. CreateCollaborationUiEx uses it directly, and
        /// CreateCollaborationUi copies it into the static property below.
        /// </summary>
        [Import] private IComponentCompositionService componentCompositionService;

        /// <summary>
        /// Null until CreateCollaborationUi runs; it is shared by every UiFactory instance, so the
        /// last call wins.
        /// </summary>
        public static IComponentCompositionService ComponentCompositionServiceInstance { get; set; }

        #region IUiFactory Members

        /// <summary>
        /// AllowDefault lets composition succeed with no exported views factory; the property then
        /// stays null and the null-conditional calls on it yield null.
        /// </summary>
        [Import(AllowDefault = true)]
        public IUiViewsFactory ViewsFactory { get; set; }

        delegate object FormConstructor(object viewModel);

        [Import]
        public ISettingsService SettingsService { get; set; }

        [Import]
        public IHostingEnvironmentService HostingService { get; set; }

        /// <summary>
        /// Fallback table for CreateUiForm. The constructor registers one entry, for
        /// CollaborationPanel, and that entry returns null.
        /// </summary>
        readonly Dictionary<UiFormType, FormConstructor> formConstructors =
            new Dictionary<UiFormType, FormConstructor>();

        public UiFactory()
        {
            formConstructors.Add(UiFormType.CollaborationPanel, (viewModel) =>
            {
                return null;
            });
        }

        public object CreateCollaborationUi(CollaborationUiConfiguration configuration)
        {
            UiFactory.ComponentCompositionServiceInstance = componentCompositionService;

            //Required to make sure WPF themes are working correctly on Melnotro side when using stanlone panel
            if (System.Windows.Application.Current == null)
            {
                System.Windows.Application app = new System.Windows.Application();
                // With OnExplicitShutdown the Application doesn't end when windows close; it ends
                // only through an explicit Shutdown call.
                app.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            }

            return null;
        }

        private const uint WMGETDLGCODE = 0x0087;
        private const uint DLGCWANTCHARS = 0x0080;
        private const uint DLGCWANTARROWS = 0x0001;
        private const uint DLGCHASSETSEL = 0x0008;
        private const uint DLGCWANTTAB = 0x0002;
        private const uint DLGCWANTALLKEYS = 0x0004;
        /// <summary>
        /// Marks WM_GETDLGCODE as handled and asks for arrows, tab, characters and selection
        /// handling, so the surrounding dialog navigation doesn't take those keys. The flags sum to
        /// 0x8B (0x01 + 0x02 + 0x08 + 0x80); for the one host product tested in the expression,
        /// DLGCWANTALLKEYS is added, giving 0x8F. Other messages return zero and leave handled
        /// unchanged.
        /// </summary>
        private IntPtr ChildHwndSourceHook(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam, ref bool handled)
        {
            if (msg == WMGETDLGCODE)
            {
                handled = true;
                return new IntPtr(
                    DLGCWANTARROWS + DLGCWANTTAB + DLGCHASSETSEL + DLGCWANTCHARS +
                    ((HostingService?.HostProduct == HostProduct.CreoElementsPro)
                        ? DLGCWANTALLKEYS
                        : 0u));
            }

            return IntPtr.Zero;
        }

        public object CreateCollaborationUiEx(CollaborationUiConfiguration configuration, IUiViewsFactory viewsFactory, bool wpfApplication)
        {
            try
            {
                if (viewsFactory == null)
                {
                    viewsFactory = ViewsFactory;
                }
                // This runs before CreatePanelControl, so the factory's imports are already filled
                // when it builds the control.
                componentCompositionService.SatisfyImportsOnce(viewsFactory);

                //Required to make sure WPF themes are working correctly on Melnotro side when using stanlone panel
                if (System.Windows.Application.Current == null)
                {
                    System.Windows.Application app = new System.Windows.Application();
                    app.ShutdownMode = ShutdownMode.OnExplicitShutdown;
                }

                // The panel model is resolved and initialized with the configuration before any
                // control is created.
                var panel = componentCompositionService.Resolve<UI2.Models.Panel>();
                panel.Initialize(configuration);

                // Null if the factory is null or returns something other than a UserControl. On
                // the Windows Forms path that null makes the next step throw, and the catch turns
                // it into a message box and a null result.
                System.Windows.Controls.UserControl wpfControl = viewsFactory?.CreatePanelControl() as System.Windows.Controls.UserControl;

                if (wpfApplication)
                {
                    return wpfControl;
                }

                // An HwndSource exists only once the control is shown in a window, so the hook is
                // attached on Loaded rather than immediately.
                wpfControl.Loaded += (sender, e) =>
                {
                    if (PresentationSource.FromVisual(wpfControl) is HwndSource hwndSource)
                    {
                        hwndSource.AddHook(ChildHwndSourceHook);
                    }
                };
                wpfControl.Dispatcher.UnhandledException += (_, e) =>
                {
                };

                // Dock Fill makes the host control fill its Windows Forms parent.
                ElementHost result = new ElementHost() { Dock = System.Windows.Forms.DockStyle.Fill, Child = wpfControl };
                //Do some synchronization with background color between WPF and Windows Forms controls
                if (wpfControl.Background is SolidColorBrush wpfBackgroundBrush)
                {
                    var wpfBackgroundColor = wpfBackgroundBrush.Color;
                    result.BackColor = System.Drawing.Color.FromArgb(wpfBackgroundColor.R, wpfBackgroundColor.G, wpfBackgroundColor.B);
                }
                return result;
            }
            catch (Exception ex)
            {
                // Any failure in the steps above is shown to the user, and the method then falls
                // through to return null.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error Exception!");
            }
            return null;
        }

        public object CreateUiForm(UiFormType formType, object viewModel)
        {
            // A non-null result from the views factory wins; the local table is used only when
            // that yields null or no views factory was imported.
            var creator = this.ViewsFactory?.CreateUiDialogForm(formType, viewModel);

            if (creator != null)
            {
                return creator;
            }

            // An unregistered form type returns null instead of throwing KeyNotFoundException.
            if (!formConstructors.ContainsKey(formType))
            {
                return null;
            }
            return formConstructors[formType](viewModel);
        }
        #endregion
    }
}
