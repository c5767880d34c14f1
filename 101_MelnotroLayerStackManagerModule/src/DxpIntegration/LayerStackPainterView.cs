/*
 * Paints a stackup document inside a WinForms form by hosting a WPF view in the form's
 * ElementHost. Attaching needs two things: a document and a created window handle. Whichever
 * arrives last triggers the attach. The Document setter and the HandleCreated/HandleDestroyed
 * handlers keep the hosted view in step with both. Each attach builds a fresh per-document UI
 * container bound to the form's window, and each detach disposes it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms.Integration;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Composition;
using Melnotro.Infrastructure.Wpf.Services;
using Melnotro.Infrastructure.Wpf.Generic.Model;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.Module.Views;
using Melnotro.LayerStackManager.Views.ViewModels;
using DXP;
using RT_ClientServerInterface;
using RT_PCB;

namespace Melnotro.LayerStackManager.Module.DxpIntegration;

public class LayerStackPainterView : ExternalForm, IPCB_LayerStackupDocumentPainterView
{
    private IStackupDocumentInternal document;
    private IDIContainer documentUIContainer;

    public LayerStackPainterView(LayerStackPainterForm argForm) 
        : base(argForm)
    {
        PainterForm = argForm;
        PainterForm.HandleCreated += PainterForm_HandleCreated;
        PainterForm.HandleDestroyed += PainterForm_HandleDestroyed;
    }

    /// <summary>
    /// Clearing Document after the base disposal detaches the hosted view and disposes its UI
    /// container.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);

        if (disposing)
        {
            Document = null;
        }
    }

    private LayerStackPainterForm PainterForm { get; }

    /// <summary>
    /// Covers a document that was set before the handle existed, when AttachStackupDocument
    /// returned early. The Child check prevents a second attach.
    /// </summary>
    private void PainterForm_HandleCreated(object sender, EventArgs e)
    {
        if (Document != null)
        {
            if (PainterForm.WpfHost.Child == null)
            {
                AttachStackupDocument();
            }
        }
    }

    private void PainterForm_HandleDestroyed(object sender, EventArgs e)
    {
        if (PainterForm.WpfHost.Child != null)
        {
            DetachStackupDocument();
        }
    }

    /// <summary>
    /// Swapping documents always detaches the old one before the new one is stored. Setting the
    /// same instance again does nothing. Setting null just detaches.
    /// </summary>
    private IStackupDocumentInternal Document
    {
        get => document;
        set
        {
            if (document != value)
            {
                if (document != null)
                {
                    DetachStackupDocument();
                }
                document = value;
                if (document != null)
                {
                    AttachStackupDocument();
                }
            }
        }
    }

    private void AttachStackupDocument()
    {
        // Without a handle there is no window to bind the UI container to.
        // PainterForm_HandleCreated finishes the attach later.
        if (!PainterForm.IsHandleCreated)
        {
            return;
        }
        
        documentUIContainer = UIHelper.CreateDocumentUIContainer(Document, new WindowReference(PainterForm.Handle));
        // The painter only displays the document, so the stackup is switched to read-only whenever
        // it is attached here.
        Document.SetReadOnlyMode();

        var view = CreateView();
        // The DI container is set on the view before it becomes the host's child, so it is
        // available once the view is in the WPF tree.
        UIContainer.SetDIContainer(view, documentUIContainer);
        PainterForm.WpfHost.Child = view;
    }

    private void DetachStackupDocument()
    {
        PainterForm.WpfHost.Child = null;
        documentUIContainer?.Dispose();
        documentUIContainer = null;
    }

    private UIElement CreateView() => new Views.LayerStackPainterView();

    /// <summary>
    /// Anything that is not an LsmDocumentBase, or is null, clears Document and so detaches the
    /// current view.
    /// </summary>
    void IPCB_LayerStackupDocumentPainterView.SetState_DocumentToPaint([In, MarshalAs(UnmanagedType.Interface)]  IServerDocument argDocument) => 
        Document = (argDocument as LsmDocumentBase)?.StackupDocument;

    void IPCB_LayerStackupDocumentPainterView.Refresh() => PainterForm.Refresh();
}
