/*
 * Drives interactive placement and editing of schematic graphical objects. PlaceObjectAsync works
 * on a replica of a template object and picks a parametric, rollover or normal path. Each path
 * brackets its work with the container's placement-process calls and assistant notifications, runs
 * location or rollover commands through the view's command runner, and registers a fresh replica
 * in the chosen container. In modal mode, commands are awaited and their results are handled
 * inline. In modeless mode, the same finishing steps are registered as object-editor callbacks and
 * run when the interactive event fires, reading and writing the same instance state (placement
 * result, rollover exit state, interactive object, last placed object).
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Commands.CommandRunner;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;


namespace Melnotro.Sch.Commands.Editors
{
    /// <summary>
    /// Derived editors customise behaviour through the protected virtual hooks. In this class, the
    /// rollover hooks return empty results, MoveObjectRollOverAsync returns REGULAR and the
    /// in-place text hooks return false. As a result, the rollover and text-editing paths end at
    /// once without choosing a container or changing text.
    /// </summary>
    public class EditorGraphicalObject : SCHInterfaces.IEditor_GraphicalObject
    {
        /// <summary>
        /// State argument for DXP.Utils.StatusBarSetState when a prompt text is shown;
        /// SetPlacementStatusBarMessage and ChooseHitObjectByRollOverAsync both use it.
        /// </summary>
        private const int StatusBarStatePrompt = 2;

        /// <summary>
        /// State argument that StatusBarPushStatus sends with an empty text; it is meant to be
        /// matched by StatusBarPopStatus.
        /// </summary>
        private const int StatusBarStatePushStatus = -3;

        private const int StatusBarStatePopStatus = -4;

        /// <summary>
        /// Code sent with the INTERACTIVE_PLACING notification when a normal or rollover placement
        /// session starts; InteractivePlacingFinishedCode is sent when that session ends.
        /// </summary>
        private const int InteractivePlacingStartedCode = 376;

        private const int InteractivePlacingFinishedCode = 377;

        /// <summary>
        /// Event codes for Notify_InteractiveEvent. Placement sends BEGIN, then END_SUCCEEDED or
        /// END_FAILED, then END_PENDING. Edits send a start code, then CONFIRMED or CANCELED, then
        /// a closing code (MODIFIEDPROPERTY, MODIFIED_LOCATION or EDIT_TEXT_IN_PLACE_END).
        /// </summary>
        private static class AssistantEvent
        {
            public const int PLACING_INTERACTIVE_BEGIN = 5;
            public const int PLACING_INTERACTIVE_END_SUCCEEDED = 7;
            public const int PLACING_INTERACTIVE_END_FAILED = 8;
            public const int PLACING_INTERACTIVE_END_PENDING = 9;
            public const int AS_MODIFYPROPERTY = 10;
            public const int AS_MODIFYPROPERTY_CONFIRMED = 11;
            public const int AS_MODIFYPROPERTY_CANCELED = 12;
            public const int AS_MODIFIEDPROPERTY = 13;
            public const int AS_MODIFYLOCATION = 14;
            public const int AS_MODIFYLOCATION_CONFIRMED = 15;
            public const int AS_MODIFYLOCATION_CANCELED = 16;
            public const int AS_MODIFIED_LOCATION = 17;
            public const int AS_EDIT_TEXT_IN_PLACE = 18;
            public const int AS_EDIT_TEXT_IN_PLACE_CONFIRMED = 19;
            public const int AS_EDIT_TEXT_IN_PLACE_CANCELED = 20;
            public const int AS_EDIT_TEXT_IN_PLACE_END = 21;
            public const int AS_EXCHANGED_PRE = 22;
            public const int AS_EXCHANGED_POST = 23;
            public const int AS_PLACED_OBJECT = 26;
        }

        /// <summary>
        /// Arguments for IRobotManager.SendMessage. All messages here are broadcast. Registration
        /// carries the registered or removed object as payload; BEGIN, END and CANCEL carry
        /// NullPointer. A BEGIN_MODIFY is answered by END_MODIFY on success or CANCEL_MODIFY on
        /// cancel.
        /// </summary>
        private static class RobotConsts
        {
            public const nint RM_BROADCAST_ID = 0;
            public const nint NullPointer = 0;
            public const ushort ROBOTMESSAGE_PRIMITIVE_REGISTRATION = 1;
            public const ushort ROBOTMESSAGE_BEGIN_MODIFY = 2;
            public const ushort ROBOTMESSAGE_END_MODIFY = 3;
            public const ushort ROBOTMESSAGE_CANCEL_MODIFY = 5;
        }

        /// <summary>
        /// Backing field for PlacementResult; PlaceObjectAsync resets it to REJECTED before each
        /// session, and finishing steps and callbacks overwrite it.
        /// </summary>
        private Rt_Schematic.TPlacementResult placementResult;

        /// <summary>
        /// Backing field for RollOverExitState; PlaceObjectAsync resets it to REGULAR, and the
        /// rollover paths and the ChooseHitObjectByRollOverAsync callbacks write it.
        /// </summary>
        private Rt_Schematic.TRollOverExitState rollOverExitState;

        /// <summary>
        /// Object hit by the last modeless rollover choice, stored by ChooseSucceeded or
        /// ChooseFailed in ChooseHitObjectByRollOverAsync.
        /// </summary>
        private SCHInterfaces.IGraphicalObject interactiveObject;

        private SCHInterfaces.IPreferences preferences;

        private SCHInterfaces.IRobotManager robotManager;

        /// <summary>
        /// Created on the first ProcessFactory access and reused afterwards, so every command in
        /// this instance comes from the same wrapped factory.
        /// </summary>
        private ComWrapper<SCHInterfaces.IDelphiInteractiveProcessFactory> processFactory;

        /// <summary>
        /// True by default: commands are awaited and finishing runs inline. When false, commands
        /// are only started and finishing is deferred to object-editor callbacks;
        /// ExecuteParametricPlacementProcessesAsync lets a ModalMode parameter override this for
        /// one call.
        /// </summary>
        public bool ModalMode { get; set; } = true;

        /// <summary>
        /// Resolved on first use with Resolve, so a missing registration fails here rather than
        /// returning null.
        /// </summary>
        private SCHInterfaces.IPreferences Preferences => preferences ?? (preferences = Base.Utils.IoCProvider.Resolve<SCHInterfaces.IPreferences>());

        /// <summary>
        /// ResolveOptional may give null, which is why robot messages go through RobotManager?. and
        /// are skipped when no manager exists; while the field is null, each access tries to
        /// resolve again.
        /// </summary>
        private SCHInterfaces.IRobotManager RobotManager => robotManager ?? (robotManager = Base.Utils.IoCProvider.ResolveOptional<SCHInterfaces.IRobotManager>());

        protected SCHInterfaces.IDelphiInteractiveProcessFactory ProcessFactory
        {
            get
            {
                if (processFactory == null)
                {
                    processFactory = new ComWrapper<SCHInterfaces.IDelphiInteractiveProcessFactory>(Base.Utils.IoCProvider.Resolve<SCHInterfaces.IDelphiInteractiveProcessFactory>());
                }
                return processFactory.Value;
            }
        }

        #region IEditor_GraphicalObject implementation

        public SCHInterfaces.IGraphicalObject InteractiveObject
        {
            get
            {
                return GetInteractiveObject();
            }
            set
            {
                SetInteractiveObject(value);
            }
        }

        /// <summary>
        /// Cleared by PlaceObjectAsync at the start of a session; when it is set, the placement
        /// loops stop after the current round instead of placing another object.
        /// </summary>
        public bool EditingAborted { get; set; }

        public Rt_Schematic.TPlacementResult PlacementResult
        {
            get
            {
                return GetPlacementResult();
            }
            set
            {
                SetPlacementResult(value);
            }
        }

        public Rt_Schematic.TRollOverExitState RollOverExitState
        {
            get
            {
                return GetRollOverExitState();
            }
            set
            {
                SetRollOverExitState(value);
            }
        }

        /// <summary>
        /// Replica registered by the latest successful placement. PlaceObjectAsync clears it before
        /// placing and again in its finishing step, after the object has been selected.
        /// </summary>
        public SCHInterfaces.IGraphicalObject CurPlacedObject { get; set; }

        public bool CurIsObjectPlaced { get; set; }

        #endregion IEditor_GraphicalObject implementation

        /// <summary>
        /// Shows the tab-to-edit hint from Utils in the status bar; both placement runners call it
        /// before moving the object to the cursor.
        /// </summary>
        protected void SetPlacementStatusBarMessage()
        {
            DXP.Utils.StatusBarSetState(StatusBarStatePrompt, Utils.HitTabToEditMessage);
        }

        protected void StatusBarPushStatus()
        {
            DXP.Utils.StatusBarSetState(StatusBarStatePushStatus, string.Empty);
        }

        protected void StatusBarPopStatus()
        {
            DXP.Utils.StatusBarSetState(StatusBarStatePopStatus, string.Empty);
        }

        #region private methods

        /// <summary>
        /// Runs one interactive placement of globalObject in a normal session. The container's
        /// InitiatePlacementProcess is always paired with FinalizePlacementProcess through
        /// FinalizeInternal, either now or in a callback. PLACED finalises as success, STARTED
        /// defers the outcome to the PENDING_END callback, and any other result finalises as
        /// failure. The result of RunPlacementProcessesAsync is returned unchanged.
        /// </summary>
        private async Task<Rt_Schematic.TPlacementResult> ExecutePlacementProcessesAsync(SCHInterfaces.IGraphicalObject container, SCHInterfaces.IGraphicalObject globalObject, SCHInterfaces.ISCH_GraphicalViewInterface view)
        {
            container.InitiatePlacementProcess(globalObject);
            Notify_InteractiveEvent(AssistantEvent.PLACING_INTERACTIVE_BEGIN, globalObject);
            var result = await RunPlacementProcessesAsync(globalObject, view);
            switch (result)
            {
                case Rt_Schematic.TPlacementResult.PLACED:
                    FinalizePlacement();
                    break;
                case Rt_Schematic.TPlacementResult.STARTED:
                    // The modeless command is still running, so success or abort is decided when
                    // the object editor raises PENDING_END; the same local functions run then.
                    view.ObjectEditor().RegisterCallback(SCHInterfaces.TInteractiveEvent.PENDING_END,
                        new InteractiveEventActions(FinalizePlacement, FinalizeWithAbort));
                    break;
                default:
                    FinalizeWithAbort();
                    break;
            }

            return result;

            void FinalizePlacement()
            {
                // State is saved before the success notification so listeners of END_SUCCEEDED see
                // the object as placed.
                globalObject.SaveStateBeforeScrapCompile();
                Notify_InteractiveEvent(AssistantEvent.PLACING_INTERACTIVE_END_SUCCEEDED, globalObject);
                FinalizeInternal();
            }
            void FinalizeWithAbort()
            {
                Notify_InteractiveEvent(AssistantEvent.PLACING_INTERACTIVE_END_FAILED, globalObject);
                FinalizeInternal();
            }
            void FinalizeInternal()
            {
                // Shared tail for both outcomes: END_PENDING always follows the outcome event, and
                // the container's placement process is closed last.
                Notify_InteractiveEvent(AssistantEvent.PLACING_INTERACTIVE_END_PENDING, globalObject);
                container.FinalizePlacementProcess(globalObject);
            }
        }

        /// <summary>
        /// Parametric counterpart of ExecutePlacementProcessesAsync. It places via
        /// PlaceParametricallyAsync and, unlike the normal path, writes PlacementResult itself
        /// (PLACED or REJECTED) and repaints the view on finalisation. In modal mode it returns
        /// that result at once; in modeless mode it returns STARTED and finishes on HOOKED_END.
        /// </summary>
        private async Task<Rt_Schematic.TPlacementResult> ExecuteParametricPlacementProcessesAsync(SCHInterfaces.IGraphicalObject container, SCHInterfaces.IGraphicalObject globalObject, SCHInterfaces.ISCH_GraphicalViewInterface view, string parameters)
        {
            container.InitiatePlacementProcess(globalObject);
            Notify_InteractiveEvent(AssistantEvent.PLACING_INTERACTIVE_BEGIN, globalObject);
            var isPlaced = await PlaceParametricallyAsync(globalObject, view, parameters);
            // A ModalMode entry in the parameter string wins over the property for this call. An
            // entry equal to "True" in any letter case gives modal, any other present value gives
            // modeless, and an absent entry keeps the ModalMode property.
            var modalMode = ParameterUtils.GetParamValueString(parameters, "ModalMode") is { } paramValue
                ? paramValue.Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase)
                : ModalMode;
            if (modalMode)
            {
                if (isPlaced)
                {
                    FinalizePlacement();
                }
                else
                {
                    FinalizeWithAbort();
                }
                // PlacementResult has just been set by FinalizePlacement or FinalizeWithAbort, so
                // this is PLACED or REJECTED.
                return PlacementResult;
            }
            else
            {
                view.ObjectEditor().RegisterCallback(SCHInterfaces.TInteractiveEvent.HOOKED_END,
                    new InteractiveEventActions(FinalizePlacement, FinalizeWithAbort));
                // Callers see STARTED and must rely on the HOOKED_END callback to learn the final
                // PLACED or REJECTED state.
                return Rt_Schematic.TPlacementResult.STARTED;
            }

            void FinalizePlacement()
            {
                Notify_InteractiveEvent(AssistantEvent.PLACING_INTERACTIVE_END_SUCCEEDED, globalObject);
                PlacementResult = Rt_Schematic.TPlacementResult.PLACED;
                FinalizeInternal();
            }

            void FinalizeWithAbort()
            {
                Notify_InteractiveEvent(AssistantEvent.PLACING_INTERACTIVE_END_FAILED, globalObject);
                PlacementResult = Rt_Schematic.TPlacementResult.REJECTED;
                FinalizeInternal();
            }
            void FinalizeInternal()
            {
                Notify_InteractiveEvent(AssistantEvent.PLACING_INTERACTIVE_END_PENDING, globalObject);
                container.FinalizePlacementProcess(globalObject);
                // Opening and closing a screen update repaints the view after the container has
                // finished placing.
                view.BeginScreenUpdate(false);
                view.EndScreenUpdate();
            }
        }

        /// <summary>
        /// Dispatches a command by ModalMode. In modeless mode the command is only started and
        /// false is returned at once, so false here does not mean the user cancelled; callers
        /// register callbacks for the real outcome.
        /// </summary>
        protected async Task<bool> RunInteractiveProcessAsync(SCHInterfaces.ICmd process,
            SCHInterfaces.ISCH_GraphicalViewInterface view, bool releaseComObject = true)
        {
            if (ModalMode)
            {
                return await RunModalInteractiveProcessAsync(process, view, releaseComObject);
            }

            StartModelessInteractiveProcess(process, view, releaseComObject);
            return false;
        }

        /// <summary>
        /// Awaits a command on the view's runner and returns its success flag; a null process
        /// returns false without touching the runner. Three runner kinds are tried in order: the
        /// concrete CmdRunner, an IAsyncCmdRunner, and finally any runner through its synchronous
        /// RunCommand.
        /// </summary>
        protected async Task<bool> RunModalInteractiveProcessAsync(SCHInterfaces.ICmd process,
            SCHInterfaces.ISCH_GraphicalViewInterface view, bool releaseComObject = true)
        {
            if (process == null)
            {
                return false;
            }

            if (view.CmdRunner() is CommandRunner.CmdRunner cmdRunner)
            {
                // Release is only requested for real COM objects; for example, a managed ICmd
                // passed with releaseComObject true is run with false.
                releaseComObject &= Marshal.IsComObject(process);

                return await cmdRunner.RunModalCommandAsync(process, releaseComObject);
            }

            // This runner kind takes no release flag, so releaseComObject has no effect on it.
            if (view.CmdRunner() is IAsyncCmdRunner corAsyncCmdRunner)
            {
                return await corAsyncCmdRunner.RunModalCommandAsync(process);
            }

            return view.CmdRunner().RunCommand(process);
        }

        /// <summary>
        /// Starts a command without waiting for it to finish, trying the same three runner kinds as
        /// RunModalInteractiveProcessAsync. A null process is ignored.
        /// </summary>
        protected void StartModelessInteractiveProcess(SCHInterfaces.ICmd process,
            SCHInterfaces.ISCH_GraphicalViewInterface view, bool releaseComObject = true)
        {
            if (process == null)
            {
                return;
            }

            if (view.CmdRunner() is CommandRunner.CmdRunner cmdRunner)
            {
                releaseComObject &= Marshal.IsComObject(process);

                cmdRunner.StartModelessCommandRun(process, releaseComObject);
            }
            else if (view.CmdRunner() is IAsyncCmdRunner corAsyncCmdRunner)
            {
                corAsyncCmdRunner.StartModelessCommandRun(process);
            }
            else
            {
                // Fallback for other runners; the call is not awaited, so this method returns as
                // soon as the command has been handed over.
                view.CmdRunner().RunCommandAsync(process);
            }
        }

        /// <summary>
        /// Maps a rollover exit state onto a placement result: STARTED gives PLACED, PENDING gives
        /// STARTED, REGULAR gives REJECTED, and REJECTED or SUCCESS both give ABORTED. Any other
        /// value throws ArgumentOutOfRangeException.
        /// </summary>
        protected static Rt_Schematic.TPlacementResult RollOverToPlacementResult(Rt_Schematic.TRollOverExitState rollOverExitState)
        {
            switch (rollOverExitState)
            {
                case Rt_Schematic.TRollOverExitState.REGULAR:
                    return Rt_Schematic.TPlacementResult.REJECTED;
                case Rt_Schematic.TRollOverExitState.REJECTED:
                case Rt_Schematic.TRollOverExitState.SUCCESS:
                    return Rt_Schematic.TPlacementResult.ABORTED;
                case Rt_Schematic.TRollOverExitState.STARTED:
                    return Rt_Schematic.TPlacementResult.PLACED;
                case Rt_Schematic.TRollOverExitState.PENDING:
                    return Rt_Schematic.TPlacementResult.STARTED;
                default:
                    throw new ArgumentOutOfRangeException(nameof(rollOverExitState), rollOverExitState, null);
            }
        }

        /// <summary>
        /// Rollover counterpart of ExecutePlacementProcessesAsync. It stores the run's exit state
        /// in RollOverExitState and returns it. STARTED finalises as success, PENDING defers to
        /// HOOKED_END, and anything else finalises as exit; in every case FinalizeInternal converts
        /// the exit state into PlacementResult.
        /// </summary>
        protected async Task<Rt_Schematic.TRollOverExitState> ExecutePlacementProcessesRollOverAsync(SCHInterfaces.IGraphicalObject container, SCHInterfaces.IGraphicalObject globalObject, SCHInterfaces.ISCH_GraphicalViewInterface view)
        {
            container.InitiatePlacementProcess(globalObject);
            Notify_InteractiveEvent(AssistantEvent.PLACING_INTERACTIVE_BEGIN, globalObject);
            RollOverExitState = await RunPlacementProcessesRollOverAsync(globalObject, view);
            switch (RollOverExitState)
            {
                case Rt_Schematic.TRollOverExitState.STARTED:
                    FinalizePlacement();
                    break;
                case Rt_Schematic.TRollOverExitState.PENDING:
                    view.ObjectEditor().RegisterCallback(SCHInterfaces.TInteractiveEvent.HOOKED_END,
                        new InteractiveEventActions(FinalizePlacement, FinalizeExit));
                    break;
                default:
                    FinalizeExit();
                    break;
            }

            return RollOverExitState;

            void FinalizePlacement()
            {
                Notify_InteractiveEvent(AssistantEvent.PLACING_INTERACTIVE_END_SUCCEEDED, globalObject);
                FinalizeInternal();
            }
            void FinalizeExit()
            {
                Notify_InteractiveEvent(AssistantEvent.PLACING_INTERACTIVE_END_FAILED, globalObject);
                FinalizeInternal();
            }
            void FinalizeInternal()
            {
                Notify_InteractiveEvent(AssistantEvent.PLACING_INTERACTIVE_END_PENDING, globalObject);
                container.FinalizePlacementProcess(globalObject);
                // RollOverExitState is read when this runs, so in the deferred case it reflects
                // whatever state the modeless callbacks stored before HOOKED_END fired.
                PlacementResult = RollOverToPlacementResult(RollOverExitState);
            }
        }

        /// <summary>
        /// Creates the object that actually goes into the schematic: a replica of globalObject,
        /// prepared and added to container. Afterwards the template is reset and its string
        /// incremented, so the next replica differs. The registered copy is returned.
        /// </summary>
        protected virtual SCHInterfaces.IGraphicalObject RegisterReplicateInContainer(SCHInterfaces.ISCH_GraphicalViewInterface view, SCHInterfaces.ISchDocument schDocument, SCHInterfaces.IGraphicalObject globalObject, SCHInterfaces.IGraphicalObject container)
        {
            var copy = GetReplicatedObject(schDocument, globalObject);
            copy.SetState_xSizeySize();
            BeforeRegisterInContainer(copy);
            // A document registers the copy itself; any other container receives it as a contained
            // object and a registration message is broadcast for the new primitive.
            if (container is SCHInterfaces.ISchDocument containerDocument)
            {
                containerDocument.I_RegisterInDocument(copy);
            }
            else
            {
                container.AddContainedObject(copy);
                Base.Utils.IoCProvider.Resolve<SCHInterfaces.IRobotManager>().SendMessage(container,
                    RobotConsts.RM_BROADCAST_ID, RobotConsts.ROBOTMESSAGE_PRIMITIVE_REGISTRATION, copy);
            }

            // Done after the copy is taken, so the copy keeps the template's state while the
            // template starts fresh for the next placement.
            globalObject.ClearScrapCompileChanges();

            if (ShouldIncrementString(globalObject))
            {
                // The increment settings come from preferences. ReplaceObject and the
                // permanent-primitives setting in PlaceObjectAsync can later overwrite the
                // incremented template.
                globalObject.IncrementString(
                    Preferences.Get_StringIncA(),
                    Preferences.Get_StringIncB(),
                    Preferences.Get_StringIncRemoveLeadingZero());
            }

            // The notification names the new copy, not the template.
            Notify_InteractiveEvent(AssistantEvent.AS_PLACED_OBJECT, copy);

            return copy;
        }

        /// <summary>
        /// Hook run on the copy before it joins the container; the base version registers default
        /// parameters.
        /// </summary>
        protected virtual void BeforeRegisterInContainer(SCHInterfaces.IGraphicalObject graphicalObject)
        {
            graphicalObject.RegisterDefaultParameters();
        }

        /// <summary>
        /// Resolves the assistant manager on every call and sends the code with the object; derived
        /// editors may override this to change or suppress notifications.
        /// </summary>
        protected virtual void Notify_InteractiveEvent(int code, SCHInterfaces.IGraphicalObject graphicalObject)
        {
            Base.Utils.IoCProvider.Resolve<SCHInterfaces.IAssistantManager>()
                .Notify(new EditObjectNotification(code, graphicalObject));
        }

        /// <summary>
        /// Hook producing the copy to register; the base version ignores schDocument and replicates
        /// globalObject without keeping a link to it.
        /// </summary>
        protected virtual SCHInterfaces.IGraphicalObject GetReplicatedObject(SCHInterfaces.ISchDocument schDocument,
            SCHInterfaces.IGraphicalObject globalObject)
        {
            return (SCHInterfaces.IGraphicalObject)globalObject.I_Replicate_ForgetOriginal();
        }

        /// <summary>
        /// Hook choosing where placed objects go; the base version returns the document. A null
        /// result makes the normal, parametric and replace paths return without placing anything.
        /// </summary>
        protected virtual SCHInterfaces.IGraphicalObject ChooseContainer(SCHInterfaces.ISchDocument document,
            SCHInterfaces.ISCH_GraphicalViewInterface view, string parameters)
        {
            return document;
        }

        /// <summary>
        /// Moves the object to the cursor and lets the user choose its location. A null object
        /// gives REJECTED. In modal mode the awaited bool becomes PLACED or REJECTED; in modeless
        /// mode STARTED is returned and a HOOKED_END callback later stores PLACED or REJECTED.
        /// </summary>
        protected virtual async Task<Rt_Schematic.TPlacementResult> RunPlacementProcessesAsync(SCHInterfaces.IGraphicalObject graphicalObject,
            SCHInterfaces.ISCH_GraphicalViewInterface view)
        {
            if (graphicalObject == null)
            {
                return Rt_Schematic.TPlacementResult.REJECTED;
            }

            SetPlacementStatusBarMessage();

            view.UpdateLogicalCursorPosition();
            // Offsets the object so its location lands on the gridded cursor: with the cursor at
            // (100, 200) and the object at (30, 50), it moves by (70, 150).
            graphicalObject.MoveByXY(view.GetState_GriddedCursorX() - graphicalObject.GetState_Location().X,
                view.GetState_GriddedCursorY() - graphicalObject.GetState_Location().Y);

            var res = await ChooseObjectLocationForPlacementAsync(graphicalObject, view);

            if (ModalMode)
            {
                PlacementResult = res
                    ? Rt_Schematic.TPlacementResult.PLACED
                    : Rt_Schematic.TPlacementResult.REJECTED;
            }
            else
            {
                view.ObjectEditor().RegisterCallback(SCHInterfaces.TInteractiveEvent.HOOKED_END,
                                                    new InteractiveEventActions(
                                                        () =>
                                                        {
                                                            PlacementResult = Rt_Schematic.TPlacementResult.PLACED;
                                                        },
                                                        () =>
                                                        {
                                                            PlacementResult = Rt_Schematic.TPlacementResult.REJECTED;
                                                        }));

                PlacementResult = Rt_Schematic.TPlacementResult.STARTED;
            }

            return PlacementResult;
        }

        /// <summary>
        /// Moves the object to the gridded cursor, gives it fresh unique ids and hands over to
        /// MoveObjectRollOverAsync without the owner container. Unlike RunPlacementProcessesAsync,
        /// it has no null check.
        /// </summary>
        protected virtual async Task<Rt_Schematic.TRollOverExitState> RunPlacementProcessesRollOverAsync(SCHInterfaces.IGraphicalObject graphicalObject,
            SCHInterfaces.ISCH_GraphicalViewInterface view)
        {
            SetPlacementStatusBarMessage();

            view.UpdateLogicalCursorPosition();
            graphicalObject.MoveByXY(view.GetState_GriddedCursorX() - graphicalObject.GetState_Location().X,
                view.GetState_GriddedCursorY() - graphicalObject.GetState_Location().Y);
            graphicalObject.ResetUniqueIds();

            var result = await MoveObjectRollOverAsync(graphicalObject, view, false);

            return result;
        }

        /// <summary>
        /// Finishes placing a parametrically configured object. When the parameter text mentions
        /// Location (any letter case), it reports success at once with no interactive step.
        /// Otherwise the object is moved to the gridded cursor and its location is edited
        /// interactively; null parameters take this interactive route.
        /// </summary>
        protected virtual async Task<bool> PlaceParametricallyAsync(SCHInterfaces.IGraphicalObject graphicalObject, SCHInterfaces.ISCH_GraphicalViewInterface view, string parameters)
        {
            switch (parameters)
            {
                case { } parametersValue when parametersValue.ContainsIgnoreCase("Location"):
                    return true;
            }

            view.UpdateLogicalCursorPosition();
            graphicalObject.MoveByXY(view.GetState_GriddedCursorX() - graphicalObject.GetState_Location().X,
                view.GetState_GriddedCursorY() - graphicalObject.GetState_Location().Y);
            return await EditObjectLocationAsync(graphicalObject, view);
        }

        /// <summary>
        /// Hook for property edits; the base version ignores location and runs the same interactive
        /// location edit as EditObjectLocationAsync.
        /// </summary>
        protected virtual Task<bool> EditObjectPropertyAsync(SCHInterfaces.IGraphicalObject graphicalObject, SCHInterfaces.ISCH_GraphicalViewInterface view, rt_basic.TLocation location)
        {
            return EditObjectLocationAsync(graphicalObject, view);
        }

        /// <summary>
        /// Moves the cursor as preferences require, builds a location-edit command from the factory
        /// and runs it in the current modal or modeless way; in modeless mode the result is false.
        /// </summary>
        protected virtual async Task<bool> EditObjectLocationAsync(SCHInterfaces.IGraphicalObject graphicalObject, SCHInterfaces.ISCH_GraphicalViewInterface view)
        {
            Utils.MoveCursorForPreferences(graphicalObject, view);
            var cmd = ProcessFactory.GetProcessGraphicallyEditLocationNotifyViewsCmd(view, graphicalObject);
            return await RunInteractiveProcessAsync(cmd, view);
        }

        /// <summary>
        /// Same steps as EditObjectLocationAsync but kept as a separate hook, so placement can
        /// choose locations differently from later location edits.
        /// </summary>
        protected virtual async Task<bool> ChooseObjectLocationForPlacementAsync(SCHInterfaces.IGraphicalObject graphicalObject, SCHInterfaces.ISCH_GraphicalViewInterface view)
        {
            Utils.MoveCursorForPreferences(graphicalObject, view);
            var cmd = ProcessFactory.GetProcessGraphicallyEditLocationNotifyViewsCmd(view, graphicalObject);
            return await RunInteractiveProcessAsync(cmd, view);
        }

        /// <summary>
        /// The base editor never offers in-place text editing; derived editors can combine their
        /// own checks with CanEditTextInPlaceBase.
        /// </summary>
        public virtual bool CanEditTextInPlace(SCHInterfaces.IGraphicalObject graphicalObject)
        {
            return false;
        }

        /// <summary>
        /// True for a non-null object that is either not on a schematic block or whose object id is
        /// in the reuse-block editable list.
        /// </summary>
        protected bool CanEditTextInPlaceBase(SCHInterfaces.IGraphicalObject graphicalObject)
        {
            return graphicalObject != null
                && (!graphicalObject.IsOnSchematicBlock()
                    || Rt_Schematic.Consts.ReuseBlockEditableObjectsArray.Contains(graphicalObject.GetState_ObjectId()));
        }

        protected virtual Task<bool> EditObjectTextInPlaceAsync(SCHInterfaces.IGraphicalObject graphicalObject, SCHInterfaces.ISCH_GraphicalViewInterface view)
        {
            return Task.FromResult(false);
        }

        protected virtual Task<ChooseObjectByRollOverResult> EditObjectLocationRollOverAsync(SCHInterfaces.IGraphicalObject graphicalObject,
            SCHInterfaces.ISchDocument document, SCHInterfaces.ISCH_GraphicalViewInterface view,
            bool useOwnerContainer, SCHInterfaces.IGraphicalObject initialContainer)
        {
            return Task.FromResult(new ChooseObjectByRollOverResult());
        }

        protected virtual Task<ChooseObjectByRollOverResult> EditObjectPropertyRollOverAsync(SCHInterfaces.IGraphicalObject graphicalObject,
            SCHInterfaces.ISchDocument document, SCHInterfaces.ISCH_GraphicalViewInterface view, rt_basic.TLocation location,
            bool useOwnerContainer, SCHInterfaces.IGraphicalObject initialContainer)
        {
            return Task.FromResult(new ChooseObjectByRollOverResult());
        }

        /// <summary>
        /// Objects whose id appears in EntryObjectsArray are placed by choosing a container under
        /// the cursor; PlaceObjectAsync uses this test when parameters are not applied.
        /// </summary>
        public virtual bool ShouldPlaceObjectByRollOver(SCHInterfaces.IGraphicalObject graphicalObject)
        {
            return Rt_Schematic.Consts.EntryObjectsArray.Contains(graphicalObject.GetState_ObjectId());
        }

        protected virtual Task<Rt_Schematic.TRollOverExitState> MoveObjectRollOverAsync(SCHInterfaces.IGraphicalObject graphicalObject, SCHInterfaces.ISCH_GraphicalViewInterface view, bool useOwnerContainer)
        {
            return Task.FromResult(Rt_Schematic.TRollOverExitState.REGULAR);
        }

        protected virtual Task<ChooseObjectByRollOverResult> ChooseContainerByRollOverAsync(SCHInterfaces.IGraphicalObject graphicalObject,
            SCHInterfaces.ISchDocument document, SCHInterfaces.ISCH_GraphicalViewInterface view, string parameters)
        {
            return Task.FromResult(new ChooseObjectByRollOverResult());
        }

        /// <summary>
        /// Hook run after the container has been chosen and before placement in the normal,
        /// parametric and replace paths.
        /// </summary>
        protected virtual void PreProcessGraphicallyEdit(string parameters)
        {
            // empty
        }

        /// <summary>
        /// Places replicas of globalObject one after another in a normal session. Each round
        /// refreshes unique ids, runs a placement and, on PLACED, registers a replica. The session
        /// ends on abort, on REJECTED, or after one object in MOUSECLICK mode. A STARTED round
        /// leaves the loop and continues through PENDING_END callbacks that finish that round and
        /// start the next one.
        /// </summary>
        protected virtual async Task PlaceObjectNormalAsync(SCHInterfaces.IGraphicalObject globalObject,
            SCHInterfaces.ISchDocument document, SCHInterfaces.ISCH_GraphicalViewInterface view, string parameters,
            Rt_Schematic.TPlacementMode mode)
        {
            Base.Utils.IoCProvider.Resolve<SCHInterfaces.ISchematicUtils>().WireCreatorLogger().Reset();

            SCHInterfaces.IGraphicalObject container = ChooseContainer(document, view, parameters);
            if (container == null)
            {
                return;
            }

            // PreProcess is paired with PostProcess in FinishPlacing2, which only runs once a
            // round decides the session is over.
            var processControl = Base.Utils.IoCProvider.ResolveOptional<RT_ClientServerInterface.IServerModule>().GetProcessControl();
            processControl?.PreProcess(null, null);
            
            document?.GetState_ViewNotifier().Notify_InteractiveProcess(RT_InteractiveProcess.TInteractiveProcessType.INTERACTIVE_PLACING, InteractivePlacingStartedCode);
            PreProcessGraphicallyEdit(parameters);
            var shouldBreak = false;
            // In modal mode this loop places repeatedly; a STARTED round sets shouldBreak so the
            // loop exits and the callback chain takes over.
            do
            {
                globalObject.BeforePlacing();
                await PlaceObjectCoreAsync();
                if (PlacementResult == Rt_Schematic.TPlacementResult.STARTED)
                {
                    RegisterFinishing();
                    shouldBreak = true;
                }
                else
                {
                    FinishPlacing();
                }
                // Tells the template whether this was the last round of the loop.
                globalObject.AfterPlacing(shouldBreak);
            } while (!shouldBreak);

            void RegisterFinishing()
            {
                view.ObjectEditor().RegisterCallback(SCHInterfaces.TInteractiveEvent.PENDING_END,
                                                     new InteractiveEventAsyncActions(FinishCore, view));
            }

            // Callback body for one modeless round: it finishes the round and, if the session goes
            // on, places again and registers itself for the next PENDING_END.
            async Task FinishCore()
            {
                FinishPlacing();
                if (shouldBreak)
                {
                    return;
                }
                await PlaceObjectCoreAsync();
                RegisterFinishing();
            };

            // Registers and selects nothing unless the round ended in PLACED. It then decides
            // whether the session ends; for example, in MOUSECLICK mode a PLACED round ends it,
            // while in other modes only an abort or REJECTED does.
            void FinishPlacing()
            {
                if (PlacementResult == Rt_Schematic.TPlacementResult.PLACED)
                {
                    CurPlacedObject = RegisterReplicateInContainer(view, document, globalObject, container);
                    // Undo is flushed per placed object; GetForceFlushUndo forces the flush in
                    // modeless mode.
                    SchDataModel.Instance.Helper.FlushUndoIfNotGroupUndo(GetForceFlushUndo());
                    CurIsObjectPlaced = true;
                    Utils.CacheSimulationModel(CurPlacedObject);
                }
                shouldBreak =
                    EditingAborted ||
                    PlacementResult == Rt_Schematic.TPlacementResult.REJECTED ||
                    mode == Rt_Schematic.TPlacementMode.MOUSECLICK;
                if (shouldBreak)
                {
                    FinishPlacing2();
                }
            }

            // End of session: sends the finished code that pairs the earlier started code, then
            // lets the process control post-process.
            void FinishPlacing2()
            {
                document?.GetState_ViewNotifier().Notify_InteractiveProcess(RT_InteractiveProcess.TInteractiveProcessType.INTERACTIVE_PLACING, InteractivePlacingFinishedCode);
                processControl?.PostProcess(null, null);
            };

            // One round: fresh unique ids so each replica differs from the last, then the full
            // placement, whose result becomes PlacementResult.
            async Task PlaceObjectCoreAsync()
            {
                globalObject.ResetUniqueIds();
                var res = await ExecutePlacementProcessesAsync(container, globalObject, view);
                PlacementResult = res;
            }
        }

        /// <summary>
        /// Places objects by rollover in two steps per round. First a container is chosen under the
        /// cursor (PlaceObjectCoreAsync); then the object is placed into it
        /// (ExecutePlacementCoreAsync). Either step may turn PENDING in modeless mode, in which
        /// case the loop exits and HOOKED_END or PENDING_END callbacks continue the round.
        /// finishSuccessProc runs after a STARTED placement and finnishFailProc runs on REGULAR.
        /// </summary>
        protected virtual async Task PlaceObjectByRolloverAsync(SCHInterfaces.IGraphicalObject globalObject,
            SCHInterfaces.ISchDocument document, SCHInterfaces.ISCH_GraphicalViewInterface view, string parameters,
            Rt_Schematic.TPlacementMode mode, Action finishSuccessProc, Action finnishFailProc)
        {
            var graphEditor = view.ObjectEditor();
            var shouldBreak = false;
            SCHInterfaces.IGraphicalObject container = null;

            document?.GetState_ViewNotifier().Notify_InteractiveProcess(RT_InteractiveProcess.TInteractiveProcessType.INTERACTIVE_PLACING, InteractivePlacingStartedCode);
            do
            {
                // A PENDING container choice ends the loop; the rest of the round runs in
                // FinishCore once the chooser ends.
                await PlaceObjectCoreAsync();
                if (RollOverExitState == Rt_Schematic.TRollOverExitState.PENDING)
                {
                    RegisterFinishing();
                    shouldBreak = true;
                    PlacementResult = Rt_Schematic.TPlacementResult.STARTED;
                }
                else
                {
                    await FinishPlacementAsync();
                }
            } while (!shouldBreak);

            // In modal mode the session has ended by now; in modeless mode the finished
            // notification waits for HOOKED_END.
            if (ModalMode)
            {
                FinishPlacement1();
            }
            else
            {
                view.ObjectEditor().RegisterCallback(SCHInterfaces.TInteractiveEvent.HOOKED_END,
                    new InteractiveEventActions(FinishPlacement1));
            }

            void RegisterFinishing()
            {
                graphEditor.RegisterCallback(SCHInterfaces.TInteractiveEvent.HOOKED_END,
                    new InteractiveEventAsyncActions(FinishCore, view));
            }

            // Runs after a modeless container choice ends: it completes the round, then, if the
            // session continues, executes another placement and waits for its PENDING_END.
            async Task FinishCore()
            {
                await FinishPlacementAsync();
                if (shouldBreak)
                {
                    return;
                }

                await ExecutePlacementCoreAsync();
                if (shouldBreak)
                {
                    return;
                }

                RegisterPlacingFinishing();
            };

            // Registers a replica only when placement STARTED into a known container, converts the
            // exit state into PlacementResult and runs AfterPlacedProc. The session ends on abort,
            // REGULAR, or a successful placement in MOUSECLICK mode. Success or failure callbacks
            // fire for STARTED or REGULAR; other states fire neither.
            void FinishPlacing()
            {
                if (RollOverExitState == Rt_Schematic.TRollOverExitState.STARTED && container != null)
                {
                    CurPlacedObject = RegisterReplicateInContainer(view, document, globalObject, container);
                    CurIsObjectPlaced = true;
                    SchDataModel.Instance.Helper.FlushUndoIfNotGroupUndo(GetForceFlushUndo());
                }
                
                PlacementResult = RollOverToPlacementResult(RollOverExitState);

                AfterPlacedProc(globalObject);

                shouldBreak =
                    EditingAborted ||
                    RollOverExitState == Rt_Schematic.TRollOverExitState.REGULAR ||
                    (RollOverExitState == Rt_Schematic.TRollOverExitState.STARTED &&
                        mode == Rt_Schematic.TPlacementMode.MOUSECLICK);
                
                switch (RollOverExitState)
                {
                    case Rt_Schematic.TRollOverExitState.REGULAR:
                        finnishFailProc?.Invoke();
                        break;
                    case Rt_Schematic.TRollOverExitState.STARTED:
                        finishSuccessProc?.Invoke();
                        break;
                }
            }

            void RegisterPlacingFinishing()
            {
                graphEditor.RegisterCallback(SCHInterfaces.TInteractiveEvent.PENDING_END,
                    new InteractiveEventAsyncActions(FinishPlacingCore, view));
            }

            // PENDING_END body: finishes the placement round, then starts the next container
            // choice and waits for its HOOKED_END.
            async Task FinishPlacingCore()
            {
                FinishPlacing();
                if (shouldBreak)
                {
                    return;
                }

                await PlaceObjectCoreAsync();
                if (shouldBreak)
                {
                    return;
                }

                RegisterFinishing();
            }

            // Second half of a round, after a container choice. In modeless mode the choice is
            // read back from the current object editor, whose interactive object is then cleared
            // so the next choice starts empty. Without a container, and unless still pending, the
            // round ends the session; otherwise placement runs and either finishes now or waits
            // for PENDING_END.
            async Task FinishPlacementAsync()
            {
                if (!ModalMode)
                {
                    RollOverExitState = graphEditor.CurrentObjectEditor().GetRollOverExitState();
                    PlacementResult = RollOverToPlacementResult(RollOverExitState);
                    container = graphEditor.CurrentObjectEditor().GetInteractiveObject();
                    graphEditor.CurrentObjectEditor().SetInteractiveObject(null);
                }
                shouldBreak =
                    EditingAborted ||
                    container == null && RollOverExitState != Rt_Schematic.TRollOverExitState.PENDING;
                if (RollOverExitState == Rt_Schematic.TRollOverExitState.REGULAR)
                {
                    finnishFailProc?.Invoke();
                }
                if (shouldBreak)
                {
                    return;
                }

                await ExecutePlacementCoreAsync();
                if (RollOverExitState == Rt_Schematic.TRollOverExitState.PENDING)
                {
                    RegisterPlacingFinishing();
                    shouldBreak = true;
                }
                else
                {
                    FinishPlacing();
                }
            };

            // Chooses a container by rollover with fresh unique ids; the exit state and the chosen
            // object become the shared state read by later steps.
            async Task PlaceObjectCoreAsync()
            {
                globalObject.ResetUniqueIds();
                var res = await ChooseContainerByRollOverAsync(globalObject, document, view, parameters);
                RollOverExitState = res.RollOverExitState;
                container = res.ChosenObject;
            }

            // A PENDING placement is reported as STARTED so PlaceObjectAsync defers its own
            // finishing.
            async Task ExecutePlacementCoreAsync()
            {
                RollOverExitState = await ExecutePlacementProcessesRollOverAsync(container, globalObject, view);
                if (RollOverExitState == Rt_Schematic.TRollOverExitState.PENDING)
                {
                    PlacementResult = Rt_Schematic.TPlacementResult.STARTED;
                }
            }

            void FinishPlacement1()
            {
                document?.GetState_ViewNotifier().Notify_InteractiveProcess(RT_InteractiveProcess.TInteractiveProcessType.INTERACTIVE_PLACING, InteractivePlacingFinishedCode);
            }
        }

        /// <summary>
        /// Places a single object whose state comes from parameters: no loop and no session
        /// notifications. PLACED registers the replica now; STARTED registers it on PENDING_END.
        /// Any other result leaves PlacementResult as returned and registers nothing, and no
        /// failure action is supplied.
        /// </summary>
        protected virtual async Task PlaceObjectParametricAsync(SCHInterfaces.IGraphicalObject globalObject, 
            SCHInterfaces.ISchDocument document, SCHInterfaces.ISCH_GraphicalViewInterface view, string parameters, Rt_Schematic.TPlacementMode mode)
        {
            var container = ChooseContainer(document, view, parameters);
            if (container == null)
            {
                return;
            }

            globalObject.ResetUniqueIds();

            PreProcessGraphicallyEdit(parameters);

            var result = await ExecuteParametricPlacementProcessesAsync(container, globalObject, view, parameters);
            PlacementResult = result;
            switch (PlacementResult)
            {
                case Rt_Schematic.TPlacementResult.PLACED:
                    FinishPlacement();
                    break;
                case Rt_Schematic.TPlacementResult.STARTED:
                    view.ObjectEditor().RegisterCallback(SCHInterfaces.TInteractiveEvent.PENDING_END,
                        new InteractiveEventActions(FinishPlacement, null));
                    break;

            }

            // Registers the replica, records it as placed, forces PlacementResult to PLACED and
            // calls the SetupPlacedObject hook.
            void FinishPlacement()
            {
                CurPlacedObject = RegisterReplicateInContainer(view, document, globalObject, container);
                PlacementResult = Rt_Schematic.TPlacementResult.PLACED;
                CurIsObjectPlaced = true;
                SetupPlacedObject();
            }
        }

        /// <summary>
        /// Modeless sessions force an undo flush after each placed object; modal ones leave the
        /// decision to FlushUndoIfNotGroupUndo.
        /// </summary>
        protected virtual bool GetForceFlushUndo()
        {
            return !ModalMode;
        }

        /// <summary>
        /// Copies the working copy's state onto the template; PlaceObjectAsync calls this only when
        /// default primitives are not permanent.
        /// </summary>
        protected virtual void ApplyWorkingCopyToGlobalObject(SCHInterfaces.IGraphicalObject workingCopy, SCHInterfaces.IGraphicalObject globalObject)
        {
            workingCopy.I_CopyTo_ForgetOriginal(globalObject);
        }

        /// <summary>
        /// Hook letting derived editors skip the string increment in RegisterReplicateInContainer;
        /// the base version always increments.
        /// </summary>
        protected virtual bool ShouldIncrementString(SCHInterfaces.IGraphicalObject globalObject)
        {
            return true;
        }

        protected virtual void AfterPlacedProc(SCHInterfaces.IGraphicalObject globalObject)
        {
            // empty
        }

        protected virtual void SetupPlacedObject()
        {
            // empty
        }
        #endregion private methods

        /// <summary>
        /// Non-parametric calls pass an empty parameter string, so parameter-driven behaviour
        /// depends only on how SetState_FromParameters treats that empty text.
        /// </summary>
        public virtual Task<PlaceObjectResult> DoPlaceObjectAsync(SCHInterfaces.IGraphicalObject globalObject,
            SCHInterfaces.ISchDocument document, SCHInterfaces.ISCH_GraphicalViewInterface view, string parameters,
            bool parametricPlacement, Rt_Schematic.TPlacementMode mode)
        {
            return parametricPlacement
                ? PlaceObjectAsync(globalObject, document, view, parameters, mode)
                : PlaceObjectAsync(globalObject, document, view, "", mode);
        }

        /// <summary>
        /// Entry point for one placement session. It resets the shared state, places from a replica
        /// of the template so the template is untouched while placing, and picks a path: parameters
        /// accepted by the replica, rollover objects, or the normal loop. A null template returns
        /// an empty result. Finishing runs now, or on PLACING_END if the process is still running.
        /// </summary>
        protected virtual async Task<PlaceObjectResult> PlaceObjectAsync(SCHInterfaces.IGraphicalObject globalObject,
            SCHInterfaces.ISchDocument document, SCHInterfaces.ISCH_GraphicalViewInterface view, string parameters,
            Rt_Schematic.TPlacementMode mode)
        {
            if (globalObject == null)
            {
                return new PlaceObjectResult();
            }

            var editor = this;

            CurIsObjectPlaced = false;
            CurPlacedObject = null;

            EditingAborted = false;
            placementResult = Rt_Schematic.TPlacementResult.REJECTED;
            rollOverExitState = Rt_Schematic.TRollOverExitState.REGULAR;

            // The replica is the working copy for the whole session: placement mode is switched
            // on, ids are fresh, and a component starts on its first implemented subpart.
            var globalCopy = (SCHInterfaces.IGraphicalObject)globalObject.I_Replicate_ForgetOriginal();
            globalCopy.ResetUniqueIds();
            globalCopy.SetState_InPlacementMode(true);
            (globalCopy as SCHInterfaces.ISchComponent)?.SetToFirstImplementedSubpart();

            // Selects only the placed object, clears the placed-object state and leaves placement
            // mode. Unless default primitives are permanent, it then copies the working copy back
            // into the template, so changes made while placing (such as incremented strings) carry
            // into the next session.
            void FinishPlacement()
            {
                if (CurIsObjectPlaced)
                {
                    Utils.CacheSimulationModel(CurPlacedObject);
                    Utils.SendStatisticUseItemRevision(CurPlacedObject, "Placement");
                    document.GetState_SelectedObjects().BeginUpdate();
                    try
                    {
                        document.GetState_SelectedObjects().Clear();
                        CurPlacedObject?.SetState_Selection(true);
                    }
                    finally
                    {
                        document.GetState_SelectedObjects().EndUpdate();
                    }
                }
                CurPlacedObject = null;
                CurIsObjectPlaced = false;

                globalCopy.SetState_InPlacementMode(false);
                
                switch (Preferences.Get_DefaultPrimsPermanent())
                {
                    case true:
                        return;
                    default:
                        editor.ApplyWorkingCopyToGlobalObject(globalCopy, globalObject);
                        break;
                }
            }

            // A true return means the parameters were applied to the replica, which is then placed
            // parametrically.
            if (globalCopy.SetState_FromParameters(parameters))
            {
                await PlaceObjectParametricAsync(globalCopy, document, view, parameters, mode);
            }
            else if (ShouldPlaceObjectByRollOver(globalCopy))
            {
                await PlaceObjectByRolloverAsync(globalCopy, document, view, parameters, mode, null, null);
            }
            else
            {
                await PlaceObjectNormalAsync(globalCopy, document, view, parameters, mode);
            }

            var result = new PlaceObjectResult
            {
                PlacementResult = PlacementResult,
                PlacedObject = CurPlacedObject
            };

            // The path is still running (for example a modeless STARTED), so selection and
            // template update wait for PLACING_END; the returned result already says the process
            // has started.
            if (result.IsPlacementProcessStarted)
            {
                view.ObjectEditor().RegisterCallback(
                    SCHInterfaces.TInteractiveEvent.PLACING_END,
                    new InteractiveEventActions(FinishPlacement));
            }

            else
            {
                FinishPlacement();
            }

            return result;
        }

        /// <summary>
        /// Moves an existing object interactively. The object is hidden while it is moved and shown
        /// again when the edit ends. Success sends END_MODIFY, then CONFIRMED and
        /// MODIFIED_LOCATION; cancel sends CANCELED, then CANCEL_MODIFY and MODIFIED_LOCATION.
        /// PlacementResult records PLACED or REJECTED.
        /// </summary>
        public virtual async Task<bool> EditLocationAsync(SCHInterfaces.IGraphicalObject graphicalObject, SCHInterfaces.ISCH_GraphicalViewInterface view)
        {
            RobotManager?.SendMessage(graphicalObject,
                RobotConsts.RM_BROADCAST_ID,
                RobotConsts.ROBOTMESSAGE_BEGIN_MODIFY,
                RobotConsts.NullPointer);
            Notify_InteractiveEvent(AssistantEvent.AS_MODIFYLOCATION, graphicalObject);
            Utils.HideObject(graphicalObject);

            var res = await EditObjectLocationAsync(graphicalObject, view);
            // In modeless mode res is false because the command was only started; the real outcome
            // arrives through HOOKED_END, and STARTED marks the edit as running.
            if (!ModalMode)
            {
                view.ObjectEditor().RegisterCallback(SCHInterfaces.TInteractiveEvent.HOOKED_END,
                    new InteractiveEventActions(
                        () =>
                        {
                            FinalizeProcess(true);
                        },
                        () =>
                        {
                            FinalizeProcess(false);
                        }));
                PlacementResult = Rt_Schematic.TPlacementResult.STARTED;
            }
            else
            {
                if (res)
                {
                    FinalizeProcess(true);
                }
                else
                {
                    FinalizeProcess(false);
                }
            }

            return res;

            void FinalizeProcess(bool success)
            {
                Utils.ShowObject(graphicalObject);
                if (success)
                {
                    RobotManager?.SendMessage(graphicalObject,
                        RobotConsts.RM_BROADCAST_ID,
                        RobotConsts.ROBOTMESSAGE_END_MODIFY,
                        RobotConsts.NullPointer);
                    Notify_InteractiveEvent(AssistantEvent.AS_MODIFYLOCATION_CONFIRMED, graphicalObject);
                    Notify_InteractiveEvent(AssistantEvent.AS_MODIFIED_LOCATION, graphicalObject);
                    PlacementResult = Rt_Schematic.TPlacementResult.PLACED;
                }
                else
                {
                    Notify_InteractiveEvent(AssistantEvent.AS_MODIFYLOCATION_CANCELED, graphicalObject);
                    RobotManager?.SendMessage(graphicalObject,
                        RobotConsts.RM_BROADCAST_ID,
                        RobotConsts.ROBOTMESSAGE_CANCEL_MODIFY,
                        RobotConsts.NullPointer);
                    Notify_InteractiveEvent(AssistantEvent.AS_MODIFIED_LOCATION, graphicalObject);
                    PlacementResult = Rt_Schematic.TPlacementResult.REJECTED;
                }
            }
        }

        /// <summary>
        /// Edits an object's text in place. When the object has an owner document that is not in an
        /// editor view, it edits directly and only invalidates the object on success. Otherwise the
        /// edit is framed by robot messages and assistant events, and the end event is sent even if
        /// the edit throws.
        /// </summary>
        public async Task<bool> EditTextInPlaceAsync(SCHInterfaces.IGraphicalObject graphicalObject, SCHInterfaces.ISCH_GraphicalViewInterface view)
        {
            if (graphicalObject.GetOwnerDocumentExt() is { } document && !document.IsInEditorView())
            {
                var edited = await EditObjectTextInPlaceAsync(graphicalObject, view);
                if (edited)
                {
                    graphicalObject.GraphicallyInvalidate();
                }
                return edited;
            }
            try
            {
                RobotManager?.SendMessage(graphicalObject,
                    RobotConsts.RM_BROADCAST_ID,
                    RobotConsts.ROBOTMESSAGE_BEGIN_MODIFY, RobotConsts.NullPointer);
                Notify_InteractiveEvent(AssistantEvent.AS_EDIT_TEXT_IN_PLACE, graphicalObject);

                var res = await EditObjectTextInPlaceAsync(graphicalObject, view);

                if (res)
                {
                    Notify_InteractiveEvent(AssistantEvent.AS_EDIT_TEXT_IN_PLACE_CONFIRMED, graphicalObject);
                    RobotManager?.SendMessage(graphicalObject,
                        RobotConsts.RM_BROADCAST_ID,
                        RobotConsts.ROBOTMESSAGE_END_MODIFY, RobotConsts.NullPointer);
                }
                else
                {
                    Notify_InteractiveEvent(AssistantEvent.AS_EDIT_TEXT_IN_PLACE_CANCELED, graphicalObject);
                    RobotManager?.SendMessage(graphicalObject,
                        RobotConsts.RM_BROADCAST_ID,
                        RobotConsts.ROBOTMESSAGE_CANCEL_MODIFY, RobotConsts.NullPointer);

                }

                return res;
            }
            finally
            {
                Notify_InteractiveEvent(AssistantEvent.AS_EDIT_TEXT_IN_PLACE_END, graphicalObject);
            }
        }

        /// <summary>
        /// Edits a property interactively while the object is hidden, then confirms or cancels with
        /// matching robot messages; MODIFIEDPROPERTY is sent in the finally block, even on failure.
        /// </summary>
        public async Task<bool> EditPropertyAsync(SCHInterfaces.IGraphicalObject graphicalObject, SCHInterfaces.ISCH_GraphicalViewInterface view, rt_basic.TLocation location)
        {
            try
            {
                RobotManager?.SendMessage(graphicalObject,
                    RobotConsts.RM_BROADCAST_ID,
                    RobotConsts.ROBOTMESSAGE_BEGIN_MODIFY,
                    RobotConsts.NullPointer);
                Notify_InteractiveEvent(AssistantEvent.AS_MODIFYPROPERTY, graphicalObject);
                Utils.HideObject(graphicalObject);
                var res = await EditObjectPropertyAsync(graphicalObject, view, location);
                Utils.ShowObject(graphicalObject);
                if (res)
                {
                    Notify_InteractiveEvent(AssistantEvent.AS_MODIFYPROPERTY_CONFIRMED, graphicalObject);
                    RobotManager?.SendMessage(graphicalObject,
                        RobotConsts.RM_BROADCAST_ID,
                        RobotConsts.ROBOTMESSAGE_END_MODIFY,
                        RobotConsts.NullPointer);
                }
                else
                {
                    Notify_InteractiveEvent(AssistantEvent.AS_MODIFYPROPERTY_CANCELED, graphicalObject);
                    RobotManager?.SendMessage(graphicalObject,
                        RobotConsts.RM_BROADCAST_ID,
                        RobotConsts.ROBOTMESSAGE_CANCEL_MODIFY,
                        RobotConsts.NullPointer);
                }

                return res;
            }
            finally
            {
                Notify_InteractiveEvent(AssistantEvent.AS_MODIFIEDPROPERTY, graphicalObject);
            }
        }

        /// <summary>
        /// Moves an object by rollover, possibly into another container. Objects whose container is
        /// not a graphical object return REGULAR untouched. A snapshot taken before editing is
        /// restored on cancel. On success, non-pin objects are moved between containers and an
        /// entry container is resized; a pin only has its owner container reassigned.
        /// </summary>
        public async Task<Rt_Schematic.TRollOverExitState> EditLocationRollOverAsync(SCHInterfaces.IGraphicalObject graphicalObject,
            SCHInterfaces.ISchDocument document,
            SCHInterfaces.ISCH_GraphicalViewInterface view,
            bool useOwnerContainer)
        {
            if (graphicalObject.GetState_Container() is not SCHInterfaces.IGraphicalObject originalContainer)
            {
                return Rt_Schematic.TRollOverExitState.REGULAR;
            }

            Rt_Schematic.TRollOverExitState result;
            SCHInterfaces.IGraphicalObject initialContainer;

            try
            {
                RobotManager?.SendMessage(graphicalObject,
                    RobotConsts.RM_BROADCAST_ID,
                    RobotConsts.ROBOTMESSAGE_BEGIN_MODIFY,
                    RobotConsts.NullPointer);
                // Snapshot of the object before editing; RestoreOriginal puts it back if the
                // result is not STARTED.
                var saveObject = graphicalObject.I_Replicate_SetOriginal();
                Notify_InteractiveEvent(AssistantEvent.AS_MODIFYLOCATION, graphicalObject);
                Utils.HideObject(graphicalObject);
                initialContainer = (SCHInterfaces.IGraphicalObject)graphicalObject.GetState_Container();
                // Repeats until the result is REGULAR or STARTED. For example, a PENDING edit
                // leads to a new container choice and another edit, while a choice that returns no
                // container sets REGULAR and ends the loop.
                do
                {
                    initialContainer.SetOwnerContainerFor(graphicalObject);
                    var res = await EditObjectLocationRollOverAsync(graphicalObject, document, view, useOwnerContainer, initialContainer);
                    result = res.RollOverExitState;
                    initialContainer = res.ChosenObject;

                    // During the edit the object reports the candidate as its owner; afterwards
                    // the original owner is restored, so a cancelled edit leaves ownership
                    // unchanged.
                    originalContainer.SetOwnerContainerFor(graphicalObject);

                    if (!result.OneOf(Rt_Schematic.TRollOverExitState.REGULAR,
                            Rt_Schematic.TRollOverExitState.STARTED))
                    {
                        initialContainer = (await ChooseContainerByRollOverAsync(graphicalObject, document, view, null))
                                               .ChosenObject;
                        if (initialContainer == null)
                        {
                            result = Rt_Schematic.TRollOverExitState.REGULAR;
                        }
                    }
                } while (!result.OneOf(Rt_Schematic.TRollOverExitState.REGULAR, Rt_Schematic.TRollOverExitState.STARTED));

                Utils.ShowObject(graphicalObject);
                if (result == Rt_Schematic.TRollOverExitState.STARTED)
                {
                    Notify_InteractiveEvent(AssistantEvent.AS_MODIFYLOCATION_CONFIRMED, graphicalObject);
                    RobotManager?.SendMessage(graphicalObject,
                        RobotConsts.RM_BROADCAST_ID,
                        RobotConsts.ROBOTMESSAGE_END_MODIFY,
                        RobotConsts.NullPointer);
                }
                else
                {
                    saveObject.RestoreOriginal();
                    Notify_InteractiveEvent(AssistantEvent.AS_MODIFYLOCATION_CANCELED, graphicalObject);
                    RobotManager?.SendMessage(graphicalObject,
                        RobotConsts.RM_BROADCAST_ID,
                        RobotConsts.ROBOTMESSAGE_CANCEL_MODIFY,
                        RobotConsts.NullPointer);
                }
            }
            finally
            {
                Notify_InteractiveEvent(AssistantEvent.AS_MODIFIED_LOCATION, graphicalObject);
            }

            if (result != Rt_Schematic.TRollOverExitState.STARTED)
            {
                return result;
            }

            if (graphicalObject.GetState_ObjectId() != Rt_Schematic.TObjectId.ePin)
            {
                // Moving between containers is done as two modifications, removal from the old and
                // addition to the new, each framed by BEGIN and END robot messages to that
                // container.
                if (originalContainer != initialContainer)
                {
                    RobotManager?.SendMessage(originalContainer,
                        RobotConsts.RM_BROADCAST_ID,
                        RobotConsts.ROBOTMESSAGE_BEGIN_MODIFY,
                        RobotConsts.NullPointer);
                    originalContainer.RemoveContainedObject(graphicalObject);
                    RobotManager?.SendMessage(originalContainer,
                        RobotConsts.RM_BROADCAST_ID,
                        RobotConsts.ROBOTMESSAGE_END_MODIFY,
                        RobotConsts.NullPointer);

                    RobotManager?.SendMessage(initialContainer, RobotConsts.RM_BROADCAST_ID, RobotConsts.ROBOTMESSAGE_BEGIN_MODIFY, RobotConsts.NullPointer);
                    initialContainer.AddContainedObject(graphicalObject);
                    RobotManager?.SendMessage(initialContainer,
                        RobotConsts.RM_BROADCAST_ID,
                        RobotConsts.ROBOTMESSAGE_END_MODIFY,
                        RobotConsts.NullPointer);
                }

                // Reads the container after any move, so a rectangular entry container is resized
                // to enclose all its sheet entries.
                if (graphicalObject.GetState_Container() is SCHInterfaces.IRectangularEntryContainer rectangularEntryContainer)
                {
                    RobotManager?.SendMessage(rectangularEntryContainer, RobotConsts.RM_BROADCAST_ID, RobotConsts.ROBOTMESSAGE_BEGIN_MODIFY, RobotConsts.NullPointer);
                    rectangularEntryContainer.AdjustSizeToEncloseAllSheetEntries(document);
                    RobotManager?.SendMessage(rectangularEntryContainer,
                        RobotConsts.RM_BROADCAST_ID,
                        RobotConsts.ROBOTMESSAGE_END_MODIFY,
                        RobotConsts.NullPointer);
                }
            }
            else
            {
                // Pins stay in their containment list; only their owner container is set to the
                // chosen one.
                initialContainer.SetOwnerContainerFor(graphicalObject);
            }

            return result;
        }

        /// <summary>
        /// Property-edit version of EditLocationRollOverAsync, with the same loop, snapshot restore
        /// and container move, but using EditObjectPropertyRollOverAsync with the given location
        /// and the property events.
        /// </summary>
        public virtual async Task<Rt_Schematic.TRollOverExitState> EditPropertyRollOverAsync(SCHInterfaces.IGraphicalObject graphicalObject, SCHInterfaces.ISchDocument document, SCHInterfaces.ISCH_GraphicalViewInterface view, rt_basic.TLocation location, bool useOwnerContainer)
        {
            var result = Rt_Schematic.TRollOverExitState.REGULAR;
            SCHInterfaces.IGraphicalObject initialContainer;

            if (graphicalObject.GetState_Container() is not SCHInterfaces.IGraphicalObject originalContainer)
            {
                return result;
            }

            try
            {
                RobotManager?.SendMessage(graphicalObject, 
                    RobotConsts.RM_BROADCAST_ID, 
                    RobotConsts.ROBOTMESSAGE_BEGIN_MODIFY, 
                    RobotConsts.NullPointer);
                var saveObject = graphicalObject.I_Replicate_SetOriginal();
                Notify_InteractiveEvent(AssistantEvent.AS_MODIFYPROPERTY, graphicalObject);
                Utils.HideObject(graphicalObject);
                initialContainer = (SCHInterfaces.IGraphicalObject)graphicalObject.GetState_Container();
                do
                {
                    initialContainer.SetOwnerContainerFor(graphicalObject);
                    var res = await EditObjectPropertyRollOverAsync(graphicalObject, document, view, location, useOwnerContainer, initialContainer);
                    result = res.RollOverExitState;
                    initialContainer = res.ChosenObject;
                    
                    originalContainer.SetOwnerContainerFor(graphicalObject);

                    if (!result.OneOf(Rt_Schematic.TRollOverExitState.REGULAR,
                            Rt_Schematic.TRollOverExitState.STARTED))
                    {
                        initialContainer = (await ChooseContainerByRollOverAsync(graphicalObject, document, view, null))
                            .ChosenObject;
                        if (initialContainer == null)
                        {
                            result = Rt_Schematic.TRollOverExitState.REGULAR;
                        }
                    }
                } while (!result.OneOf(Rt_Schematic.TRollOverExitState.REGULAR, Rt_Schematic.TRollOverExitState.STARTED));

                Utils.ShowObject(graphicalObject);
                if (result == Rt_Schematic.TRollOverExitState.STARTED)
                {
                    Notify_InteractiveEvent(AssistantEvent.AS_MODIFYPROPERTY_CONFIRMED, graphicalObject);
                    RobotManager?.SendMessage(graphicalObject, 
                        RobotConsts.RM_BROADCAST_ID, 
                        RobotConsts.ROBOTMESSAGE_END_MODIFY, 
                        RobotConsts.NullPointer);
                }
                else
                {
                    saveObject.RestoreOriginal();
                    Notify_InteractiveEvent(AssistantEvent.AS_MODIFYPROPERTY_CANCELED, graphicalObject);
                    RobotManager?.SendMessage(graphicalObject,
                        RobotConsts.RM_BROADCAST_ID,
                        RobotConsts.ROBOTMESSAGE_CANCEL_MODIFY,
                        RobotConsts.NullPointer);
                }
            }
            finally
            {
                Notify_InteractiveEvent(AssistantEvent.AS_MODIFIEDPROPERTY, graphicalObject);
            }

            if (result != Rt_Schematic.TRollOverExitState.STARTED)
            {
                return result;
            }

            if (graphicalObject.GetState_ObjectId() != Rt_Schematic.TObjectId.ePin)
            {
                if (originalContainer != initialContainer)
                {
                    RobotManager?.SendMessage(originalContainer, 
                        RobotConsts.RM_BROADCAST_ID, 
                        RobotConsts.ROBOTMESSAGE_BEGIN_MODIFY, 
                        RobotConsts.NullPointer);
                    originalContainer.RemoveContainedObject(graphicalObject);
                    RobotManager?.SendMessage(originalContainer, 
                        RobotConsts.RM_BROADCAST_ID, 
                        RobotConsts.ROBOTMESSAGE_END_MODIFY, 
                        RobotConsts.NullPointer);

                    RobotManager?.SendMessage(initialContainer, 
                        RobotConsts.RM_BROADCAST_ID, 
                        RobotConsts.ROBOTMESSAGE_BEGIN_MODIFY, 
                        RobotConsts.NullPointer);
                    initialContainer.AddContainedObject(graphicalObject);
                    RobotManager?.SendMessage(initialContainer, 
                        RobotConsts.RM_BROADCAST_ID, 
                        RobotConsts.ROBOTMESSAGE_END_MODIFY, 
                        RobotConsts.NullPointer);
                }

                if (graphicalObject.GetState_Container() is SCHInterfaces.IRectangularEntryContainer rectangularEntryContainer)
                {
                    RobotManager?.SendMessage(rectangularEntryContainer, 
                        RobotConsts.RM_BROADCAST_ID, 
                        RobotConsts.ROBOTMESSAGE_BEGIN_MODIFY, 
                        RobotConsts.NullPointer);
                    rectangularEntryContainer.AdjustSizeToEncloseAllSheetEntries(document);
                    RobotManager?.SendMessage(rectangularEntryContainer, 
                        RobotConsts.RM_BROADCAST_ID, 
                        RobotConsts.ROBOTMESSAGE_END_MODIFY, 
                        RobotConsts.NullPointer);
                }
            }
            else
            {
                initialContainer.SetOwnerContainerFor(graphicalObject);
            }
            return result;
        }

        /// <summary>
        /// Carries type-specific data from the replaced object to its replacement: for two
        /// components, the designator text is copied; every other pair of types is left unchanged.
        /// </summary>
        private static void AssignSpecificParameters(
            SCHInterfaces.IGraphicalObject placedObject,
            SCHInterfaces.IGraphicalObject replaceableObject)
        {
            switch ((placedObject, replaceableObject))
            {
                case (SCHInterfaces.ISchComponent placedComponent, SCHInterfaces.ISchComponent replaceableComponent):
                    placedComponent.GetState_Designator().SetState_Text(
                        replaceableComponent.GetState_Designator().GetState_Text());
                    break;
            }
        }

        /// <summary>
        /// Exchanges replaceableObject for a new replica of globalObject. The replica takes over
        /// the replaced object's location, selection, unique id and, for components, its
        /// designator. The old object is then removed from its container between EXCHANGED_PRE and
        /// EXCHANGED_POST events. placedObject is null if no container is chosen.
        /// </summary>
        public virtual void ReplaceObject(SCHInterfaces.IGraphicalObject globalObject, SCHInterfaces.IGraphicalObject replaceableObject,
            SCHInterfaces.ISchDocument document, SCHInterfaces.ISCH_GraphicalViewInterface view, string parameters,
            ref SCHInterfaces.IGraphicalObject placedObject)
        {
            if (globalObject == null)
            {
                return;
            }

            globalObject.ResetUniqueIds();

            placedObject = null;

            // With permanent default primitives, a snapshot is taken before
            // RegisterReplicateInContainer changes the template, and it is copied back at the end,
            // so the template's string increment does not persist.
            SCHInterfaces.IBasicContainer globalOriginal = null;
            switch (Preferences.Get_DefaultPrimsPermanent())
            {
                case true:
                    globalOriginal = globalObject.I_Replicate_ForgetOriginal();
                    break;
            }

            var container = ChooseContainer(document, view, parameters);
            if (container != null)
            {
                PreProcessGraphicallyEdit(parameters);
                placedObject = RegisterReplicateInContainer(view, document, globalObject, container);
                placedObject.MoveToXY(replaceableObject.GetState_Location().X,
                    replaceableObject.GetState_Location().Y);
                placedObject.SetState_Selection(replaceableObject.GetState_Selection());
                placedObject.SetState_UniqueId(replaceableObject.GetState_UniqueId());
                AssignSpecificParameters(placedObject, replaceableObject);
                container.GraphicallyInvalidate();

                // EXCHANGED_POST is sent in the finally block, so listeners get it even if the
                // removal throws.
                Notify_InteractiveEvent(AssistantEvent.AS_EXCHANGED_PRE, replaceableObject);
                try
                {
                    var replaceableContainer = replaceableObject.GetState_Container();
                    replaceableContainer.RemoveContainedObject(replaceableObject);
                    RobotManager?.SendMessage(replaceableContainer, 
                        RobotConsts.RM_BROADCAST_ID, 
                        RobotConsts.ROBOTMESSAGE_PRIMITIVE_REGISTRATION,
                        replaceableObject);
                }
                finally
                {
                    Notify_InteractiveEvent(AssistantEvent.AS_EXCHANGED_POST, replaceableObject);
                }

                SchDataModel.Instance.Helper.FlushUndoIfNotGroupUndo(false);
            }

            Utils.SendStatisticUseItemRevision(placedObject, "Placement");

            switch (Preferences.Get_DefaultPrimsPermanent())
            {
                case true when globalOriginal != null:
                    globalOriginal.I_CopyTo_ForgetOriginal(globalObject);
                    break;
            }
        }

        /// <summary>
        /// Plain accessors behind the InteractiveObject, PlacementResult and RollOverExitState
        /// properties; the modeless callbacks write through these properties.
        /// </summary>
        public SCHInterfaces.IGraphicalObject GetInteractiveObject()
        {
            return interactiveObject;
        }

        public void SetInteractiveObject(SCHInterfaces.IGraphicalObject value)
        {
            interactiveObject = value;
        }

        public Rt_Schematic.TPlacementResult GetPlacementResult()
        {
            return placementResult;
        }

        public void SetPlacementResult(Rt_Schematic.TPlacementResult value)
        {
            placementResult = value;
        }

        public Rt_Schematic.TRollOverExitState GetRollOverExitState()
        {
            return rollOverExitState;
        }

        public void SetRollOverExitState(Rt_Schematic.TRollOverExitState value)
        {
            rollOverExitState = value;
        }

        /// <summary>
        /// Chooses an object of objectSet under the cursor in the client's current view; with no
        /// client or no graphical view, it returns an empty result. The view is held in a COM
        /// wrapper while the choice runs.
        /// </summary>
        protected async Task<ChooseObjectByRollOverResult> ChooseGrafObjectByRollOverAsync(SCHInterfaces.ISchDocument doc,
            Rt_Schematic.TObjectSet objectSet, string prompt, SCHInterfaces.IGraphicalObject cursorObject, bool modalMode)
        {
            var client = Base.Utils.IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>();
            if (client?.GetCurrentView() is not SCHInterfaces.ISCH_GraphicalViewInterface view)
            {
                return new ChooseObjectByRollOverResult();
            }

            using (new ComWrapperExt<RT_ClientServerInterface.IServerDocumentView>(
                       (RT_ClientServerInterface.IServerDocumentView)view, client, false))
            {
                var result = await ChooseHitObjectByRollOverAsync(view, objectSet, prompt, doc, cursorObject, modalMode);
                // A STARTED result without a chosen object becomes REGULAR, so callers can treat
                // STARTED as meaning a container exists.
                if (result.RollOverExitState == Rt_Schematic.TRollOverExitState.STARTED && result.ChosenObject == null)
                {
                    result.RollOverExitState = Rt_Schematic.TRollOverExitState.REGULAR;
                }

                return result;
            }
        }

        /// <summary>
        /// Runs the hit-object rollover command with a prompt pushed onto the status bar. In modal
        /// mode, success yields STARTED and the hit object. In modeless mode, PENDING is returned
        /// and the outcome is stored later through InteractiveObject and RollOverExitState. The
        /// status bar is popped immediately, or on HOOKED_END while pending.
        /// </summary>
        protected async Task<ChooseObjectByRollOverResult> ChooseHitObjectByRollOverAsync(SCHInterfaces.ISCH_GraphicalViewInterface view,
            Rt_Schematic.TObjectSet objectSet, string prompt, SCHInterfaces.IGraphicalObject doc,
            SCHInterfaces.IGraphicalObject globalObject, bool modalMode)
        {
            DXP.Utils.StatusBarPushStatus();
            DXP.Utils.StatusBarSetState(StatusBarStatePrompt, prompt);
            var location = new rt_basic.TLocation { X = view.GetState_CursorX(), Y = view.GetState_CursorY() };
            // A pin is first given the location of its hot spot closest to the cursor and then
            // moved to the cursor.
            if (globalObject.GetState_ObjectId() == Rt_Schematic.TObjectId.ePin)
            {
                var hotSpots = new HotSpotArray();
                hotSpots.AddObjectHotSpots(globalObject);
                var hotSpotLocation = default(rt_basic.TLocation);
                if (hotSpots.GetState_ClosestHotSpotToLocation(location, ref hotSpotLocation))
                {
                    globalObject.SetState_Location(hotSpotLocation);
                }
            }
            globalObject.MoveToXY(location.X, location.Y);

            var result = new ChooseObjectByRollOverResult();
            var cmd = (SCHInterfaces.IProcessGraphicallyChooseHitObjectByRollOverCmd)ProcessFactory
                .GetProcessGraphicallyChooseHitObjectByRollOverCmd(view, location, doc, ref objectSet, globalObject);
            var cmdWrapper = new ComWrapperExt<SCHInterfaces.ICmd>((SCHInterfaces.ICmd)cmd, ProcessFactory, false);
            // The using declaration releases this method's reference when it returns; each further
            // AddReference keeps the command alive for later use after the method exits.
            using var refCountedCmd = new RefCountedDisposable<ComWrapperExt<SCHInterfaces.ICmd>>(cmdWrapper);

            if (modalMode)
            {
                if (await RunModalInteractiveProcessAsync(refCountedCmd.Value.Value, view, false))
                {
                    result.RollOverExitState = Rt_Schematic.TRollOverExitState.STARTED;
                    result.ChosenObject = cmd.GetHitObject();
                }
            }
            else
            {
                // Extra reference taken before the command is started modelessly, so it outlives
                // this method's own reference.
                refCountedCmd.AddReference();
                StartModelessInteractiveProcess(refCountedCmd.Value.Value, view, false);
                result.RollOverExitState = Rt_Schematic.TRollOverExitState.PENDING;
            }

            if (result.RollOverExitState == Rt_Schematic.TRollOverExitState.PENDING)
            {
                // One reference for the ROLLOVER_END callback (ChooseSucceeded or ChooseFailed)
                // and one for the HOOKED_END callback (PopStatus); each disposes the wrapper once
                // in its using block.
                refCountedCmd.AddReference();
                refCountedCmd.AddReference();
                view.ObjectEditor().RegisterCallback(SCHInterfaces.TInteractiveEvent.ROLLOVER_END,
                    new InteractiveEventActions(ChooseSucceeded, ChooseFailed));
                view.ObjectEditor().RegisterCallback(SCHInterfaces.TInteractiveEvent.HOOKED_END,
                    new InteractiveEventActions(PopStatus));
            }
            else
            {
                PopStatus();
            }

            return result;

            // Both outcome callbacks store the command's hit object; they differ only in the exit
            // state written, STARTED here and REGULAR in ChooseFailed.
            void ChooseSucceeded()
            {
                using (refCountedCmd)
                {
                    InteractiveObject = cmd.GetHitObject();
                    RollOverExitState = Rt_Schematic.TRollOverExitState.STARTED;
                }
            }

            void ChooseFailed()
            {
                using (refCountedCmd)
                {
                    InteractiveObject = cmd.GetHitObject();
                    RollOverExitState = Rt_Schematic.TRollOverExitState.REGULAR;
                }
            }

            // Pops the status bar entry pushed at the start of the method; this runs at once when
            // not pending, or on HOOKED_END while pending.
            void PopStatus()
            {
                using (refCountedCmd)
                {
                    DXP.Utils.StatusBarPopStatus();
                }
            }
        }
    }
}
