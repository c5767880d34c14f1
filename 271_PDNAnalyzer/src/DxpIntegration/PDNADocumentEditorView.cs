/*
 * Hosts the document's WPF main view inside a DXP editor form and ties it to the form's window
 * handle. When the handle is created, the view fetches the owner's document and attaches, building
 * a fresh view model and view. When the handle is destroyed, it detaches by clearing the host but
 * keeps the document, so a later handle re-attaches it. The first attach also registers with the
 * messenger, so data-change messages set the owner document's modified flag.
 */
using System;
using Melnotro.Controls.Wpf;
using Autofac;
using DXP;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Messages;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.View;

namespace PDNAnalyzer.DxpIntegration
{
    public class PDNADocumentEditorView : ServerDocumentEditorView, IDisposable
    {
        /// <summary>
        /// True only while a view is placed in the host. It guards against building the view twice
        /// or clearing a host that holds nothing.
        /// </summary>
        private bool isAttached;
        private Infrastructure.Messaging.Interfaces.IMessenger messenger;
        private IPDNADocument document;


        public PDNADocumentEditorView(PDNADocumentEditorForm argForm, string argViewName, IServerDocument argOwnerDocument) : base(argForm, argViewName, argOwnerDocument)
        {
            EditorForm = argForm;
            EditorForm.HandleCreated += EditorForm_HandleCreated;
            EditorForm.HandleDestroyed += EditorForm_HandleDestroyed;
        }

        private PDNADocumentEditorForm EditorForm { get; }

        public IPDNADocument Document
        {
            get => document;
            set
            {
                // Setting the same attached document again is a no-op, so handle events can assign
                // it repeatedly without rebuilding the view.
                if (document == value && (isAttached || value == null))
                    return;

                // Any previous document is detached before the field changes. A document equal to
                // the current one but not attached also reaches this point and gets re-attached.
                if (document != null)
                    DetachPdnaDocument();

                document = value;

                if (document != null)
                    AttachPdnaDocument();
            }
        }

        private void EditorForm_HandleCreated(object sender, EventArgs e)
        {
            Document = (GetOwnerDocument() as PDNAServerDocument)?.PDNADocument;
        }

        private void EditorForm_HandleDestroyed(object sender, EventArgs e)
        {
            if (EditorForm.WpfHost.Child is not null)
            {
                DetachPdnaDocument();
            }
        }
        
        private void SetDocumentModified(DocumentDataChangedMessage message)
        {
            OwnerDocument?.SetModified(message.Changed);
        }

        private void AttachPdnaDocument()
        {
            // Before the handle exists nothing is built; HandleCreated later assigns Document
            // again and retries.
            if (!EditorForm.IsHandleCreated || isAttached)
                return;

            var viewPcb = CreateView();
            EditorForm.WpfHost.Child = viewPcb;

            // The messenger is resolved and registered once per view, not on every re-attach.
            if (messenger == null && (OwnerDocument as PDNAServerDocument)?.Container != null)
            {
                messenger = (OwnerDocument as PDNAServerDocument)?.Container.Resolve<Infrastructure.Messaging.Interfaces.IMessenger>();
                messenger.Register<DocumentDataChangedMessage>(this, true, SetDocumentModified);
            }

            isAttached = true;
        }

        private MainDocumentView CreateView()
        {
            var currentUiThemeGuid = IUIThemeManagerHelper.CurrentUITheme(GlobalVars.UIThemeManager).GetHRID();
            // A new view model is resolved for each attach, and the theme id is given to both the
            // view model and the view.
            var viewModel = (OwnerDocument as PDNAServerDocument)?.Container.Resolve<IMainViewModel>();
            viewModel.CurrentUiTheme = currentUiThemeGuid;
            var view = new MainDocumentView(viewModel, currentUiThemeGuid);
            view.Resources.MergedDictionaries.Add( new SharedResourceDictionary
                { Source = new Uri("pack://application:,,,/PDNAnalyzer.UI.Keysight;component/Resources/Resources.xaml") });
            return view;
        }

        private void DetachPdnaDocument()
        {
            if (!isAttached)
                return;

            // A disposed form's host is left untouched, but the flag still resets so a later
            // attach can proceed.
            if (!EditorForm.IsDisposed)
                EditorForm.WpfHost.Child = null;

            isAttached = false;
        }

        public void Dispose()
        {
            if (EditorForm != null)
            {
                EditorForm.HandleCreated -= EditorForm_HandleCreated;
                EditorForm.HandleDestroyed -= EditorForm_HandleDestroyed;

                EditorForm.Dispose();
            }
        }
    }
}
