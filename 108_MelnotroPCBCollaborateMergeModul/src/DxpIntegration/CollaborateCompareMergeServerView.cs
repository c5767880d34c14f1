using System;
using Melnotro.PCB.CollaborateMerge.Module.Repository;
using DXP;
using MergeInterfaces;
using PCBInterfaces;
using RT_ClientServerInterface;

namespace Melnotro.PCB.CollaborateMerge.Module.DxpIntegration;

/// <summary>
/// Panel view that forwards host merge-view callbacks to the repository and reports whether the
/// panel is available in the current context.
/// </summary>
internal class CollaborateCompareMergeServerView : ServerPanelView, IContextServerView, IPCBMergeView
{
    private readonly CollaborateMergeRepository repository;
    private bool lastAvailablePanelState;

    public CollaborateCompareMergeServerView(ServerPanelForm argFrm, string argViewName, CollaborateMergeRepository repository, string argCaption)
        : base(argFrm, argViewName, argCaption)
    {
        this.repository = repository;
    }

    /// <summary>
    /// Ignores the document and project kinds and answers with the last state set through
    /// SetLastAvailableState, which starts as false.
    /// </summary>
    public bool SupportsContext(string argDocumentKind, string argProjectKind)
    {
        return lastAvailablePanelState;
    }


    #region 八 PCBMergeViewInterface functions 八
    /// <summary>
    /// Called prior to an update one a primitive
    /// </summary>
    public void Notify_BeginUpdatePrimitive()
    {
        // Opens a primitive update batch; NotifyEndUpdatePrimitive should follow each call.
        repository.NotifyBeginUpdatePrimitive();
    }

    /// <summary>
    /// Called if one primitive was updated
    /// </summary>
    /// <param name="argPrimitive">The primitive currently updated.</param>
    public void Notify_UpdatePrimitive(IPCB_Primitive3 argPrimitive)
    {
        repository.NotifyUpdatePrimitive(argPrimitive);
    }

    /// <summary>
    /// Called after an update
    /// </summary>
    public void Notify_EndUpdatePrimitive()
    {
        repository.NotifyEndUpdatePrimitive();
    }

    /// <summary>
    /// Called in order to notify the view that show difference overlay has changed
    /// </summary>
    public void Notify_ShowDifferenceOverlayChange()
    {
        repository.NotifyShowDifferenceOverlayChange();
    }

    public void Notify_WorkInProgressChanged()
    {
        repository.NotifyWorkInProgressChanged();
    }

    /// <summary>
    /// Sets the boards differencies.
    /// </summary>
    /// <param name="argBoardDifferences"></param>
    public void SetBoardDifferences(nint argBoardDifferences)
    {
        repository.SetBoardDifferences(argBoardDifferences);
    }

    /// <summary>
    /// Gets the boards differences.
    /// </summary>
    /// <returns>Differences or null</returns>
    public IDifferences? GetBoardDifferences()
    {
        return repository.GetBoardDifferences();
    }

    /// <summary>
    /// Call this method when the user presses the differences next UI button/icon
    /// </summary>
    public void DifferenceNavigateNext()
    {
        repository.DifferenceNavigateNext();
    }

    /// <summary>
    /// Call this method when the user presses the differences previous UI button/icon
    /// </summary>
    public void DifferenceNavigatePrevious()
    {
        repository.DifferenceNavigatePrevious();
    }

    /// <summary>
    /// Returns true if the difference view is active which means if the show difference overlay overlay box is checked
    /// </summary>
    /// <returns>True or False</returns>
    public bool IsDifferenceViewActive()
    {
        return repository.IsDifferenceViewActive();
    }

    public void ToggleResolvedInHighlightedTiles()
    {
        repository.ToggleResolvedInHighlightedTiles();
    }

    #endregion

    /// <summary>
    /// The repository is told the panel is shown only after the base has created the window.
    /// </summary>
    public override void ParentWindowCreated()
    {
        base.ParentWindowCreated();
        repository.NotifyPanelShowHide(true);
    }

    /// <summary>
    /// The repository is told the panel is hidden before the base tears the window down, so it does
    /// not act on a destroyed window.
    /// </summary>
    public override void ParentWindowDestroyed()
    {
        repository.NotifyPanelShowHide(false);
        base.ParentWindowDestroyed();
    }


    /// <summary>
    /// Only changes what SupportsContext reports next; nothing else is refreshed here.
    /// </summary>
    public void SetLastAvailableState(bool state)
    {
        lastAvailablePanelState = state;
    }
}
