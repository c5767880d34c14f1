/*
 * Edits and places schematic ports: resizing, moving, renaming in place and placing from
 * parameters. Each resize helper moves the physical cursor onto the handle worked out from the
 * port's location, width and height, snaps the logical cursor to the grid, then runs an
 * interactive command from the resolved process factory. After a successful placement,
 * UpdateLocationAfterPlace stores the next start location and sets a flag.
 * RunPlacementProcessesAsync uses that flag once, so repeated placements lay ports out in a
 * stepped array. Vertical and horizontal ports swap which axis carries width and height.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.Utils;
using Basic;
using DXP;
using Rt_Schematic;
using RT_ClientServerInterface;
using RT_SchInteractive;
using RT_Workspace;
using SCHInterfaces;
using TLocation = rt_basic.TLocation;

namespace Melnotro.Sch.Commands.Editors;

public class EditorPort : EditorGraphicalObject
{
    // Data member to hold the initial placment location for a port.
    // This is needed for the port array placement logic to work.
    private TLocation fNextPlacementLocation;

    // Reference that is set to true when port array placment is detected and
    // used to do the initial placment logic for the port
    private bool fUpdateInitialLocation;
    
    /// <summary>
    /// The width handle is at the far end of the port: (X, Y + Width) for a vertical port and (X +
    /// Width, Y) for a horizontal one. A horizontal port at (1000, 2000) with width 400 starts the
    /// edit at the gridded form of (1400, 2000). This is also run right after each placement.
    /// </summary>
    private async Task<bool> EditWidthAsync(ISchPort port, ISCH_GraphicalViewInterface view)
    {
        if (port.IsVertical())
        {
            view.SetState_PhysicalCursorXY(port.GetState_Location().X, 
                port.GetState_Location().Y + port.GetState_Width());
        }
        else
        {
            view.SetState_PhysicalCursorXY(
                port.GetState_Location().X + port.GetState_Width(),
                port.GetState_Location().Y);
        }

        var loc = view.GetState_GriddedCursor();
        view.SetState_CursorX(loc.X);
        view.SetState_CursorY(loc.Y);
        var processFactory = IoCProvider.Resolve<IInteractiveProcessFactory>();
        return await RunInteractiveProcessAsync(processFactory.CreateGraphicallyEditPortWidthCmd(view, port), view, true);
    }

    /// <summary>
    /// Starts the width edit with the cursor on the port's own location instead of its far end.
    /// </summary>
    private async Task<bool> EditWidthFromOriginAsync(ISchPort port, ISCH_GraphicalViewInterface view)
    {
        view.SetState_PhysicalCursorXY(port.GetState_Location().X, port.GetState_Location().Y);

        var loc = view.GetState_GriddedCursor();
        view.SetState_CursorX(loc.X);
        view.SetState_CursorY(loc.Y);
        var processFactory = IoCProvider.Resolve<IInteractiveProcessFactory>();
        return await RunInteractiveProcessAsync(processFactory.CreateGraphicallyEditPortWidthFromOriginCmd(view, port), view, true);
    }

    /// <summary>
    /// Puts the cursor at mid-length, half a height to one side: (X + W/2, Y - H/2) for horizontal
    /// ports and (X - H/2, Y + W/2) for vertical ones. The division is integer division, so a
    /// horizontal port at (1000, 2000) with width 400 and height 100 gives (1200, 1950).
    /// </summary>
    private async Task<bool> EditHeightAsync(ISchPort port, ISCH_GraphicalViewInterface view)
    {
        if (port.IsVertical())
        {
            view.SetState_PhysicalCursorXY(
                port.GetState_Location().X - port.GetState_Height() / 2,
                port.GetState_Location().Y + port.GetState_Width() / 2);
        }
        else
        {
            view.SetState_PhysicalCursorXY(
                port.GetState_Location().X + port.GetState_Width() / 2,
                port.GetState_Location().Y - port.GetState_Height() / 2);
        }

        var loc = view.GetState_GriddedCursor();
        view.SetState_CursorX(loc.X);
        view.SetState_CursorY(loc.Y);
        var processFactory = IoCProvider.Resolve<IInteractiveProcessFactory>();
        return await RunInteractiveProcessAsync(processFactory.CreateGraphicallyEditPortHeightCmd(view, port), view, true);
    }

    /// <summary>
    /// Mirrors EditHeightAsync on the other side of the port: (X + W/2, Y + H/2) for horizontal
    /// ports and (X + H/2, Y + W/2) for vertical ones.
    /// </summary>
    private async Task<bool> EditHeightFromOriginAsync(ISchPort port, ISCH_GraphicalViewInterface view)
    {
        if (port.IsVertical())
        {
            view.SetState_PhysicalCursorXY(
                port.GetState_Location().X + port.GetState_Height() / 2,
                port.GetState_Location().Y + port.GetState_Width() / 2);
        }
        else
        {
            view.SetState_PhysicalCursorXY(
                port.GetState_Location().X + port.GetState_Width() / 2,
                port.GetState_Location().Y + port.GetState_Height() / 2);
        }

        var loc = view.GetState_GriddedCursor();
        view.SetState_CursorX(loc.X);
        view.SetState_CursorY(loc.Y);
        var processFactory = IoCProvider.Resolve<IInteractiveProcessFactory>();
        return await RunInteractiveProcessAsync(processFactory.CreateGraphicallyEditPortHeightFromOriginCmd(
                view, port),
            view, true);
    }

    /// <summary>
    /// A vertical port steps X up by its height, capped at sheetSizeX. A horizontal port steps Y
    /// down by its height, floored at 0. For a horizontal port with height 100, Y = 300 gives 200
    /// and Y = 50 gives 0. Without a document or a mini viewer, the cap stays at int.MaxValue.
    /// </summary>
    private void UpdateLocationAfterPlace(ISchPort port)
    {
        // Check to see if port is a mini-viewer port.
        // If it is, set the clamping point to be the size of the mini-viewer
        var sheetSizeX = int.MaxValue;
        var document = port.GetOwnerDocumentExt();
        var schServer = IoCProvider.Resolve<IServerModule>() as ISCHServerInterface;
        if (document != null)
        {
            if (schServer?.GetInterface_MiniViewer() != null)
            {
                sheetSizeX = document.GetState_SheetSizeX();
            }
        }

        // Update the next placement location for the port array
        fNextPlacementLocation = port.GetState_Location();
        if (port.IsVertical())
        {
            fNextPlacementLocation.X = Math.Min(sheetSizeX, fNextPlacementLocation.X + port.GetState_Height());
        }
        else
        {
            fNextPlacementLocation.Y = Math.Max(0, fNextPlacementLocation.Y - port.GetState_Height());
        }

        // The next RunPlacementProcessesAsync call reads this flag and clears it.
        fUpdateInitialLocation = true;
    }

    /// <summary>
    /// Always returns what the base registration produced. The harness type is cleared only when
    /// the workspace, the document at this path and its project all exist, and the project is not a
    /// signal harness project.
    /// </summary>
    protected override IGraphicalObject? RegisterReplicateInContainer(ISCH_GraphicalViewInterface view,
        ISchDocument schDocument, IGraphicalObject? globalObject, IGraphicalObject? container)
    {
        var graphicalObject = base.RegisterReplicateInContainer(view, schDocument, globalObject, container);
        var workspace = IoCProvider.ResolveOptional<IWorkspace>();
        if (workspace == null)
        {
            return graphicalObject;
        }

        var document = workspace.DM_GetDocumentFromPath(schDocument.GetState_DocumentName());
        if (document == null)
        {
            return graphicalObject;
        }

        var project = document.DM_Project();
        if (project != null && (project as ISignalHarnessProject) is null)
        {
            // Non h-project should not have harness connectors or porte any harness connections
            if (graphicalObject is IHarnessTypeHolder harnessTypeHolder)
            {
                harnessTypeHolder.SetState_HarnessType(string.Empty);
            }
        }

        return graphicalObject;
    }

    /// <summary>
    /// Routes a hit on a port handle to a resize. For vertical ports, width and height hits go to
    /// the matching editors. For horizontal ports they cross over: a width hit runs
    /// EditHeightAsync, and the same holds for the from-origin handles. Other hits go to the base;
    /// a non-port returns false.
    /// </summary>
    protected override async Task<bool> EditObjectPropertyAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view,
        TLocation location)
    {
        var port = graphicalObject as ISchPort;
        if (port == null)
        {
            return false;
        }

        var hitResult = view.GetState_HitTestResult(port, location.X, location.Y);

        var retVal = false;
        if (port.IsVertical())
        {
            switch (hitResult)
            {
                case THitTestResult.eHitTest_PortWidth:
                    retVal = await EditWidthAsync(port, view);
                    break;
                case THitTestResult.eHitTest_PortHeight:
                    retVal = await EditHeightAsync(port, view);
                    break;
                case THitTestResult.eHitTest_PortWidthFromOriginL1:
                    retVal = await EditWidthFromOriginAsync(port, view);
                    break;
                case THitTestResult.eHitTest_PortHeightFromOriginL1:
                    retVal = await EditHeightFromOriginAsync(port, view);
                    break;
                default:
                    retVal = await base.EditObjectPropertyAsync(port, view, location);
                    break;
            }
        }
        else
        {
            switch (hitResult)
            {
                case THitTestResult.eHitTest_PortWidth:
                    retVal = await EditHeightAsync(port, view);
                    break;
                case THitTestResult.eHitTest_PortHeight:
                    retVal = await EditWidthAsync(port, view);
                    break;
                case THitTestResult.eHitTest_PortWidthFromOriginL1:
                    retVal = await EditHeightFromOriginAsync(port, view);
                    break;
                case THitTestResult.eHitTest_PortHeightFromOriginL1:
                    retVal = await EditWidthFromOriginAsync(port, view);
                    break;
                default:
                    retVal = await base.EditObjectPropertyAsync(port, view, location);
                    break;
            }
        }

        return retVal;
    }

    /// <summary>
    /// With snap-to-center on, the cursor moves to the port's center and the logical cursor is
    /// refreshed, so the move command starts from the center.
    /// </summary>
    protected override async Task<bool> EditObjectLocationAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
    {
        var port = graphicalObject as ISchPort;
        if (port == null)
        {
            return false;
        }

        if (IoCProvider.Resolve<IPreferences>().Get_SnapToCenter())
        {
            var center = port.GetState_CenterLocation();
            view.SetState_PhysicalCursorXY(center.X, center.Y);
            view.UpdateLogicalCursorPosition();
        }
        var processFactory = ProcessFactory;
        var editLocationCmd = processFactory.GetProcessGraphicallyEditPortLocationCmd(view, port);
        return await RunInteractiveProcessAsync(editLocationCmd, view, true);
    }

    /// <summary>
    /// Puts the port at its start point, lets the user choose a location, then opens a width edit
    /// after a successful drop. In modal mode this runs inline: Failed if no location was chosen,
    /// otherwise Successful or Aborted according to the width edit.
    /// </summary>
    protected override async Task<TPlacementResult> RunPlacementProcessesAsync(IGraphicalObject graphicalObject,
        ISCH_GraphicalViewInterface view)
    {
        var port = graphicalObject as ISchPort;
        if (port == null)
        {
            return TPlacementResult.ePlacementResult_Failed;
        }

        // Update port initial placement location based on port array logic
        if (fUpdateInitialLocation)
        {
            // Move the port to the correct initial start location
            port.MoveByXY(fNextPlacementLocation.X - port.GetState_Location().X,
                fNextPlacementLocation.Y - port.GetState_Location().Y);
            view.SetState_CursorX(fNextPlacementLocation.X);
            view.SetState_CursorY(fNextPlacementLocation.Y);
            // Cleared so only the first placement after UpdateLocationAfterPlace uses the stored
            // location.
            fUpdateInitialLocation = false;
            // Clamping done in SetState_CursorX and SetState_CursorY
        }
        else
        {
            // Moves by the offset between the gridded cursor and the port's location, which puts
            // the port's location on the cursor.
            port.MoveByXY(view.GetState_GriddedCursorX() - port.GetState_Location().X,
                view.GetState_GriddedCursorY() - port.GetState_Location().Y);
        }

        DXP.Utils.StatusBarSetState(2, Utils.HitTabToEditMessage);

        var result = TPlacementResult.ePlacementResult_Failed;

        if (await ChooseObjectLocationForPlacementAsync(graphicalObject, view))
        {
            result = TPlacementResult.ePlacementResult_Successful;
        }

        if (ModalMode)
        {
            if (result == TPlacementResult.ePlacementResult_Successful)
            {
                // Place next object in array and reset array logic data
                Notify_InteractiveEvent((int)TInteractiveEvent.eIE_PlacingAdjustCenter, port);
                UpdateLocationAfterPlace(port);

                // Runs on the port just placed; false turns the result into Aborted.
                var placeResult = await EditWidthAsync(port, view);
                result = placeResult ? TPlacementResult.ePlacementResult_Successful : TPlacementResult.ePlacementResult_Aborted;
            }
        }
        else
        {
            // The first click does the array step and the width edit, then registers a second
            // click whose outcome sets PlacementResult. Aborting the first click sets Failed.
            view.ObjectEditor().RegisterCallback(TInteractiveEvent.eIE_Click,
                new InteractiveEventAsyncActions(async () =>
                    {
                        // port placed, try next
                        Notify_InteractiveEvent((int)TInteractiveEvent.eIE_PlacingAdjustCenter, port);
                        UpdateLocationAfterPlace(port);

                        await EditWidthAsync(port, view);
                        view.ObjectEditor().RegisterCallback(TInteractiveEvent.eIE_Click,
                            new InteractiveEventActions(() => { PlacementResult = TPlacementResult.ePlacementResult_Successful; },
                                () => { PlacementResult = TPlacementResult.ePlacementResult_Aborted; }));
                    },
                    () =>
                    {
                        // outer exit from placement
                        PlacementResult = TPlacementResult.ePlacementResult_Failed;
                    }, view));
            // Pending is returned whatever the location step gave; the callbacks write the real
            // outcome to PlacementResult.
            result = TPlacementResult.ePlacementResult_Pending;
        }

        return result;
    }

    public override bool CanEditTextInPlace(IGraphicalObject graphicalObject)
    {
        return CanEditTextInPlaceBase(graphicalObject);
    }

    /// <summary>
    /// Renames a port by laying a hidden temporary label with its name over it and running a modal
    /// in-place edit on that label. Returns false without editing for a non-port, a port with no
    /// document, or a gridded cursor on the width handle, which leaves that spot to resizing.
    /// </summary>
    protected override async Task<bool> EditObjectTextInPlaceAsync(IGraphicalObject graphicalObject,
        ISCH_GraphicalViewInterface view)
    {
        var port = graphicalObject as ISchPort;
        if (port == null)
        {
            return false;
        }

        var document = port.GetOwnerDocumentExt();
        if (document == null)
        {
            return false;
        }

        var hitCoords = new TLocation
        {
            X = view.GetState_GriddedCursorX(), Y = view.GetState_GriddedCursorY()
        };

        // Find and edit handle position is on.
        var handleCoords = new TLocation();
        // This is the same width-handle position EditWidthAsync uses.
        if (port.IsVertical())
        {
            handleCoords.X = port.GetState_Location().X;
            handleCoords.Y = port.GetState_Location().Y + port.GetState_Width();
        }
        else
        {
            handleCoords.X = port.GetState_Location().X + port.GetState_Width();
            handleCoords.Y = port.GetState_Location().Y;
        }

        if (view.IsPointOnHandle(handleCoords.X, handleCoords.Y, hitCoords))
        {
            return false; // Don't want to in place edit a resizing handle
        }

        #region Label creation

        // The label joins the document only for the edit; the finally block removes it whatever
        // the outcome.
        var labelIntf = (ILabel)ObjectsFactory.Instance.CreateObjectById(TObjectId.eLabel);

        document.AddContainedObject(labelIntf);

        labelIntf.SetState_FontId(port.GetState_FontId());
        labelIntf.SetState_Color(port.GetState_TextColor());
        labelIntf.SetState_Text(port.GetState_Name());
        labelIntf.SetState_EnableDraw(false);

        // Vertical ports get the label at the port location with default size. Horizontal ports
        // get it offset in Y by a fixed amount, with the port's width and a fixed height.
        if (port.IsVertical())
        {
            handleCoords.X = port.GetState_Location().X;
            handleCoords.Y = port.GetState_Location().Y;
            labelIntf.SetState_Location(handleCoords);
        }
        else
        {
            handleCoords.X = port.GetState_Location().X;
            handleCoords.Y = port.GetState_Location().Y - 500000;
            labelIntf.SetState_Location(handleCoords);
            labelIntf.SetState_XSize(port.GetState_Width());
            labelIntf.SetState_YSize(1000000);
        }

        port.SetState_EnableDraw(false);
        port.GraphicallyInvalidate();

        var cmd = ProcessFactory.GetProcessGraphicallyInPlaceEditCmd(view, labelIntf);

        #endregion

        var result = false;
        try
        {
            // Only a true result writes the label text back as the port name; otherwise the old
            // name stays.
            if (await RunModalInteractiveProcessAsync(cmd, view, true))
            {
                result = true;
                port.SetState_Name(labelIntf.GetState_Text());
            }
        }
        finally
        {
            // This runs even if the edit throws. The label is detached and its deletion sent to
            // views, then the port is shown again and the view redrawn.
            document.RemoveContainedObject(labelIntf);
            document.GetState_ViewNotifier().Notify_DeleteGrafObject(labelIntf);

            port.GraphicallyInvalidate();
            port.SetState_EnableDraw(true);
            port.GraphicallyInvalidate();
            view.Redraw();
        }

        return result;
    }

    /// <summary>
    /// Without the case-sensitive substring "Width" in the parameters, the width is adjusted before
    /// the base placement and an interactive width edit decides the result afterwards. With it, the
    /// base result alone decides. A base failure returns false before any width edit.
    /// </summary>
    protected override async Task<bool> PlaceParametricallyAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view,
        string parameters)
    {
        var port = graphicalObject as ISchPort;
        if (port == null)
        {
            return false;
        }

        if (!parameters.Contains("Width"))
        {
            port.AdjustWidth();
        }

        if (!await base.PlaceParametricallyAsync(graphicalObject, view, parameters))
        {
            return false;
        }

        return parameters.Contains("Width") || await EditWidthAsync(port, view);
    }
}
