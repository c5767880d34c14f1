using System.Windows;
using Melnotro.ConstraintsManager.Module.DxpIntegration;
using Autofac;
using ConstraintsManager.Contracts.DataModels;
using Infrastructure.Messaging.Interfaces;
using DXP;
using RT_ClientServerInterface;

namespace ConstraintsManager.Module.DxpIntegrations;

/// <summary>
/// Hosts a WPF view inside the editor form's WinForms host and ties its lifetime to the form's
/// window handle. The view is attached when the handle is created and removed when the handle is
/// destroyed.
/// </summary>
internal abstract class ConstraintsDocumentEditorViewBase : ServerDocumentEditorView
{
    public ConstraintsDocumentEditorViewBase(
        ConstraintsDocumentEditorForm argForm,
        string argViewName,
        IServerDocument argOwnerDocument)
        : base(argForm, argViewName, argOwnerDocument)
    {
        EditorForm = argForm;
        // Attaching needs a live handle, so the document is bound from the handle events rather
        // than in the constructor.
        EditorForm.HandleCreated += EditorForm_HandleCreated;
        EditorForm.HandleDestroyed += EditorForm_HandleDestroyed;
    }

    private ConstraintsDocumentEditorForm EditorForm { get; }

    public IConstraintDocument? Document
    {
        get => document;
        set
        {
            // Setting the same attached document again does nothing, which avoids rebuilding the
            // view. A new value first detaches the old one.
            if (document == value && (isAttached || value == null))
                return;

            if (document != null)
                DetachConstraintsDocument();

            document = value;

            if (document != null)
                AttachConstraintsDocument();
        }
    }

    protected abstract UIElement CreateView();

    #region Private
    
    private void EditorForm_HandleCreated(object? sender, EventArgs e)
    {
        // The handle can be recreated. Each time, the document is taken from the owner again; if
        // it is the same instance and still attached, the setter returns early.
        Document = (GetOwnerDocument() as ConstraintsServerDocumentBase)?.ConstraintDocument;
    }

    private void EditorForm_HandleDestroyed(object? sender, EventArgs e)
    {
        // The Document field keeps its value here, so a later handle recreation reattaches the
        // same document through the setter.
        if (EditorForm.WpfHost.Child != null)
            DetachConstraintsDocument();
    }

    private void AttachConstraintsDocument()
    {
        // Returns early before a handle exists or when already attached. A document set earlier in
        // that case stays unattached until the setter runs again.
        if (!EditorForm.IsHandleCreated || isAttached)
            return;

        var view = CreateView();

        EditorForm.WpfHost.Child = view;

        // Messages are registered once, and only when the owner exposes a container. The second
        // argument passed to Register is true.
        if (messenger == null && OwnerDocument is ConstraintsServerDocumentBase serverDoc && serverDoc.Container != null)
        {
            messenger = serverDoc.Container.Resolve<IMessenger>();
            messenger.Register<ConstraintsManager.Contracts.Messages.Document.PropertiesChangedMessageBase>(this, true, NotifyViews);
            messenger.Register<ConstraintsManager.Contracts.Messages.Document.DocumentDataChangedMessage>(this, true, SetDocumentModified);
        }

        isAttached = true;
    }

    private void NotifyViews(Contracts.Messages.Document.PropertiesChangedMessageBase message)
    {
        // Only messages that also implement INotification are forwarded to the other views of the
        // owner document.
        if (message is INotification notification)
            OwnerDocument.NotifyViews(notification);
    }

    private void SetDocumentModified(ConstraintsManager.Contracts.Messages.Document.DocumentDataChangedMessage message)
    {
        // Mirrors the data-changed state onto the server document's modified flag.
        OwnerDocument?.SetModified(message.IsChanged);
    }

    private void DetachConstraintsDocument()
    {
        if (!isAttached)
            return;

        // Clearing the host child on a disposed form could throw, so it is skipped. The message
        // registrations are left in place.
        if (!EditorForm.IsDisposed)
            EditorForm.WpfHost.Child = null;

        isAttached = false;
    }
    
    #endregion

    protected override void Dispose(bool disposing)
    {
        // Unhooks the handle events so the form no longer calls back into this view after
        // disposal.
        if (disposing && EditorForm != null)
        {
            EditorForm.HandleCreated -= EditorForm_HandleCreated;
            EditorForm.HandleDestroyed -= EditorForm_HandleDestroyed;
        }

        base.Dispose(disposing);
    }

    private bool isAttached;
    private Infrastructure.Messaging.Interfaces.IMessenger? messenger;
    private IConstraintDocument? document;
}
