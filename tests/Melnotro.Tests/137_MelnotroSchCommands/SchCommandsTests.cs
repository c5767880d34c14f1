/*
 * Runs the schematic editor's commands against host objects, each one answering the member names
 * in its dictionary with the functions given there. The static constructor first puts the
 * utilities, preferences and assistant manager the commands resolve into the shared IoC container.
 * Each test then builds its own view, documents and selections from these objects, drives one
 * command or helper and reads the calls recorded in local lists. Protected members are reached
 * through small private subclasses.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Melnotro.Sch;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Commands.CommandRunner;
using Melnotro.Sch.Commands.Editors;
using Melnotro.Sch.Commands.Interactive;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;
using Xunit;

namespace Melnotro.Tests.SchCommands
{
    /// <summary>
    /// The schematic editor's commands (137) as the schematic core hands them to the host: its
    /// interactive process factory re-creates a recorded command from its data (the macro replay),
    /// its object editor runs the callbacks the editors register for the running process's end,
    /// and the placing loop reads a roll-over's exit state as a placement result.
    /// </summary>
    public class SchCommandsTests
    {
        /// <summary>
        /// Runs once, before the first test in this class, so the container holds these
        /// registrations for every command the tests make.
        /// </summary>
        static SchCommandsTests()
        {
            var builder = IoCProvider.GetBuilder();
            // An empty logger: none of its members are answered, and the utilities hand it out for
            // CmdLogger.
            var logger = HostObject.Of<ICmdLogger>(new Dictionary<string, Func<object[], object>>());
            builder.RegisterInstance(HostObject.Of<ISchematicUtils>(new Dictionary<string, Func<object[], object>>
            {
                ["CmdLogger"] = a => logger,
            })).As<ISchematicUtils>();
            builder.RegisterInstance(HostObject.Of<IPreferences>(new Dictionary<string, Func<object[], object>>())).As<IPreferences>();
            builder.RegisterInstance(HostObject.Of<IAssistantManager>(new Dictionary<string, Func<object[], object>>())).As<IAssistantManager>();
            // The registrations only take effect once the builder is applied to the shared
            // container here.
            IoCProvider.SetOrUpdateContainer(builder);
        }

        /// <summary>
        /// A view on an "SCH" document whose cursor sits at (x, y); every call that sets the
        /// physical cursor appends its target to cursorMoves, which lets the caller see where a
        /// command put the cursor.
        /// </summary>
        private static ISCH_GraphicalViewInterface View(int x, int y, List<TLocation> cursorMoves)
        {
            var document = HostObject.Of<IServerDocument>(new Dictionary<string, Func<object[], object>>
            {
                ["GetKind"] = a => "SCH",
            });
            return HostObject.Of<ISCH_GraphicalViewInterface>(new Dictionary<string, Func<object[], object>>
            {
                ["GetOwnerDocument"] = a => document,
                ["GetState_Cursor"] = a => new TLocation { X = x, Y = y },
                ["SetState_PhysicalCursorXY"] = a => { cursorMoves.Add(new TLocation { X = (int)a[0], Y = (int)a[1] }); return null; },
            });
        }

        [Fact]
        public void A_recorded_command_is_created_again_from_its_data_at_its_cursor()
        {
            // The creation data of a command made at cursor (100, 200).
            var recorded = new GraphicallyEditLocationCmd(View(100, 200, new List<TLocation>())).GetCreationParams();
            var moves = new List<TLocation>();
            var factory = new InteractiveProcessFactory();

            // Both views are at (0, 0), yet each replay moves the cursor to (100, 200), so the
            // location is taken from the recorded data and not from the view.
            var replayed = factory.CreateFromData(View(0, 0, moves), recorded);
            // The same data under the Delphi process name is also accepted and gives the same
            // command class.
            var byDelphiName = factory.CreateFromData(View(0, 0, moves), recorded.Replace("GraphicallyEditLocationCmd", "TProcessGraphicallyEditLocation"));

            Assert.IsType<GraphicallyEditLocationCmd>(replayed);
            Assert.IsType<GraphicallyEditLocationCmd>(byDelphiName);
            // Two moves, one for each replay.
            Assert.Equal(new[] { 100, 100 }, moves.ConvertAll(m => m.X));
            Assert.Equal(new[] { 200, 200 }, moves.ConvertAll(m => m.Y));
            // A class name the factory does not know gives null rather than an exception.
            Assert.Null(factory.CreateFromData(View(0, 0, moves), "{\"Class\":\"NoSuchCmd\",\"X\":1,\"Y\":2}"));
        }

        [Fact]
        public void The_object_editor_runs_the_callbacks_of_the_process_end_once_with_its_outcome()
        {
            var editor = new ObjectGraphicalEditor();
            var log = new List<string>();
            // Each callback pairs the action run on success with the one run on failure.
            editor.RegisterCallback(TInteractiveEvent.PENDING_END, new InteractiveEventActions(() => log.Add("next step"), () => log.Add("step failed")));
            editor.RegisterCallback(TInteractiveEvent.ePlaceObjectEnding, new InteractiveEventActions(() => log.Add("ending"), () => log.Add("ending failed")));

            // Finishing(true) runs the success action of ePlaceObjectEnding, giving "ending".
            editor.OnInteractiveProcessFinishing(true);
            // Finished(false) runs the failure action of PENDING_END, giving "step failed"; the
            // later Finished(true) adds nothing, so those callbacks do not run a second time.
            editor.OnInteractiveProcessFinished(false);
            editor.OnInteractiveProcessFinished(true);

            Assert.Equal(new[] { "ending", "step failed" }, log);
        }

        [Fact]
        public void An_old_recorded_mouse_down_replays_as_a_left_button_press()
        {
            // The command only has to give the view that the message reader asks it for.
            var cmd = HostObject.Of<ICmd>(new Dictionary<string, Func<object[], object>>
            {
                ["GetSchView"] = a => View(0, 0, new List<TLocation>()),
            });
            var msg = new WindowsApi.WinApi.NativeMessage();

            // An old-format record that carries only an Id; the call returns true and fills msg.
            Assert.True(CmdUtils.ReadOldMessage(new CmdInfo(cmd, false, default, null), "", Newtonsoft.Json.Linq.JObject.Parse("{\"Id\":5}"), ref msg));
            // 0x201 is the Windows WM_LBUTTONDOWN message.
            Assert.Equal(0x201u, msg.msg);
        }

        /// <summary>
        /// The subclass only exposes the protected static mapping; it is abstract because it is
        /// never created.
        /// </summary>
        private abstract class PlacingLoop : EditorGraphicalObject
        {
            public static TPlacementResult Result(TRollOverExitState state) => RollOverToPlacementResult(state);
        }

        [Fact]
        public void A_roll_over_exit_is_read_as_the_placement_result_the_placing_loop_acts_on()
        {
            // A cancel ends the whole placing, a roll-out only this object; a chosen object is placed,
            // a running one pending.
            Assert.Equal(TPlacementResult.eWholeObjectPlacementAborted, PlacingLoop.Result(TRollOverExitState.eExitState_UserAbort));
            Assert.Equal(TPlacementResult.eSingleObjectPlacementProcessAborted, PlacingLoop.Result(TRollOverExitState.eExitState_RolledOut));
            Assert.Equal(TPlacementResult.eSingleObjectPlacementProcessAborted, PlacingLoop.Result(TRollOverExitState.eExitState_CtrlRolledOut));
            Assert.Equal(TPlacementResult.eObjectPlacementSuccessfull, PlacingLoop.Result(TRollOverExitState.eExitState_Success));
            Assert.Equal(TPlacementResult.ePlacementProcessStarted, PlacingLoop.Result(TRollOverExitState.eExitState_Started));
        }

        [Fact]
        public void A_drag_group_reports_a_pending_junction_redraw_once()
        {
            var group = new CommandDragGroup();

            // A new group already has a redraw pending; once it has been reported, the next call
            // returns false until Moved marks the redraw as pending again.
            Assert.True(group.RedrawJunctionsIfNeeded());
            Assert.False(group.RedrawJunctionsIfNeeded());
            group.Moved();
            Assert.True(group.RedrawJunctionsIfNeeded());
        }

        [Fact]
        public void Cancelling_a_group_port_edit_restores_each_port_from_its_own_copy()
        {
            var restored = new List<string>();
            // A port inside a container: when copied is true, I_Replicate_SetOriginal returns a
            // copy that prints as "<name> copy", and otherwise null; each restore records the
            // port's name and the argument it got.
            ISchPort Port(string name, bool copied) => HostObject.Of<ISchPort>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_IsInContainer"] = a => true,
                ["I_Replicate_SetOriginal"] = a => copied ? HostObject.Of<ISchPort>(new Dictionary<string, Func<object[], object>> { ["ToString"] = b => name + " copy" }) : null,
                ["I_RestoreFromCopy"] = a => { restored.Add(name + " from " + a[0]); return null; },
            });
            var edited = Port("edited", true);
            // The selection holds the edited port, a port with no copy and a port with a copy.
            var ports = new List<IGraphicalObject> { edited, Port("not copied", false), Port("copied", true) };
            var selection = HostObject.Of<ISelectedObjects>(new Dictionary<string, Func<object[], object>>
            {
                ["Count"] = a => ports.Count,
                ["At"] = a => ports[(int)a[0]],
            });
            var schDocument = HostObject.Of<ISchDocument>(new Dictionary<string, Func<object[], object>> { ["GetState_SelectedObjects"] = a => selection });
            var document = HostObject.Of<IServerDocument>(new Dictionary<string, Func<object[], object>> { ["GetIData"] = a => schDocument }, typeof(ISCH_DocumentInterface));
            var view = HostObject.Of<ISCH_GraphicalViewInterface>(new Dictionary<string, Func<object[], object>> { ["GetOwnerDocument"] = a => document });

            // The edit is cancelled with all three ports selected.
            new GraphicallyEditPort(view, edited).Cancel();

            // The edited port's own entries are left out. Of the other two ports, only the copied
            // one is restored, and from its own copy; the port with no copy is not restored at
            // all.
            Assert.Equal(new[] { "copied from copied copy" }, restored.FindAll(r => !r.StartsWith("edited")));
        }

        /// <summary>
        /// Exposes SetGoalAchieved so the test can mark the edit as applied before it finishes.
        /// </summary>
        private class AppliedEdit : GraphicallyEditObjectNotifyViewsCmd
        {
            public AppliedEdit(ISCH_GraphicalViewInterface view, IGraphicalObject edited) : base(view, edited)
            {
            }

            public void Apply() => SetGoalAchieved(true);
        }

        [Fact]
        public void Views_are_told_once_that_an_applied_edit_ended()
        {
            var told = new List<string>();
            var notifier = HostObject.Of<IViewNotifier>(new Dictionary<string, Func<object[], object>>
            {
                ["InteractiveProcessEnd"] = a => { told.Add("end"); return null; },
            });
            // The views' notifier is reached from the view through its document and that
            // document's schematic data.
            var schDocument = HostObject.Of<ISchDocument>(new Dictionary<string, Func<object[], object>> { ["GetState_ViewNotifier"] = a => notifier });
            var document = HostObject.Of<IServerDocument>(new Dictionary<string, Func<object[], object>> { ["GetIData"] = a => schDocument }, typeof(ISCH_DocumentInterface));
            var view = HostObject.Of<ISCH_GraphicalViewInterface>(new Dictionary<string, Func<object[], object>> { ["GetOwnerDocument"] = a => document });
            var edit = new AppliedEdit(view, HostObject.Of<IGraphicalObject>(new Dictionary<string, Func<object[], object>>()));

            edit.Apply();
            edit.Finish();

            // Only one end notification for the applied edit that finished.
            Assert.Equal(new[] { "end" }, told);
        }

        [Fact]
        public void Holding_ctrl_during_a_command_sets_a_unit_snap_grid_and_releasing_it_restores_the_grid()
        {
            var gridSizes = new List<int>();
            // The document reports a snap grid of 100000 and records each new size it is given.
            var schDocument = HostObject.Of<ISchDocument>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_SnapGridSize"] = a => 100000,
                ["SetState_SnapGridSize"] = a => { gridSizes.Add((int)a[0]); return null; },
            });
            var document = HostObject.Of<IServerDocument>(new Dictionary<string, Func<object[], object>> { ["GetIData"] = a => schDocument }, typeof(ISCH_DocumentInterface));
            var view = HostObject.Of<ISCH_GraphicalViewInterface>(new Dictionary<string, Func<object[], object>> { ["GetOwnerDocument"] = a => document });
            var cmd = new CmdBase(view);

            cmd.OnKeyDown((int)System.Windows.Forms.Keys.ControlKey);
            // The second key-down, with Ctrl still held, sets no grid again.
            cmd.OnKeyDown((int)System.Windows.Forms.Keys.ControlKey);
            var whileHeld = gridSizes.ToArray();
            cmd.OnKeyUp((int)System.Windows.Forms.Keys.ControlKey);

            // While Ctrl is held the grid is 1; releasing it writes back the 100000 read before.
            Assert.Equal(new[] { 1 }, whileHeld);
            Assert.Equal(new[] { 1, 100000 }, gridSizes);
        }

        private class ParametricRectangle : EditorRectangle
        {
            /// <summary>
            /// Exposes the protected parametric placement so the test can call it.
            /// </summary>
            public System.Threading.Tasks.Task<bool> Place(IGraphicalObject rectangle, ISCH_GraphicalViewInterface view, string parameters) => PlaceParametricallyAsync(rectangle, view, parameters);
        }

        [Fact]
        public void A_rectangle_placed_at_a_given_location_is_placed()
        {
            var rectangle = HostObject.Of<IRectangle>(new Dictionary<string, Func<object[], object>>());

            // The parameters are pipe-separated Name=Value pairs; Result blocks until the
            // placement task ends and returns true.
            Assert.True(new ParametricRectangle().Place(rectangle, View(0, 0, new List<TLocation>()), "Location.X=1000|Location.Y=2000|Corner.X=3000|Corner.Y=4000").Result);
        }
    }
}
