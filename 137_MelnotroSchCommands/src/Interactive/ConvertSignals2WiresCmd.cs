/*
 * Turns signals dragged over with a rubber-band rectangle into wires, with all edits made inside
 * one harness-change transaction. Init builds a command manager and opens that transaction. A left
 * press starts a rectangle-selection helper command, and a left release finishes it. While the
 * button is held, each mouse move sends the rectangle to the helper and adds any signals inside it
 * to a growing list. For every signal in that list it then looks up both end pins and asks the
 * command manager to route wires between them, carrying the previous result into the next call.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Commands.Properties;
using Melnotro.Sch.DataModel;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Rt_EditorEngineInterface;
using rt_basic;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Iterator.Filters;
using Melnotro.Sch.DataModel.EngineObjects.Utils.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils.Renderer;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.Layer2Base.Editor;
using Melnotro.Sch.Layer2Base.Design;
using Timer = System.Timers.Timer;
using System.Timers;
using System.Windows.Forms;
using Melnotro.Sch.Commands.Interactive.Pan;
using Melnotro.Sch.DataModel.EngineObjects;

namespace Melnotro.Sch.Commands.Interactive
{
    /// <summary>
    /// Interactive command that stays active across several drags and gathers signals until it is
    /// finished.
    /// </summary>
    public sealed class ConvertSignals2WiresCmd
        : CmdBase
    {
        #region Fields
        /// <summary>
        /// Helper command that draws the rubber band and keeps the current rectangle; it exists
        /// only between a left press and the matching release.
        /// </summary>
        private GraphicallyDefineSelectionRectangleCmd defineSelectionRectangleCmd;
        /// <summary>
        /// Created in Init and used for every wire-routing call; it can be null if the factory
        /// result is not a Layer2CommandManager.
        /// </summary>
        private Layer2CommandManager commandManager;

        private Timer timerHandle = null;

        #endregion

        #region Properties
        private bool IsMouseLButtonDown
        {
            get; set;
        }

        private TLocation MouseButtonDownLocation
        {
            get; set;
        }
        private TLocation MouseCurrentLocation
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// Connections returned by the last routing call, passed back in on the next one so the
        /// manager gets the earlier result.
        /// </summary>
        private List<Layer2Id> existingConnections = new List<Layer2Id>();
        /// <summary>
        /// Signals gathered so far; this list only grows, so a signal is never routed a second time
        /// as "new".
        /// </summary>
        private readonly List<ISchHarnessLogicalSignal> signals = new List<ISchHarnessLogicalSignal>();

        #region Constructors
        public ConvertSignals2WiresCmd(ISCH_GraphicalViewInterface schView)
            : base(schView)
        {

        }
        #endregion

        #region Methods
        #region Overrided Methods
        public override void Init()
        {
            // The command manager is tied to the current document name and must exist before the
            // transaction is opened on the next line.
            commandManager = Melnotro.Sch.Base.Utils.IoCProvider.Resolve<Interfaces.Compilation.IHarnessChangesWatcher>()
                .CreateCommandManager(null, SchDocument?.GetState_DocumentName(), true) as Layer2CommandManager;
            commandManager?.BeginTransaction(TSchCommandType.HarnessEditorChanges);

            CreateDebugGraphTimer();
            base.Init();
        }

        public override void Finish()
        {
            ReleaseDebugGraphTimer();
            base.Finish();
        }

        public override void OnPauseRunningProcess()
        {
            if (timerHandle != null)
            {
                timerHandle.Enabled = false;
            }
        }

        public override void OnResumeRunningProcess()
        {
            if (timerHandle != null)
            {
                timerHandle.Enabled = true;
            }
        }

        private void CreateDebugGraphTimer()
        {
        }

        private void ReleaseDebugGraphTimer()
        {
            // Stop comes before Dispose so no Elapsed event runs after release; the field is then
            // cleared so pause and resume skip it.
            timerHandle?.Stop();
            timerHandle?.Dispose();
            timerHandle = null;
        }

        public override void OnLButtonDown(TLocation point)
        {
            base.OnLButtonDown(point);
            MouseButtonDownLocation = point;
            IsMouseLButtonDown = true;

            // A zero-size rectangle at the press point; the helper widens it as the mouse moves.
            var rect = new Basic.TCoordRect()
            {
                Location1 = MouseButtonDownLocation,
                Location2 = MouseButtonDownLocation
            };
            defineSelectionRectangleCmd =
                new GraphicallyDefineSelectionRectangleCmd(
                    SchView,
                    rect,
                    GraphicallyDefineSelectionRectangleCmd.RectangleSelectionMode.RsmInside,
                    true);
            defineSelectionRectangleCmd.Init();
        }

        public override void OnLButtonUp(TLocation argPoint)
        {
            base.OnLButtonUp(argPoint);
            IsMouseLButtonDown = false;

            // Finishing and dropping the helper ends the rubber band, and later moves skip signal
            // gathering until the next press.
            defineSelectionRectangleCmd?.Finish();
            defineSelectionRectangleCmd = null;
        }

        public override void OnMouseMove(TLocation point)
        {
            base.OnMouseMove(point);

            // The cursor snaps to the grid, but selection below uses the raw point, not the
            // snapped one.
            var p = GetGriddedCursor();
            SetCursorPosition(p);

            MouseCurrentLocation = point;

            // Signals are gathered only while dragging and only once the mouse has left the exact
            // press point.
            if (IsMouseLButtonDown &&
                !IsPointSelection(MouseButtonDownLocation, point) &&
                defineSelectionRectangleCmd != null)
            {
                defineSelectionRectangleCmd.OnMouseMove(point);
                Basic.TCoordRect rect = defineSelectionRectangleCmd.SelectionRect;
                // Except removes signals already in the list, so a move that covers nothing new
                // does no routing.
                IEnumerable<ISchHarnessLogicalSignal> newSignals = GetSelectedSignals(rect.Location1, rect.Location2).Except(signals);
                if (newSignals.Any())
                {
                    signals.AddRange(newSignals);

                    // fromPin and toPin are parallel lists: entry i of each holds the two ends of
                    // one signal.
                    List<ISchPin> fromPin = new List<ISchPin>();
                    List<ISchPin> toPin = new List<ISchPin>();
                    // Every gathered signal is walked, not just the new ones, so each call hands
                    // the manager the full pin set.
                    foreach (var signal in signals)
                    {
                        // A new full-depth pin iterator is built for each signal, so the cost
                        // grows with signals times pins.
                        var it = new SchIterator(
                            SchDocument,
                            RT_SchDataModel.TLookupDepth.EDepth_Full,
                            new TObjectSet(TObjectId.ePin)
                        );

                        it.AddFilter(new SchDataIteratorFilterCurrentPartPrimitives());
                        it.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eObjectAttribute_OwnerPartId, SchDataIteratorFilterAbstract.BoolToInt(false)));

                        SchPin pin1 = null;
                        SchPin pin2 = null;
                        // Pins are matched by unique id against the signal's two connection ids;
                        // if more than one pin has the same id, the last one wins.
                        foreach (SchBasicContainer item in it)
                        {
                            if (item is SchPin sp)
                            {
                                if (string.Equals(sp.GetState_UniqueId(), signal.GetState_Connection1Pin()))
                                {
                                    pin1 = sp;
                                }

                                if (string.Equals(sp.GetState_UniqueId(), signal.GetState_Connection2Pin()))
                                {
                                    pin2 = sp;
                                }
                            }
                        }
                        // A signal is skipped when either end pin is not found, so the two lists
                        // stay the same length.
                        if (pin1 != null && pin2 != null)
                        {
                            fromPin.Add(pin1);
                            toPin.Add(pin2);
                        }
                    }

                    // create wires
                    existingConnections = commandManager?.CreateRouteConnectionWithObject(fromPin, toPin, existingConnections, TObjectId.eWire);
                    // The data model is updated only when the manager returns at least one
                    // connection; a null result (no manager) skips this.
                    if (existingConnections?.Count > 0 )
                    {
                        commandManager?.UpdateDataModel();
                    }
                    
                }
            }
            // Redraws on every move, whether or not a wire was made, so the rubber band keeps up
            // with the cursor.
            Draw(true, false);
        }

        protected override void OnGoalAchieved()
        {
            
        }

        protected override void DrawAdditionalInfo()
        {
            // The rubber band is drawn only while a drag is running.
            if (defineSelectionRectangleCmd != null)
            {
                defineSelectionRectangleCmd.Draw(true, false);
            }
            DrawGraphEdges();
        }

        private void DrawGraphEdges()
        {
        }

        private void OnTimerDebugRedraw(object source, ElapsedEventArgs args)
        {
        }

        #endregion Overrided Methods

        #region Helper Methods

        private bool IsPointSelection(TLocation startPoint, TLocation endPoint)
        {
            // Exact match on both coordinates; a move that comes back to the press point is
            // treated as a click.
            return (startPoint.X == endPoint.X && startPoint.Y == endPoint.Y);
        }
        private List<ISchHarnessLogicalSignal> GetSelectedSignals(TLocation startPoint, TLocation endPoint)
        {
            List<ISchHarnessLogicalSignal> selection = new List<ISchHarnessLogicalSignal>();
            // Corners are normalised so the order of the drag does not matter, with Top as the
            // larger Y: start (100,50), end (20,80) gives Left 20, Right 100, Top 80, Bottom 50.
            Basic.TCoordRect rect = new Basic.TCoordRect()
            {
                Left = Math.Min(startPoint.X, endPoint.X),
                Right = Math.Max(startPoint.X, endPoint.X),
                Top = Math.Max(startPoint.Y, endPoint.Y),
                Bottom = Math.Min(startPoint.Y, endPoint.Y)
            };

            var it = new SchIterator(
                SchDocument,
                RT_SchDataModel.TLookupDepth.EDepth_Full,
                new TObjectSet(TObjectId.eHarnessLogicalSignal)
            );

            it.AddFilter(new SchDataIteratorFilterCurrentPartPrimitives());
            // The rectangle filter chooses which signals count as selected; this method only
            // gathers what the iterator yields.
            it.AddFilter(new SchDataIteratorFilterHarnessLogicalSignal(rect));

            foreach (SchBasicContainer s in it)
            {
                if (s is ISchHarnessLogicalSignal signal)
                {
                    selection.Add(signal);
                }
            }

            return selection;
        }
        #endregion Helper Methods
        #endregion
    }
}
