using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Services;
using RT_ClientServerInterface;
using Rt_Comments.Interfaces;
using System.Runtime.InteropServices;

namespace Melnotro.Comments.Contracts;

/// <summary>
/// Adapter between the Comments Gui and a document's graphical comment layer; every request is
/// dropped until a layer is set through IGraphicalLayerCommentedDocument.
/// </summary>
public class GdiCommentedDocument : ICommentedDocument2, IGraphicalLayerCommentedDocument
{
    /// <summary>
    /// Stays null until SetGraphicalLayer is called; each forwarding method checks it before use.
    /// </summary>
    private ICommentsGraphicalLayer? graphicalLayer;

    public GdiCommentedDocument(RT_ClientServerInterface.IServerDocument serverDocument)
    {
        ServerDocument = serverDocument;
    }

    public IServerDocument ServerDocument { get; }

    #region ICommentedDocument2 impl
    // These methods are called by the Comments Gui (or it's Scripts callee) and should ask the
    // GDI (Graphical Document Interface) to take some action. This usually means telling the GDI
    // to delegate the request to the currently active group.

    /// <summary>
    /// Requests the current group to add a comment thread to the document's layer.
    /// </summary>
    /// <param name="argThread">The comment thread to add.</param>
    /// <remarks>
    /// Called by the Comments Gui (or its Script callee) when it needs to add a new comment thread.
    /// </remarks>
    public void AddCommentThread([In] [MarshalAs(UnmanagedType.Interface)] ICommentThread argThread)
    {
        // Before a layer is attached the request is silently ignored, so the Gui gets no error for
        // a document whose layer is not yet configured.
        if (!GraphicalLayerConfiguredGuard())
        {
            return;
        }

        // The null-forgiving operator relies on the guard just above; moving this call before the
        // guard would allow a null dereference.
        this.graphicalLayer!.AddCommentThread(argThread);
    }

    /// <summary>
    /// Requests the current group to clear the currently active comment thread.
    /// </summary>
    /// <remarks>
    /// Called by the Comments Gui (or its Script callee) when it needs to clear the currently
    /// active comment thread from the documents layer.
    /// </remarks>
    public void ClearActiveCommentThread()
    {
        if (!GraphicalLayerConfiguredGuard())
        {
            return;
        }

        this.graphicalLayer!.ClearActiveCommentThread();
    }

    /// <summary>
    /// Requests the current group to remove all comment threads from the documents layer.
    /// </summary>
    /// <remarks>
    /// Called by the Comments Gui (or its Script callee) when it needs to clear all comment
    /// threads from the documents layer.
    /// </remarks>
    public void ClearCommentThreads()
    {
        if (!GraphicalLayerConfiguredGuard())
        {
            return;
        }

        this.graphicalLayer!.ClearCommentThreads();
    }

    /// <summary>
    /// Requests the current group to tell the Comments Gui whether or not a comment thread has
    /// already been added to the documents layer.
    /// </summary>
    /// <param name="argThreadId">The GUID of the comment thread (not its design-object's GUID).</param>
    /// <returns><c>True</c> if the comment thread has already been added to the view's layer, otherwise <c>False</c>.</returns>
    /// <remarks>
    /// Called by the Comments Gui (or its Script callee) when it needs to know whether a comment
    /// thread has already been added to the documents layer.
    /// </remarks>
    [return: MarshalAs(UnmanagedType.I1)]
    public bool IsCommentThreadAdded([In] [MarshalAs(UnmanagedType.BStr)] string argThreadId)
    {
        if (!GraphicalLayerConfiguredGuard())
        {
            // Without a layer nothing can have been added, so false is the consistent answer for
            // an unconfigured document.
            return false;
        }

        return this.graphicalLayer!.IsCommentThreadAdded(argThreadId);
    }

