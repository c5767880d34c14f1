/*
 * Serves as the COM-visible entry point for a pad/via library server document. DoInit looks up the
 * pcb server module and asks it for the pad/via library manager. It then builds the panel view
 * model and the WPF panel, wraps the panel in a navigator document view, routes server view
 * notifications to the view model and registers the panel. Dispose tears the navigator down, and
 * the navigator in turn disposes the view model.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.PVLIB.DocumentViews.ViewModels;
using Melnotro.PVLIB.DocumentViews.Views;
using Melnotro.Views.Common;
using DevExpress.Xpf.Grid;
using DXP;
using PCBInterfaces;
using PCBViewNotificationsInterface;
using RT_ClientServerInterface;
using RT_PCB;

namespace Melnotro.PVLIB.DocumentViews
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Entry : EntryServerDocument
    {
        private PadViaLibraryNavigator padViaLibraryNavigator;

        protected override void DoInit(IClient client, ServerDocumentReference documentReference)
        {
            var pcbServerInterface = client.GetServerModuleByName("pcb") as IPCB_ServerInterface;
            // The null-conditional leaves the manager null when the module is missing or is not a
            // PCB server interface; the view model then receives null.
            var state_padViaLibraryManager = pcbServerInterface?.GetState_PadViaLibraryManager();

            var padViaLibraryPanelViewModel = new PadViaLibraryPanelViewModel(documentReference, state_padViaLibraryManager);
            var padViaLibraryPanel = new PadViaLibraryPanel(padViaLibraryPanelViewModel);
            padViaLibraryNavigator = new PadViaLibraryNavigator(new WpfServerPanelForm(padViaLibraryPanel), padViaLibraryPanelViewModel,
                                                                "PadViaLibraryNavigator", documentReference.Document,
                                                                Properties.Resources.PanelCaption_PadViaLibrary);
            padViaLibraryNavigator.RegisterServerViewNotificationHandler(padViaLibraryPanelViewModel);
            RegisterPanel(padViaLibraryNavigator);
            WinFormsExtenstions.DetachDevExpressMessageFilter();
        }

        protected override void Dispose(bool disposing)
        {
            ((System.IDisposable) padViaLibraryNavigator)?.Dispose();
            // Cleared so that a repeated Dispose skips the navigator.
            padViaLibraryNavigator = null;

            base.Dispose(disposing);
        }
    }
}
