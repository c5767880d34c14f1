/*
 * Wraps the pad/via library panel as a document view and forwards the navigator panel interface
 * calls to the view model given at construction, which must not be null. On dispose, the view
 * model is disposed before the base view when it supports IDisposable.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Classes.Wpf;
using DXP;
using PCBInterfaces;
using RT_ClientServerInterface;

namespace Melnotro.PVLIB.DocumentViews
{
    public class PadViaLibraryNavigator : WpfDocumentView, IPadViaLibraryNavigatorPanelView
    {
        private readonly IPadViaLibraryNavigatorPanelView viewModel;

        public PadViaLibraryNavigator(ServerPanelForm view, IPadViaLibraryNavigatorPanelView viewModel,
                                      string viewName, IServerDocument ownerDocument, string argCaption) : base(
            view, viewName, ownerDocument, argCaption)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }

            this.viewModel = viewModel;
        }

        /// <summary>
        /// Marshals the result as a one-byte boolean for the native caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public bool CanSave()
        {
            return viewModel.CanSave();
        }

        public void NavigateFirst()
        {
            viewModel.NavigateFirst();
        }

        public void Notify_FullUpdate()
        {
            viewModel.Notify_FullUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            (viewModel as IDisposable)?.Dispose();

            base.Dispose(disposing);
        }
    }
}
