/*
 * Shows a PCB layer stackup by handing an opened document to a painter form created by the PCB
 * server. UpdateView opens the document through the client and sets it as the painter's document.
 * ClearView detaches it and closes the document unless it is shown, and serverDocument carries the
 * open document between the two calls. Nothing is loaded when the PCB server is not available.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DXP;
using PCB;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Properties;

namespace VaultExplorer.Common.RevisionAspects.Classes.BasicPreviews
{
    public class PreviewLayerStack : PreviewBaseClass
    {
        private IExternalForm painterForm;
        private IServerDocument serverDocument;

        /// <summary>
        /// The painter form is created once, on the first read while the PCB server exists; later
        /// reads return the same form.
        /// </summary>
        protected override IExternalForm CurrentExternalForm
        {
            get
            {
                if (Server != null && painterForm == null)
                {
                    painterForm = IPCB_ServerInterfaceHelper.CreateLayerStackupPainter(Server) as IExternalForm;
                }
                return painterForm;
            }
        }

        private IPCB_LayerStackupDocumentPainterView PainterView => painterForm as IPCB_LayerStackupDocumentPainterView;
        private IPCB_ServerInterface Server => PCB.GlobalVars.PCBServer;

        protected override string PreviewName => "layer stackup";

        public PreviewLayerStack(string serverName) : base(serverName, null)
        {
        }

        public override void UpdateView(string modelPath, string componentName)
        {
            base.UpdateView(modelPath, componentName);
            // A missing server or file returns here, after the first base call, so the previous
            // view stays in place.
            if (Server == null || !File.Exists(modelPath))
            {
                return;
            }
            if (!InitialiseExternalFormComponent())
            {
                return;
            }
            // The previous document is released before the new one is opened, so this preview
            // holds at most one document.
            ClearView();
            base.UpdateView(modelPath, componentName);
            // ModelPath is read from the base class after the second base call, and the document
            // kind is derived from that path.
            serverDocument = IClientHelper.OpenDocument(DXP.GlobalVars.Client,
                DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(ModelPath), ModelPath);
            if (serverDocument != null)
            {
                var painter = PainterView;
                if (painter != null)
                {
                    painter.SetState_DocumentToPaint(serverDocument);
                    painter.Refresh();
                    CurrentExternalComponent.SetExternalForm(CurrentExternalForm);
                }
            }
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        public override void ClearView()
        {
            try
            {
                if (CurrentExternalComponent == null)
                {
                    return;
                }
                PainterView.SetState_DocumentToPaint(null);
                CurrentExternalComponent.SetExternalForm(CurrentExternalForm);
                if (serverDocument != null)
                {
                    // A document the user also has shown is left open; only this reference is
                    // dropped.
                    if (!serverDocument.GetIsShown())
                    {
                        DXP.GlobalVars.Client.CloseDocument(serverDocument);
                    }
                    serverDocument = null;
                }
            }
            catch (Exception ex)
            {
                // Errors while clearing are logged and not rethrown.
                Logger.Debug(ex, null);
            }
        }
    }
}
