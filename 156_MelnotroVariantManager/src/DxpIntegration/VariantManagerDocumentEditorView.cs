/*
 * Connects a DXP document view to the WPF content of its editor form and follows the lifetime of
 * the form's native handle. When the handle is created, the view takes the owner server document's
 * Document through the Document property, which detaches the previous document and attaches the
 * new one; when the handle is destroyed, the view detaches. UnloadData and Dispose both unhook the
 * handle events. SetBounds forwards resizing only while a document is attached and only when the
 * size really changes.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Interop;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.Messages;
using Melnotro.VariantManager.UI.Messages;
using Melnotro.VariantManager.UI.Views;
using Melnotro.Controls.Wpf;
using Melnotro.VariantManager.UI.ViewModels;
using Autofac;
using Infrastructure.Messaging.Interfaces;
using RT_ClientServerInterface;
using WinFormsPanel = System.Windows.Forms.Panel;

namespace Melnotro.VariantManager.DxpIntegration;

internal partial class VariantManagerDocumentEditorView : DXP.ServerDocumentEditorView
{
    private bool isAttached;
    private IMessenger messenger;
    private IVariantManagerDocument document;
    public VariantManagerDocumentEditorView(VariantManagerDocumentEditorForm argForm, string argViewName, IServerDocument argOwnerDocument)
        : base(argForm, argViewName, argOwnerDocument)
    {
        EditorForm = argForm;

        EditorForm.HandleCreated += EditorForm_HandleCreated;
        EditorForm.HandleDestroyed += EditorForm_HandleDestroyed;
    }

    /// <summary>
    /// Wraps DXP ServerDocView.ServerEditorForm property.
    /// </summary>
    private VariantManagerDocumentEditorForm EditorForm { get; }

    private IVariantManagerDocument Document
    {
        get => document;
        // Assigning the same instance does nothing; otherwise the old document is detached before
        // the field changes and the new one attached after it, and assigning null only detaches.
        set
        {
            if (document == value)
            {
                return;
            }

            if (document != null)
            {
                DetachVariantManagerDocument();
            }

            document = value;

            if (document != null)
            {
                AttachVariantManagerDocument();
            }
        }
    }
    
    private void EditorForm_HandleCreated(object sender, EventArgs e)
    {
        // The cast yields null when the owner is not a VariantManagerServerDocument, which sends
        // control to the setter and detaches any current document.
        var ownerDocument = (GetOwnerDocument() as VariantManagerServerDocument)?.Document;
        if (ownerDocument != null && ownerDocument == document)
        {
            // Same document kept across a handle recreation; only the view needs reattaching.
            AttachVariantManagerDocument();
        }
        else
        {
            Document = ownerDocument;
        }
    }

    private void EditorForm_HandleDestroyed(object sender, EventArgs e)
    {
        // Detaching only when a child is hosted skips the layout work for views that never
        // attached.
        if (EditorForm.WpfHost.Child != null)
        {
            DetachVariantManagerDocument();
        }
    }

    private void SetDocumentModified(DocumentDataChangedMessage message)
    {
        OwnerDocument?.SetModified(message.Changed);
    }

    private UIElement CreateView()
    {
        // When the owner is not a VariantManagerServerDocument, the view model is null and
        // MainDocumentView is built with null.
        var documentViewModel = (OwnerDocument as VariantManagerServerDocument)?.Container
            .Resolve<IMainViewModel>();

        var view = new MainDocumentView(documentViewModel);

        view.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri("pack://application:,,,/Melnotro.VariantManager.UI;component/Resources/Resources.xaml") });

        return view;
    }
    
    private void DetachVariantManagerDocument()
    {
        // Guarded by isAttached, so repeated calls from HandleDestroyed and from the Document
        // setter do nothing after the first.
        if (!isAttached)
        {
            return;
        }

        EditorForm.SuspendLayout();
        try
        {
            if (!EditorForm.IsDisposed)
            {
                // On a disposed form the child stays in place, yet isAttached is still cleared so
                // that later detach calls return early.
                EditorForm.WpfHost.Child = null;
            }
            isAttached = false;
        }
        finally
        {
            EditorForm.ResumeLayout();
        }
    }
    
    /// <summary>
    /// Clear the data of Variant Manager document view.
    /// </summary>
    public void UnloadData()
    {
        // Clears the field directly rather than through Document, so no detach runs here.
        document = null;

        EditorForm.HandleCreated -= EditorForm_HandleCreated;
        EditorForm.HandleDestroyed -= EditorForm_HandleDestroyed;

        if (EditorForm.WpfHost.Child is MainDocumentView mainDocumentView)
        {
            mainDocumentView.UnloadData();
        }

        WinFormsExtenstions.DetachDevExpressMessageFilter();
    }

    #region Miscellaneous

    protected override void Dispose(bool disposing)
    {
        if (EditorForm != null)
        {
            EditorForm.HandleCreated -= EditorForm_HandleCreated;
            EditorForm.HandleDestroyed -= EditorForm_HandleDestroyed;
            EditorForm.Dispose();
        }

        base.Dispose(disposing);
    }

    public override void SetBounds(int argLeft, int argTop, int argWidth, int argHeight)
    {
        // Size changes that arrive while no document is attached are dropped, and so are calls
        // that only move the view without resizing it.
        if (isAttached && (argWidth != EditorForm.ClientRectangle.Width || argHeight != EditorForm.ClientRectangle.Height))
        {
            base.SetBounds(argLeft, argTop, argWidth, argHeight);
        }
    }

    #endregion
}
