/*
 * Base editor view that binds a constraint document to a ConstraintsDocumentEditorForm. Creating
 * the form's window handle loads the owner server document's ConstraintDocument through the
 * Document setter, which detaches any previous document and attaches the new one. Destroying the
 * handle detaches without clearing the field, so a later handle creation re-attaches the same
 * document. While attached, context changes mark the owner document modified.
 */
using Melnotro.Infrastructure.Interfaces;
using Infrastructure.Messaging.Interfaces;
using RT_ClientServerInterface;
using System;
using System.Windows;
using System.Windows.Forms;

namespace Melnotro.ConstraintsManager.Module.DxpIntegration;

/// <summary>
/// Provides the base implementation for the constraints document editor view.
/// </summary>
/// <inheritdoc />
public abstract partial class ConstraintsDocumentEditorViewBase : DXP.ServerDocumentEditorView
{
    private  bool                                     isAttached;
    private  IMessenger                               messenger;
    private  Melnotro.ConstraintsManager.Abstractions.IConstraintDocument document;

    protected ConstraintsDocumentEditorViewBase(ConstraintsDocumentEditorForm argForm, string argViewName, IServerDocument argOwnerDocument)
        : base(argForm, argViewName, argOwnerDocument)
    {
        EditorForm = argForm;

        EditorForm.HandleCreated += EditorForm_HandleCreated;
        EditorForm.HandleDestroyed += EditorForm_HandleDestroyed;
    }

    private ConstraintsDocumentEditorForm EditorForm { get; }

    public Melnotro.ConstraintsManager.Abstractions.IConstraintDocument Document
    {
        get => document;

        // Trace: with the same non-null document but isAttached false, the guard passes. Detach
        // then returns at once and the document is attached again, which is how a recreated handle
        // restores the view.
        set
        {
            // Re-assigning the same attached document does nothing, so it is not detached and re-attached.
            if (document == value && (isAttached || value == null))
            {
                return;
            }

            if (document != null)
            {
                DetachConstraintsDocument();
            }
            document = value;
            if (document != null)
            {
                AttachConstraintsDocument();
            }
        }
    }

    private void EditorForm_HandleCreated(object sender, EventArgs e)
    {
        // If the owner document is not a ConstraintsServerDocumentBase, Document becomes null and
        // any attached document is detached.
        var constraintsDocument = GetOwnerDocument() as ConstraintsServerDocumentBase;
        Document = constraintsDocument?.ConstraintDocument;
    }

    private void EditorForm_HandleDestroyed(object sender, EventArgs e)
    {
        // Only detaches while a WPF child is shown; the document field is kept for re-attachment
        // on the next HandleCreated.
        if (EditorForm.WpfHost.Child != null)
        {
            DetachConstraintsDocument();
        }
    }

    protected abstract UIElement CreateView();

    private void SetDocumentModified(ConstraintsManager.UI.Messages.DocumentDataChangedMessage message)
    {
        // Mirrors the message's Changed flag, so this overload can also clear the modified state;
        // the context-change overload below only ever sets it.
        OwnerDocument?.SetModified(message.Changed);
    }

    private void SetDocumentModified(IDocumentContext sender, DocumentContextChangedEventArgs args)
    {
        OwnerDocument?.SetModified(true);
    }

    private void DetachConstraintsDocument()
    {
        // Returns at once when nothing is attached, so a second detach, or a detach before any
        // attach, does nothing.
        if (!isAttached)
        {
            return;
        }

        Document.DocumentContext.OnContextChanged -= SetDocumentModified;

        if (EditorForm.IsDisposed == false)
        {
            // Clearing the child raises the form's ChildChanged, which removes the form's KeyDown
            // handler from the old view.
            EditorForm.WpfHost.Child = null;
        }
        // Runs after the view is removed and before isAttached is reset.
        OnDetached();
        isAttached = false;
    }

    partial void OnDetached();

    protected override void Dispose(bool disposing)
    {
        // Unhooks the form's handle events only on explicit disposal, so the form no longer calls
        // back into a disposed view.
        if (disposing && EditorForm != null)
        {
            EditorForm.HandleCreated -= EditorForm_HandleCreated;
            EditorForm.HandleDestroyed -= EditorForm_HandleDestroyed;
        }

        base.Dispose(disposing);
    }
}
