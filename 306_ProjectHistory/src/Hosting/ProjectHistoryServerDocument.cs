/*
 * Hosts the project history browser as a document in the host application. The document owns one
 * view, the view owns a Windows Forms editor form, and the form embeds a WPF BrowserView through
 * an ElementHost. The form builds a BrowserViewModel from the document's ProjectInfo and
 * X2Interactor and from the compare settings. Loading and saving report success without doing
 * anything. Disposing the document disposes the form, which in turn disposes the view model and
 * detaches the WPF view.
 */
using DXP;
using ProjectHistory.Views;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms.Integration;

namespace ProjectHistory.Hosting
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class ProjectHistoryServerDocument : ServerDocument, IDisposable
    {
        public ProjectHistoryServerDocument(IServerModule argServerModule, string kind, ProjectInfo projectInfo,
            string documentPath, string documentFullPath, string compareMode, string compareType, 
            string documentName, X2Interactor interactor)
            : base(argServerModule, kind, documentName)
        {
            // ProjectInfo and X2Interactor must be set before the view is created, because the
            // form's constructor reads both from this document to build the view model.
            X2Interactor = interactor;
            ProjectInfo = projectInfo;
            DocumentFullPath = documentFullPath;
            View = new ProjectHistoryServerDocumentView("ProjectHistory", this, documentPath, compareMode, compareType);
            AddView(View);
        }

        public ProjectInfo ProjectInfo { get; }
        public X2Interactor X2Interactor { get; }
        public ProjectHistoryServerDocumentView View { get; private set; }

        public string DocumentFullPath { get; set; }

        public string Key { get; set; }

        /// <summary>
        /// Reports success without reading any file.
        /// </summary>
        protected override bool FileLoad()
        {
            return true;
        }

        /// <summary>
        /// Reports success without writing anything, whatever the kind.
        /// </summary>
        protected override bool FileSave(string argKind)
        {
            return true;
        }

        public void Dispose()
        {
            View.Form.Dispose();
        }

    }

    internal class ProjectHistoryServerDocumentView : ServerDocumentEditorView
    {
        public ProjectHistoryServerDocumentView(string argViewName, ProjectHistoryServerDocument argOwnerDocument, string argDocumentPath, string argCompareMode, string argCompareType)
            : base(new ProjectHistoryServerEditorForm(argOwnerDocument, argDocumentPath, argCompareMode, argCompareType), argViewName, argOwnerDocument)
        {
        }

        /// <summary>
        /// This cast is valid because the constructor passes a ProjectHistoryServerDocument as the
        /// owner.
        /// </summary>
        public ProjectHistoryServerDocument Document => (ProjectHistoryServerDocument)OwnerDocument;
        public BrowserViewModel BrowserViewModel => ((ProjectHistoryServerEditorForm)Form).BrowserViewModel;

        protected override bool SupportsServiceImpl(string argServiceName)
        {
            // Adds the DragDropTarget service to whatever the base view supports.
            return argServiceName == "DragDropTarget" || base.SupportsServiceImpl(argServiceName);
        }
    }

    internal class ProjectHistoryServerEditorForm : ServerEditorForm
    {
        private readonly ElementHost wpfHost;

        public ProjectHistoryServerEditorForm(ProjectHistoryServerDocument document, string documentPath, string compareMode, string compareType)
        {
            // A transparent back colour, together with the empty OnPaintBackground below, means no
            // form background is drawn behind the WPF content.
            SetTransparentBackground();
            wpfHost = new ElementHost()
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };
            Controls.Add(wpfHost);


            BrowserViewModel = new BrowserViewModel(document.ProjectInfo, documentPath, compareMode, compareType, document.X2Interactor);
            var view = new BrowserView(BrowserViewModel);
            wpfHost.Child = view; 
        }

        public BrowserViewModel BrowserViewModel { get; }

        private void SetTransparentBackground()
        {
            SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            BackColor = System.Drawing.Color.Transparent;
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {

        }
        protected override void Dispose(bool disposing)
        {
            // Disposes the view model and detaches the WPF view from the host before the base form
            // disposes its controls.
            BrowserViewModel.Dispose();
            wpfHost.Child = null;
            base.Dispose(disposing);
        }
    }
}
