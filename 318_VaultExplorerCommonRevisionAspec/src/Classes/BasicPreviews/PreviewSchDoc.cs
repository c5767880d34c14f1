/*
 * Shows a schematic document in a document painter form created by the schematic server.
 * UpdateView opens the file through the client and also looks up its schematic document; both must
 * be found before the schematic is handed to the painter, otherwise the view is cleared. ClearView
 * detaches the painter and closes the opened document unless it is shown, and serverDocument
 * carries the open document between the two calls.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SCH;
using DXP;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.RevisionAspects.Utils;

namespace VaultExplorer.Common.RevisionAspects.Classes.BasicPreviews
{
    public class PreviewSchDoc : PreviewBaseClass
    {
        private IServerDocument serverDocument;

        private ISch_Document schDocument;
        protected ISch_DocumentPainterView DocumentPainterView => CurrentExternalForm as ISch_DocumentPainterView;

        private IExternalForm externalFormPainter;

        protected override string PreviewName => "schematic";

        private ISch_ServerInterface Server => Helpers.SchServer;

        /// <summary>
        /// The painter form is created once, on the first read, and reused after that.
        /// </summary>
        protected override IExternalForm CurrentExternalForm
        {
            get
            {
                if (externalFormPainter == null)
                {
                    externalFormPainter = ISch_ServerInterfaceHelper.CreateDocumentPainter(Server) as IExternalForm;
                }
                return externalFormPainter;
            }
        }

        public PreviewSchDoc(string serverName) : base(serverName, null)
        {
        }

        public override void UpdateView(string modelPath, string componentName)
        {
            // A missing server or file returns before the base call and leaves the current view
            // unchanged, unlike a failed load, which clears it.
            if (Server == null || !File.Exists(modelPath))
            {
                return;
            }
            if (!InitialiseExternalFormComponent())
            {
                return;
            }

            base.UpdateView(modelPath, componentName);

            // The previous document is released before the next one is opened.
            ClearView();

            serverDocument = IClientHelper.OpenDocument(DXP.GlobalVars.Client, DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(modelPath), modelPath);

            schDocument = ISch_ServerInterfaceHelper.GetSchDocumentByPath(Server, modelPath);

            if (serverDocument != null && schDocument != null)
            {
                var painter = DocumentPainterView;
                // ReSharper disable once PossibleNullReferenceException
                painter.SetState_DocumentToPaint(schDocument);
                // ReSharper disable once PossibleNullReferenceException
                painter.Refresh();
                CurrentExternalComponent.SetExternalForm(CurrentExternalForm);
            }
            else
            {
                // Clearing here also closes serverDocument when it was opened but no schematic
                // document was found.
                ClearView();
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
                DocumentPainterView.SetState_DocumentToPaint(null);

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
                // Failures while clearing are logged and not rethrown.
                Logger.Debug(ex, null);
            }
        }
    }
}
