using Autofac;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.Module.DxpIntegration;

/// <summary>
/// Attaching a document puts the view that CreateView makes on the editor form and follows the
/// document's changes into the owner document's modified flag (the document context's changes and
/// the views' data-changed messages); detaching drops both.
/// </summary>
public abstract partial class ConstraintsDocumentEditorViewBase
{
    private void AttachConstraintsDocument()
    {
        if (isAttached)
        {
            return;
        }

        EditorForm.WpfHost.Child = CreateView();
        Document.DocumentContext.OnContextChanged += SetDocumentModified;
        messenger = (OwnerDocument as ConstraintsServerDocumentBase)?.Container?.Resolve<IMessenger>();
        messenger?.Register<ConstraintsManager.UI.Messages.DocumentDataChangedMessage>(this, SetDocumentModified);
        isAttached = true;
    }

    partial void OnDetached()
    {
        messenger?.Unregister<ConstraintsManager.UI.Messages.DocumentDataChangedMessage>(this);
        messenger = null;
    }
}
