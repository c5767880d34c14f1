/*
 * Runs one interactive schematic command: it tracks the cursor, mouse buttons and modifier keys,
 * and decides when the command ends by reaching its goal or by being cancelled. The host calls
 * Init, then sends mouse, key and Draw calls, polls IsDone, and finally calls Finish. Subclasses
 * add behavior through the virtual hooks (OnInit, AddCreationParams, DrawInverted, ApplyToObject
 * and others). Held right or middle buttons become click-and-hold pan or zoom on the view. Holding
 * Ctrl sets the document snap grid to 1 until Ctrl is released or Finish runs. Cursor state can be
 * saved to compact JSON and restored from it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melnotro.Dxp.Classes.Utils.Dynamics;
using Melnotro.Edp.Classes;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Interfaces.Compilation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using rt_basic;
using RT_ClientServerInterface;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Interactive;

public class CmdBase : ICmd
{
    /// <summary>
    /// Set on right-button press and cleared on release; while set, mouse moves drive panning or
    /// zooming instead of the command.
    /// </summary>
    private bool rmbDown;
    private bool mmbDown;
    /// <summary>
    /// Environment.TickCount at the right-button press, compared with ClickTime to tell a quick
    /// click from a hold.
    /// </summary>
    private int rmbDownTime;
    private bool isAborted;
    private bool goalAchieved;
    /// <summary>
    /// True while a click-and-hold zoom or drag is open on the view, so EndZoomOrPan only closes
    /// one that was started.
    /// </summary>
    private bool inZoomOrPan;
    private bool isGridOverriden;
    /// <summary>
    /// Document snap grid size saved by BeginOverrideSnapGrid and put back by EndOverrideSnapGrid.
    /// </summary>
    private int gridSizeSaved;
    private readonly CommandRunner.EventHandlersList handlers;

    public ISCH_GraphicalViewInterface SchView { get; }
    public ISchDocument SchDocument { get; }
    public TLocation LastCursorLocation { get; private set; }
    public bool CtrlDown { get; private set; }
    public bool AltDown { get; private set; }
    public bool ShiftDown { get; private set; }

    /// <summary>
    /// Half the system double-click time; with a 500 ms setting, a right button released within 250
    /// ms counts as a click.
    /// </summary>
    private int ClickTime => SystemInformation.DoubleClickTime / 2;

    protected bool RedrawNeeded { get; set; }

    /// <summary>
    /// Builds the alternate class name accepted by CanSetStateFromString, e.g. "PlaceWireCmd" gives
    /// "TProcessPlaceWire" and "Move" gives "TProcessMove".
    /// </summary>
    public static string GetDelphiTypeName(string name)
    {
        // removing "Cmd" from the name if present
        var originalName = name.EndsWith("Cmd", StringComparison.OrdinalIgnoreCase) ? name.Remove(name.Length - 3) : name;
        // prepending "TProcess" to the name
        return $"TProcess{originalName}";
    }

    public static ISchDocument SchDocumentFromGraphicalInterface(ISCH_GraphicalViewInterface schView)
    {
        if (schView is null)
        {
            return null;
        }

        // The wrapper is disposed when the method returns, after GetIData has been read; the
        // result is null when the owner document is not an ISCH_DocumentInterface.
        using var docWrapper = new ComWrapperExt<IServerDocument>(schView.GetOwnerDocument(), schView);
        return (docWrapper.Value as ISCH_DocumentInterface)?.GetIData();
    }

    public CmdBase(ISCH_GraphicalViewInterface schView)
    {
        IoCProvider.Resolve<ISchematicUtils>().CmdLogger().BeginCmd(GetType().Name);
        SchView = schView;
        SchDocument = SchDocumentFromGraphicalInterface(schView);
        RedrawNeeded = true;
        handlers = new CommandRunner.EventHandlersList(schView);
        // Starts from the view's current cursor so creation params and snapping are valid before
        // any mouse event arrives.
        LastCursorLocation = schView.GetState_Cursor();
    }

    /// <summary>
    /// Produces single-line JSON such as {"Class":"MoveCmd","X":100,"Y":200,"ClickAndHold":false},
    /// which SetStateFromString can read back.
    /// </summary>
    public string GetCreationParams()
    {
        var dataObject = new JObject();
        AddCreationParams(dataObject);
        return dataObject.ToString(Formatting.None);
    }

    protected virtual void AddCreationParams(JObject dataObject)
    {
        var location = LastCursorLocation;
        dataObject.Add("Class", GetType().Name);
        dataObject.Add('X'.ToString(), location.X);
        dataObject.Add('Y'.ToString(), location.Y);
        dataObject.Add("ClickAndHold", IoCProvider.Resolve<ISchematicUtils>().GetProcessLaunchedByClickAndHold());
    }

    /// <summary>
    /// Any parse or conversion exception is swallowed and reported as false, so bad input never
    /// escapes as an error.
    /// </summary>
    public bool SetStateFromString(string argState)
    {
        try
        {
            var dataObject = JObject.Parse(argState);
            if (!CanSetStateFromString(dataObject))
            {
                return false;
            }

            return SetStateFromObject(dataObject);
        }
        catch (Exception)
        {
        }

        return false;
    }

    /// <summary>
    /// Checks the class again because this virtual method can be called directly; missing X or Y
    /// rejects the state without moving anything.
    /// </summary>
    public virtual bool SetStateFromObject(JObject dataObject)
    {
        if (!CanSetStateFromString(dataObject))
        {
            return false;
        }

        var x = dataObject['X'.ToString()]?.ToObject<int>();
        var y = dataObject['Y'.ToString()]?.ToObject<int>();
        if (!x.HasValue || !y.HasValue)
        {
            return false;
        }

        var newLocation = new TLocation
        {
            X = x.Value,
            Y = y.Value
        };
        // Moves the physical cursor first and syncs the logical cursor from it, then stores the
        // same point as the command's own location.
        SchView.SetState_PhysicalCursorXY(newLocation.X, newLocation.Y);
        SchView.UpdateLogicalCursorPosition();
        SetCursorPosition(newLocation);
        return true;
    }

    /// <summary>
    /// Accepts the exact runtime type name or its GetDelphiTypeName form, ignoring case; a missing
    /// or empty "Class" is rejected.
    /// </summary>
    public bool CanSetStateFromString(JObject dataObject)
    {
        var typeName = dataObject["Class"]?.ToObject<string>();
        if (string.IsNullOrEmpty(typeName))
        {
            return false;
        }

        var thisType = GetType().Name;

        if (thisType.Equals(typeName, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        return GetDelphiTypeName(thisType).Equals(typeName, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Returns the last cursor snapped to the view's grid, or unchanged when snapping is off.
    /// </summary>
    protected TLocation GetGriddedCursor()
    {
        var temporaryCursor = LastCursorLocation;
        if (SchView.GetState_SnapGridOn())
        {
            GeometryUtils.SnapToGrid(ref temporaryCursor, SchView.GetState_SnapGridSize());
        }

        return temporaryCursor;
    }

    protected void SetCursorPosition(TLocation location)
    {
        SchView.SetState_CursorX(location.X);
        SchView.SetState_CursorY(location.Y);
        LastCursorLocation = location;
    }

    /// <summary>
    /// Each Notify helper below builds a notification from a fixed code and passes it to the
    /// resolved assistant manager.
    /// </summary>
    protected virtual IAssistantNotification CreateAssistantNotification(int code) => new AssistantNotification(code);

    private void NotifyInteractiveProcessBegin()
    {
        var note = CreateAssistantNotification(1);
        IoCProvider.Resolve<IAssistantManager>().Notify(note);
    }

    private void NotifyInteractiveProcessStop()
    {
        var note = CreateAssistantNotification(2);
        IoCProvider.Resolve<IAssistantManager>().Notify(note);
    }

    private void NotifyInteractiveProcessCanceled()
    {
        var note = CreateAssistantNotification(4);
        IoCProvider.Resolve<IAssistantManager>().Notify(note);
    }

    private void NotifyInteractiveProcessGoalAchieved()
    {
        var note = CreateAssistantNotification(3);
        IoCProvider.Resolve<IAssistantManager>().Notify(note);
    }

    private void NotifyInteractiveProcessUpdate()
    {
        var note = CreateAssistantNotification(28);
        IoCProvider.Resolve<IAssistantManager>().Notify(note);
    }

    public virtual void OnPauseRunningProcess()
    {
    }

    public virtual void OnResumeRunningProcess()
    {
    }

    /// <summary>
    /// Clears first so a repeated Init does not register launchers twice. The fast arrow variants
    /// pass true for the shift flag of AutopanByArrowKeys; the two rotate ids are bound to actions
    /// that do nothing here.
    /// </summary>
    protected virtual void InitHandlers()
    {
        handlers.Clear();
        AddHandler("@PLSCH:InteractiveZoomIn", Handle_ZoomIn);
        AddHandler("@PLSCH:InteractiveZoomOut", Handle_ZoomOut);
        AddHandler("@PLSCH:InteractiveRedraw", Handle_Redraw);
        AddHandler("@PLSCH:InteractiveZoomPan", Handle_ZoomPan);
        AddHandler("@PLSCH:InteractiveMoveLeft", () => Handle_Arrow(TCursorMove.eMove_Left));
        AddHandler("@PLSCH:InteractiveMoveRight", () => Handle_Arrow(TCursorMove.eMove_Right));
        AddHandler("@PLSCH:InteractiveMoveUp", () => Handle_Arrow(TCursorMove.eMove_Up));
        AddHandler("@PLSCH:InteractiveMoveDown", () => Handle_Arrow(TCursorMove.eMove_Down));
        AddHandler("@PLSCH:InteractiveMoveLeftFast", () => Handle_Arrow(TCursorMove.eMove_Left, true));
        AddHandler("@PLSCH:InteractiveMoveRightFast", () => Handle_Arrow(TCursorMove.eMove_Right, true));
        AddHandler("@PLSCH:InteractiveMoveUpFast", () => Handle_Arrow(TCursorMove.eMove_Up, true));
        AddHandler("@PLSCH:InteractiveMoveDownFast", () => Handle_Arrow(TCursorMove.eMove_Down, true));
        AddHandler("@PLSCH:InteractiveRotate", () => { });
        AddHandler("@PLSCH:InteractiveRotateCW", () => { });
    }

    protected void AddHandler(string processLauncherId, Action handler)
    {
        handlers.AddHandler(processLauncherId, handler);
    }

    private void Handle_Redraw()
    {
        SchView.Redraw();
    }

    protected virtual void Handle_ZoomPan()
    {
        SchView.ZoomPan();
    }

    /// <summary>
    /// After autopanning, the cursor is reread from the view and replayed through OnMouseMove so
    /// subclasses react as if the mouse had moved.
    /// </summary>
    private void Handle_Arrow(TCursorMove direction, bool shiftPressed = false)
    {
        SchView.AutopanByArrowKeys(direction, shiftPressed);
        SchView.UpdateLogicalCursorPosition();
        LastCursorLocation = SchView.GetState_Cursor();
        OnMouseMove(LastCursorLocation);
    }

    protected virtual void Handle_ZoomIn()
    {
        SchView.ZoomIn();
    }

    protected virtual void Handle_ZoomOut()
    {
        SchView.ZoomOut();
    }

    protected virtual void OnInit()
    {
    }

    protected virtual void OnFinish()
    {
        NotifyInteractiveProcessStop();
    }

    /// <summary>
    /// Order matters: handlers exist before the subclass OnInit runs, and the begin notification is
    /// sent last.
    /// </summary>
    public virtual void Init()
    {
        InitHandlers();
        OnInit();
        NotifyInteractiveProcessBegin();
    }

    public virtual void Finish()
    {
        // Restores the snap grid first, so a Ctrl still held at the end does not leave the
        // document at grid size 1.
        EndOverrideSnapGrid();

        // goalAchieved decides this branch even when isAborted is also set, e.g. Enter followed by
        // Escape still applies.
        if (FinishedSuccessfully())
        {
            ApplyToObject();
            NotifyInteractiveProcessGoalAchieved();
        }
        else
        {
            NotifyInteractiveProcessCanceled();
        }

        // The base OnFinish sends the stop notification, so overrides must call it to keep that
        // notification.
        OnFinish();
    }

    protected virtual void ApplyToObject()
    {
    }

    public virtual void Cancel()
    {
        isAborted = true;
    }

    protected virtual bool IsCancelled()
    {
        return isAborted;
    }

    /// <summary>
    /// Returns false without drawing when cancelled, or when nothing changed and force is false;
    /// EndScreenUpdate runs in finally so the update is closed even if a draw step throws.
    /// </summary>
    public bool Draw(bool force, bool isTriggeredByProcessedMessage)
    {
        if (IsCancelled() || (!force && !IsDrawRequired()))
        {
            return false;
        }

        SchView.BeginScreenUpdate(true);
        try
        {
            DrawCursor();
            DrawInverted();
            DrawAdditionalInfo();
            ProcessUpdateMessage();
        }
        finally
        {
            SchView.EndScreenUpdate();
        }

        return true;
    }

    protected virtual void DrawAdditionalInfo()
    {
    }

    /// <summary>
    /// Clearing RedrawNeeded here is what stops repeated draws; an override that skips base leaves
    /// IsDrawRequired true.
    /// </summary>
    protected virtual void DrawInverted()
    {
        RedrawNeeded = false;
    }

    /// <summary>
    /// Toggles the cursor on each call: hidden if shown, shown if hidden.
    /// </summary>
    protected virtual void DrawCursor()
    {
        if (SchView.GetState_CursorCurrentlyOn())
        {
            SchView.CursorOff(GetCursorShape());
        }
        else
        {
            SchView.CursorOn(GetCursorShape());
        }
    }

    protected virtual TCursorShape GetCursorShape()
    {
        return IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.GetGraphicsCursorStyle();
    }

    protected virtual bool IsDrawRequired()
    {
        return RedrawNeeded;
    }

    /// <summary>
    /// True once either Cancel or goal achievement has happened.
    /// </summary>
    public bool IsDone()
    {
        return isAborted || goalAchieved;
    }

    public virtual bool FinishedSuccessfully()
    {
        return goalAchieved;
    }

    public bool ProcessDone()
    {
        return IsDone();
    }

    protected void SetGoalAchieved(bool value)
    {
        goalAchieved = value;
    }

    public ISCH_GraphicalViewInterface GetSchView() => SchView;

    public void OnTimer()
    {
    }

    public void OnPaint(TMsg argMsg)
    {
    }

    public bool ProcessMessage(TMsg argMsg)
    {
        return false;
    }

    public virtual void OnMouseMove(TLocation point)
    {
        LastCursorLocation = point;
        PanAndZoom();
    }

    /// <summary>
    /// A plain launch completes on press; a click-and-hold launch waits for the release in
    /// OnLButtonUp.
    /// </summary>
    public virtual void OnLButtonDown(TLocation argPoint)
    {
        LastCursorLocation = argPoint;
        if (!IoCProvider.Resolve<ISchematicUtils>().GetProcessLaunchedByClickAndHold())
        {
            OnGoalAchieved();
        }
    }

    public virtual void OnLButtonUp(TLocation argPoint)
    {
        LastCursorLocation = argPoint;
        if (IoCProvider.Resolve<ISchematicUtils>().GetProcessLaunchedByClickAndHold())
        {
            OnGoalAchieved();
        }
    }

    protected virtual void OnGoalAchieved()
    {
        goalAchieved = true;
    }

    /// <summary>
    /// A double click is handled as one more press.
    /// </summary>
    public void OnLButtonDblClick(TLocation argPoint)
    {
        OnLButtonDown(argPoint);
    }

    public void OnRButtonDown(TLocation argPoint)
    {
        rmbDown = true;
        LastCursorLocation = argPoint;
        rmbDownTime = Environment.TickCount;
        StartZoomOrPan();
    }

    private bool RmbClickTimeElapsed()
    {
        return rmbDown && Environment.TickCount - rmbDownTime > ClickTime;
    }

    /// <summary>
    /// Cancels on a quick right click (released within ClickTime) or when no zoom or pan was open;
    /// a longer hold only ends the pan or zoom.
    /// </summary>
    public void OnRButtonUp(TLocation argPoint)
    {
        if (!inZoomOrPan || !RmbClickTimeElapsed())
        {
            Cancel();
        }

        rmbDown = false;
        EndZoomOrPan();
        LastCursorLocation = argPoint;
    }

    public void OnRButtonDblClick(TLocation argPoint)
    {
        OnRButtonDown(argPoint);
    }

    /// <summary>
    /// Only records the button; the zoom begins on the next mouse move in PanAndZoom.
    /// </summary>
    public void OnMButtonDown(TLocation argPoint)
    {
        mmbDown = true;
        LastCursorLocation = argPoint;
    }

    public void OnMButtonUp(TLocation argPoint)
    {
        mmbDown = false;
        EndZoomOrPan();
        LastCursorLocation = argPoint;
    }

    /// <summary>
    /// Ends whichever mode the view reports, zoom or drag, and does nothing if none was started.
    /// </summary>
    private void EndZoomOrPan()
    {
        if (!inZoomOrPan)
        {
            return;
        }

        inZoomOrPan = false;
        if (SchView.InMouseZoom())
        {
            SchView.EndClickAndHoldZoom();
        }
        else
        {
            SchView.EndClickAndHoldDrag();
        }
    }

    public void OnWheelDown(TLocation argPoint, int argWheelSteps)
    {
        SchView.ProcessMouseWheelDown();
        LastCursorLocation = argPoint;
    }

    public void OnWheelUp(TLocation argPoint, int argWheelSteps)
    {
        SchView.ProcessMouseWheelUp();
        LastCursorLocation = argPoint;
    }

    /// <summary>
    /// Modifier keys are consumed by OnSysKeyDown and never reach the handlers; Return and Escape
    /// set state and still go on to the key handlers with the current modifier state.
    /// </summary>
    public bool OnKeyDown(int argKey)
    {
        if (OnSysKeyDown(argKey))
        {
            return true;
        }

        switch ((Keys) argKey)
        {
            case Keys.Return:
                goalAchieved = true;
                break;
            case Keys.Escape:
                Cancel();
                break;
        }
        
        return handlers.CallHandlerByKey(argKey, GetShiftState());
    }

    public bool OnKeyUp(int argKey)
    {
        return OnSysKeyUp(argKey);
    }

    public bool OnSysKeyDown(int argKey)
    {
        return OnSysKey(argKey, true);
    }

    public bool OnSysKeyUp(int argKey)
    {
        return OnSysKey(argKey, false);
    }

    private void ProcessUpdateMessage()
    {
        if (IsCancelled())
        {
            return;
        }

        if (NeedInteractiveUpdate())
        {
            NotifyInteractiveProcessUpdate();
        }
    }

    protected virtual bool NeedInteractiveUpdate()
    {
        return false;
    }

    /// <summary>
    /// Alt replays the last mouse move so subclasses see the change at once; Ctrl starts or ends
    /// the snap grid override; Shift is only tracked; any other key returns false.
    /// </summary>
    private bool OnSysKey(int argKey, bool down)
    {
        switch ((Keys) argKey)
        {
            case Keys.Menu:
            case Keys.LMenu:
            case Keys.RMenu:
                AltDown = down;
                OnMouseMove(LastCursorLocation);
                break;
            case Keys.ControlKey:
            case Keys.LControlKey:
            case Keys.RControlKey:
            case Keys.Control:
                CtrlDown = down;
                if (down)
                {
                    BeginOverrideSnapGrid();
                }
                else
                {
                    EndOverrideSnapGrid();
                }
                break;
            case Keys.ShiftKey:
            case Keys.LShiftKey:
            case Keys.RShiftKey:
            case Keys.Shift:
                ShiftDown = down;
                break;
            default:
                return false;
        }

        return true;
    }

    public ICmd GetSubCmd()
    {
        return null;
    }

    public IEventHandlersList GetHandlers()
    {
        return handlers;
    }

    public bool CanPauseProcess()
    {
        return true;
    }

    protected virtual bool CanOverrideSnapGrid()
    {
        return true;
    }

    /// <summary>
    /// The isGridOverriden guard keeps repeated Ctrl key-downs from overwriting the saved size with
    /// 1; a grid of 10 becomes 1 and returns to 10 on release.
    /// </summary>
    private void BeginOverrideSnapGrid()
    {
        if (!isGridOverriden && SchDocument != null && CanOverrideSnapGrid())
        {
            gridSizeSaved = SchDocument.GetState_SnapGridSize();
            SchDocument.SetState_SnapGridSize(1);
            SchDocument.UpdateEnvironmentVariables();
            isGridOverriden = true;
        }
    }

    private void EndOverrideSnapGrid()
    {
        if (isGridOverriden && SchDocument != null)
        {
            SchDocument.SetState_SnapGridSize(gridSizeSaved);
            SchDocument.UpdateEnvironmentVariables();
            isGridOverriden = false;
        }
    }

    /// <summary>
    /// Returns true whenever a right or middle button is held. With the right button, Ctrl switches
    /// an open drag to zoom and releasing Ctrl switches back; the middle button opens a zoom on the
    /// first move and continues it afterwards, requesting a redraw.
    /// </summary>
    private bool PanAndZoom()
    {
        if (rmbDown)
        {
            if (inZoomOrPan)
            {
                if (CtrlDown)
                {
                    if (SchView.InMouseZoom())
                    {
                        SchView.ContinueClickAndHoldZoom();
                    }
                    else
                    {
                        SchView.EndClickAndHoldDrag();
                        SchView.BeginClickAndHoldZoom();
                    }
                }
                else
                {
                    if (SchView.InMouseZoom())
                    {
                        SchView.EndClickAndHoldZoom();
                        SchView.BeginClickAndHoldDrag();
                    }
                    else
                    {
                        SchView.ContinueClickAndHoldDrag();
                    }
                }
            }
            return true;
        }

        if (mmbDown)
        {
            if (inZoomOrPan)
            {
                SchView.ContinueClickAndHoldZoom();
                RedrawNeeded = true;
            }
            else
            {
                inZoomOrPan = true;
                SchView.BeginClickAndHoldZoom();
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// Opens zoom when Ctrl is held at the press, otherwise a drag; does nothing if already open.
    /// </summary>
    private void StartZoomOrPan()
    {
        if (!rmbDown || inZoomOrPan)
        {
            return;
        }

        inZoomOrPan = true;
        if (CtrlDown)
        {
            SchView.BeginClickAndHoldZoom();
        }
        else
        {
            SchView.BeginClickAndHoldDrag();
        }
    }

    private TShiftState GetShiftState()
    {
        var shiftState = new TShiftState();
        if (AltDown)
        {
            shiftState.Set(TShiftStateEnum.ssAlt);
        }

        if (ShiftDown)
        {
            shiftState.Set(TShiftStateEnum.ssShift);
        }

        if (CtrlDown)
        {
            shiftState.Set(TShiftStateEnum.ssCtrl);
        }

        return shiftState;
    }
}
