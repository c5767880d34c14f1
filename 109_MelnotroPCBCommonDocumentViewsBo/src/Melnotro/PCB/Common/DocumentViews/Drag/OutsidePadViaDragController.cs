/*
 * Starts a native drag-and-drop of pad/via templates when the mouse leaves the view, and cancels
 * it when the mouse comes back. SetDragObjects must run first: it builds the native list from each
 * template's object address. ChangeMouseState then acts only on a real state change, and only when
 * that list holds items. The list and the last mouse state are kept between calls.
 */
using System.Collections.Generic;
using Melnotro.PCB.Common.DocumentViews.Models;
using PadViaLibraryDragDrop;
using RT_ClientServerInterface;

namespace Melnotro.PCB.Common.DocumentViews.Drag;

public class OutsidePadViaDragController : IDragController<PadViaTemplate>
{

    private readonly IGUIManager nativeGuiManager;
    private IDragDropPadViaTemplateList dragList;
    private MouseState mouseState;

    public OutsidePadViaDragController(IGUIManager nativeGuiManager)
    {
        this.nativeGuiManager = nativeGuiManager;
    }

    public void SetDragObjects(IEnumerable<IDragObject<PadViaTemplate>> dragObjects)
    {
        // Each call replaces the previous list rather than adding to it.
        dragList = Base.PcbDotNetHelpers.Factory.CreateDragDropPadViaTemplateList();
        foreach (var dragObject in dragObjects)
        {
            var instanceAddress = dragObject.Value.PcbPadViaTemplate.I_ObjectAddress();
            dragList.InsertTemplate(instanceAddress);
        }
    }

    public void ChangeMouseState(MouseState state)
    {
        // Repeated reports of the same state do nothing, so leaving the view once starts one drag.
        if (mouseState == state)
        {
            return;
        }

        mouseState = state;
        // mouseState is updated before this check. If the mouse left while the list was empty, a
        // later ChangeMouseState(Outside) returns early and starts no drag.
        if (dragList == null || dragList.GetState_Count() == 0)
        {
            return;
        }

        switch (mouseState)
        {
            case MouseState.Inside:
                CancelDragAndDrop();
                break;
            case MouseState.Outside:
                BeginDragAndDrop();
                break;
        }
    }

    private void CancelDragAndDrop()
    {
        dragList.SetCancelDragDrop(true);
    }

    private void BeginDragAndDrop()
    {
        // Clears any cancel flag set by an earlier return inside, so the same list can be dragged
        // again.
        dragList.SetCancelDragDrop(false);
        nativeGuiManager.BeginDragDrop(dragList);
    }
}
