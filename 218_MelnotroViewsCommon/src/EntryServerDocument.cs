/*
 * Document-level panel registry: Init wraps the document in a reference, subscribes to its closing
 * event, then runs the subclass's DoInit with that reference so it can register document views.
 * When the document closes, the handler disposes this object, which unsubscribes and disposes the
 * reference; a second dispose finds the field null and does nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using Melnotro.Dxp.Classes.Wpf;


namespace Melnotro.Views.Common
{
    public abstract class EntryServerDocument : EntryBase<RT_ClientServerInterface.IServerDocumentView>, RT_ClientServerInterface.IServerDocumentViewRegistry, IDisposable
    {
        private DXP.ServerDocumentReference documentReference;

        protected abstract void DoInit(RT_ClientServerInterface.IClient client, DXP.ServerDocumentReference documentReference);

        protected void RegisterPanel(UserControl control, RT_ClientServerInterface.IServerDocument document, string name, string caption)
        {
            WpfDocumentView wpfView = new WpfDocumentView(new WpfServerPanelForm(control), name, document, caption);
            this.RegisterPanel(wpfView);
        }

        public void Init(
            [MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IClient client,
            [MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument document)
        {
            this.documentReference = new DXP.ServerDocumentReference(document);
            // Subscribing before DoInit means a close raised during subclass setup still triggers
            // disposal.
            documentReference.OnDocumentClosing += OnDocumentClosing;

            this.DoInit(client, this.documentReference);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Disposing with false releases nothing here, and the null check makes repeated calls
            // harmless.
            if(disposing && this.documentReference != null)
            {
                this.documentReference.OnDocumentClosing -= OnDocumentClosing;
                this.documentReference.Dispose();
                this.documentReference = null;
            }
        }

        /// <summary>
        /// Closing the document ends this registry's use of the reference.
        /// </summary>
        private void OnDocumentClosing(object sender, DXP.ServerDocumentReferenceEventArgs arg)
        {
            this.Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
