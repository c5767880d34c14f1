using Melnotro.VariantManager.Contracts.Messages;
using Autofac;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.VariantManager.DxpIntegration;

internal partial class VariantManagerDocumentEditorView
{
    /// <summary>
    /// Shows the document's view in the form's WPF host (the counterpart of
    /// DetachVariantManagerDocument) and, once, follows the document's data changes into the owner
    /// document's modified flag.
    /// </summary>
    private void AttachVariantManagerDocument()
    {
        if (isAttached)
        {
            return;
        }

        if (messenger == null && (OwnerDocument as VariantManagerServerDocument)?.Container is { } container)
        {
            messenger = container.Resolve<IMessenger>();
            messenger.Register<DocumentDataChangedMessage>(this, SetDocumentModified);
        }

        EditorForm.SuspendLayout();
        try
        {
            EditorForm.WpfHost.Child = CreateView();
            isAttached = true;
        }
        finally
        {
            EditorForm.ResumeLayout();
        }
    }
}