    /// <summary>
    /// Requests the current group to remove a comment thread from the documents layer.
    /// </summary>
    /// <param name="argThreadId">The GUID of the comment thread (not its design-object's GUID).</param>
    /// <remarks>
    /// Called by the Comments Gui (or its Script callee) when it needs to remove a comment thread
    /// from the documents layer.
    /// </remarks>
    public void RemoveCommentThread([In] [MarshalAs(UnmanagedType.BStr)] string argThreadId)
    {
        if (!GraphicalLayerConfiguredGuard())
        {
            return;
        }

        this.graphicalLayer!.RemoveCommentThread(argThreadId);
    }

    /// <summary>
    /// Requests the current group to set the Document's active comment thread.
    /// </summary>
    /// <param name="argThreadId">The GUID of the comment thread (not its design-object's GUID).</param>
    /// <param name="argShowPopup">Whether or not to automatically open up the popup screen on the active comment thread</param>
    /// <remarks>Only one comment thread can be active in the GDI at any given time.</remarks>
    public void SetActiveCommentThread([In] [MarshalAs(UnmanagedType.BStr)] string argThreadId, [MarshalAs(UnmanagedType.I1)] bool argShowPopup)
    {
        // Ignored when no layer is set, so no thread becomes active and no popup is shown.
        if (!GraphicalLayerConfiguredGuard())
        {
            return;
        }

        this.graphicalLayer!.SetActiveCommentThread(argThreadId, argShowPopup);
    }

    /// <summary>
    /// Requests the current group to set the Document's active comment thread and set the popup
    /// screen's position.
    /// </summary>
    /// <param name="argThreadId">The GUID of the comment thread (not its design-object's GUID).</param>
    /// <param name="argX">The X value for the view to display the comment thread's popup form.</param>
    /// <param name="argY">The Y value for the view to display the comment thread's popup form.</param>
    /// <remarks>Only one comment thread can be active in the GDI at any given time.</remarks>
    public void SetActiveCommentThreadShowPopup([In] [MarshalAs(UnmanagedType.BStr)] string argThreadId, int argX, int argY)
    {
        if (!GraphicalLayerConfiguredGuard())
        {
            return;
        }

        this.graphicalLayer!.SetActiveCommentThreadShowPopup(argThreadId, argX, argY);
    }

    /// <summary>
    /// Requests the current group to reset the entire document's layer as well as
    /// the Gui's treeview with new comment threads.
    /// </summary>
    /// <param name="argThreads">A list of comment threads.</param>
    public void SetCommentThreads([In] [MarshalAs(UnmanagedType.Interface)] ICommentThreadList argThreads)
    {
        // When no layer is attached the list is dropped rather than kept, so a layer attached
        // later starts without these threads.
        if (!GraphicalLayerConfiguredGuard())
        {
            return;
        }

        this.graphicalLayer!.SetCommentThreads(argThreads);
    }

    /// <summary>
    /// Requests the current group to update a comment thread within the documents layer.
    /// </summary>
    /// <param name="argThread">The comment thread to update.</param>
    /// <remarks>
    /// Called by the Comments Gui (or its Script callee) when it needs to update a comment thread.
    /// </remarks>
    public void UpdateCommentThread([In] [MarshalAs(UnmanagedType.Interface)] ICommentThread argThread)
    {
        if (!GraphicalLayerConfiguredGuard())
        {
            return;
        }

        this.graphicalLayer!.UpdateCommentThread(argThread);
    }
    #endregion

    /// <summary>
    /// Implemented explicitly, so the layer can only be set through the
    /// IGraphicalLayerCommentedDocument interface and not through the class's public surface.
    /// Calling it again replaces the earlier layer.
    /// </summary>
    void IGraphicalLayerCommentedDocument.SetGraphicalLayer(ICommentsGraphicalLayer graphicalLayer)
    {
        this.graphicalLayer = graphicalLayer;
    }

    /// <summary>
    /// True once a layer has been attached; checking this is the one precondition shared by every
    /// ICommentedDocument2 method.
    /// </summary>
    private bool GraphicalLayerConfiguredGuard()
        => this.graphicalLayer != null;
}
