/*
 * Hosts a WPF main document view inside a DXP editor form and ties it to the form's window handle.
 * When the handle is created, the repository is resolved from the owner document's container and
 * assigned to Repository. That assignment attaches the view: it builds the view model, puts the
 * view into the form's WPF host and subscribes to document-changed messages, which mark the owner
 * document as modified. Destroying the handle or changing the repository detaches the view by
 * clearing the host child. The isAttached flag keeps attach and detach from each running twice.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using Melnotro.ConstraintsManager.Module.DxpIntegration;
using Autofac;
using DXP;
using Infrastructure.Messaging.Interfaces;
using SIAnalyzer.Contracts.Messages;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.Helpers;
using SIAnalyzer.UI.Infrastructure.ViewModels;

namespace SIAnalyzer.DxpIntegration
{
    public class SIADocumentEditorView : ServerDocumentEditorView, IDisposable
    {
        private bool isAttached;
        private IMessenger messenger;
        private ISIARepository repository;

        public SIADocumentEditorView(SIADocumentEditorForm argForm, string argViewName, IServerDocument argOwnerDocument) : base(argForm, argViewName, argOwnerDocument)
        {
            EditorForm = argForm;

            EditorForm.HandleCreated += EditorForm_HandleCreated;
            EditorForm.HandleDestroyed += EditorForm_HandleDestroyed;
        }

        private SIADocumentEditorForm EditorForm { get; }

        public ISIARepository Repository
        {
            get => repository;
            set
            {
                // Assigning the same repository again retries the attach. This has an effect only
                // if the handle now exists and nothing is attached yet.
                if (repository == value)
                {
                    if (repository != null)
                        AttachSiaDocument();
                    return;
                }

                if (repository != null)
                    DetachSiaDocument();

                repository = value;
                if (repository != null)
                    AttachSiaDocument();
            }
        }

        private void EditorForm_HandleCreated(object sender, EventArgs e)
        {
            // The owner document must be an SIAServerDocument; otherwise the cast throws.
            var container = ((SIAServerDocument)GetOwnerDocument()).Container;
            Repository = container.Resolve<ISIARepository>();
        }

        private void EditorForm_HandleDestroyed(object sender, EventArgs e)
        {
            if (EditorForm.WpfHost.Child != null)
                DetachSiaDocument();
        }

        private void SetDocumentModified(DocumentDataChangedMessage message)
        {
            OwnerDocument?.SetModified(message.Changed);
        }

        private void AttachSiaDocument()
        {
            // Before the handle exists, the attach is deferred. HandleCreated assigns Repository
            // again, and that assignment reaches this point.
            if (!EditorForm.IsHandleCreated || isAttached)
                return;

            var newContent = CreateView();
            EditorForm.WpfHost.Child = newContent;

            // Messaging is wired only when the owner document has a container. Each message's
            // Changed value is passed to SetModified.
            if (OwnerDocument is SIAServerDocument {Container: not null} siaDooc)
            {
                messenger = siaDooc?.Container.Resolve<IMessenger>();
                messenger.Register<DocumentDataChangedMessage>(this, true, SetDocumentModified);
            }

            isAttached = true;
        }

        private UIElement CreateView()
        {
            var currentTheme = GlobalVars.UIThemeManager.CurrentUITheme().GetHRID();

            var viewModel = (OwnerDocument as SIAServerDocument)?.Container.Resolve<IMainViewModel>();
            viewModel.CurrentUiTheme = currentTheme;

            var view = new UI.View.MainDocumentView(viewModel, currentTheme);

            return view;
        }

        private void DetachSiaDocument()
        {
            if (!isAttached)
                return;

            // The host of a disposed form is not touched; only the flag is cleared.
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
