/*
 * Interactive command that turns harness logical signals into routed wires as the user drags a
 * rectangle. Init opens a transaction on a command manager, clears the shared router solution list
 * and, when graph-edge debugging is configured, starts a timer. A left press starts a
 * selection-rectangle subcommand. Each mouse move with the button held and the cursor off the
 * press point gathers signals inside the rectangle, adds unseen ones to a running list, resolves
 * every listed signal's two pins by unique id and asks the command manager to route wires between
 * the pin pairs, passing back the connections from the previous call. The timer cycles which
 * router solution DrawGraphEdges labels on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Iterator.Filters;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Editor;
using Melnotro.Sch.Layer2Base.Interactive;
using Melnotro.Sch.Layer2Base.Router;
using Basic;
using RT_SchDataModel;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Interactive
{
    public sealed class ConvertSignals2WiresCmd : CmdBase
    {
        private GraphicallyDefineSelectionRectangleCmd defineSelectionRectangleCmd;
        private Layer2CommandManager commandManager;
        /// <summary>
        /// Only created when RouterConfig.ShowGraphEdges is set; pause and resume toggle it, Finish
        /// disposes it.
        /// </summary>
        private Timer timerHandle;
        /// <summary>
        /// Index of the router solution shown by DrawGraphEdges; advanced by the timer and clamped
        /// when read.
        /// </summary>
        private int solutionIndex;

        private bool IsMouseLButtonDown { get; set; }
        private TLocation MouseButtonDownLocation { get; set; }
        private TLocation MouseCurrentLocation { get; set; }

        /// <summary>
        /// Returned by each routing call and passed back in on the next one.
        /// </summary>
        private List<Layer2Id> existingConnections = new List<Layer2Id>();
        /// <summary>
        /// Signals gathered so far; nothing in this class removes entries, so later drags route the
        /// earlier signals again along with new ones.
        /// </summary>
        private List<ISchHarnessLogicalSignal> signals = new List<ISchHarnessLogicalSignal>();

        public ConvertSignals2WiresCmd(ISCH_GraphicalViewInterface schView) : base(schView)
        {
            
        }

        public override void Init()
        {
            // The resolved manager is cast with as, and ?. skips BeginTransaction when that yields
            // null.
            commandManager = IoCProvider.Resolve<IHarnessChangesWatcher>().CreateCommandManager(null, SchDocument.GetState_DocumentName(), true) as Layer2CommandManager;
            commandManager?.BeginTransaction(TSchCommandType.eSCT_ConvertWire2Sheet_Symbol);

            // SolutionsList is static router state; clearing it keeps solutions from an earlier
            // run out of the debug drawing.
            RouterUtils.SolutionsList.Clear();
            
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
            if (RouterConfig.ShowGraphEdges)
            {
                timerHandle = new Timer(RouterConfig.GraphEdgesTimer);
                timerHandle.AutoReset = true;
                timerHandle.Enabled = true;
                timerHandle.Elapsed += OnTimerDebugRedraw;
            }
        }

        private void ReleaseDebugGraphTimer()
        {
            timerHandle?.Stop();
            timerHandle?.Dispose();
            timerHandle = null;
        }

        public override void OnLButtonDown(TLocation point)
        {
            base.OnLButtonDown(point);
            MouseButtonDownLocation = point;
            IsMouseLButtonDown = true;
            // Starts as a zero-size rectangle at the press point; the subcommand grows it as the
            // mouse moves.
            TCoordRect selectionRect = new TCoordRect()
            {
                Location1 = MouseButtonDownLocation,
                Location2 = MouseButtonDownLocation
            };
            
            defineSelectionRectangleCmd = new GraphicallyDefineSelectionRectangleCmd(
                SchView, selectionRect, GraphicallyDefineSelectionRectangleCmd.TRectangleSelectionMode.eRsmInside);
            defineSelectionRectangleCmd.Init();
        }

        public override void OnLButtonUp(TLocation argPoint)
        {
            base.OnLButtonUp(argPoint);
            IsMouseLButtonDown = false;
            // Releasing ends the rectangle; the signals list and existingConnections stay for the
            // next drag.
            defineSelectionRectangleCmd?.Finish();
            defineSelectionRectangleCmd = null;
        }

        public override void OnMouseMove(TLocation point)
        {
            base.OnMouseMove(point);
            // The cursor follows the grid, but the raw point drives the rectangle.
            TLocation gridedCursor = GetGriddedCursor();
            SetCursorPosition(gridedCursor);
            MouseCurrentLocation = point;
            // Selection runs only with the button held and after the cursor has left the exact
            // press point.
            if (IsMouseLButtonDown && !IsPointSelection(MouseButtonDownLocation,point))
            {
                defineSelectionRectangleCmd.OnMouseMove(point);
                TCoordRect rect = defineSelectionRectangleCmd.SelectionRect;
                IEnumerable<ISchHarnessLogicalSignal> logicalSignalSearch = GetSelectedSignals(rect.Location1, rect.Location2);
                // Except keeps only signals not already in the list, so routing reruns only when
                // the rectangle reaches a new signal.
                IEnumerable<ISchHarnessLogicalSignal> uniqueSignals = logicalSignalSearch.Except(signals);
                if (uniqueSignals.Any())
                {
                    signals.AddRange(uniqueSignals);

                    List<ISchPin> pins1 = new List<ISchPin>();
                    List<ISchPin> pins2 = new List<ISchPin>();

                    // Every gathered signal is rerouted, not only the new ones, and the pin
                    // iterator is rebuilt and rescanned for each signal.
                    foreach (var schHarnessLogicalSignal in signals)
                    {
                        SchIterator pinsIterator = new SchIterator(SchDocument, TLookupDepth.eEmbedded, new TObjectSet(new[] { TObjectId.eSchPin }));
                        pinsIterator.AddFilter(new SchDataIteratorFilterCurrentPartPrimitives());
                        pinsIterator.AddFilter(new SchDataIteratorFilterOrdinal(TObjectAttribute.eObjectAttribute_PartId, SchDataIteratorFilterAbstract.BoolToInt(false)));

                        SchPin pin1 = null;
                        SchPin pin2 = null;
                        // Scans all pins and keeps the last pin matching each connection unique
                        // id.
                        foreach (SchBasicContainer schBasicContainer in pinsIterator)
                        {
                            if (schBasicContainer is SchPin pin)
                            {
                                if (pin.GetState_UniqueId() == schHarnessLogicalSignal.GetState_Connection1Pin())
                                {
                                    pin1 = pin;
                                }
                                if (pin.GetState_UniqueId() == schHarnessLogicalSignal.GetState_Connection2Pin())
                                {
                                    pin2 = pin;
                                }
                            }
                        }

                        // A signal with either pin not found is left out, keeping pins1 and pins2
                        // the same length and index-aligned.
                        if (pin1 != null && pin2 != null)
                        {
                            pins1.Add(pin1);
                            pins2.Add(pin2);
                        }
                    }

                    existingConnections = commandManager.CreateRouteConnectionWithObject(pins1, pins2, existingConnections, TObjectId.eSchWire);
                    // The data model is refreshed only when the routing call returns at least one
                    // connection.
                    if (existingConnections.Count > 0)
                    {
                        commandManager.UpdateDataModel();
                    }
                }
            }
            Draw(true);
        }

        #region Draw
        protected override void OnGoalAchieved()
        {
            // no-op
        }

        protected override void DrawAdditionalInfo()
        {

            if (defineSelectionRectangleCmd != null)
            {
                defineSelectionRectangleCmd.Draw();
            }
            DrawGraphEdges();
        }

        private void DrawGraphEdges()
        {
           if (!RouterConfig.ShowGraphEdges || RouterUtils.SolutionsList.Count == 0)
           {
               return;
           }
            Solutions solutions;
            // A solution whose key equals RouterConfig.GraphEdgesKey takes precedence over the
            // timer-driven index.
            int prevState = RouterUtils.SolutionsList.FindIndex(item => string.CompareOrdinal(item.Item1, RouterConfig.GraphEdgesKey) == 0);
            if (prevState != -1)
            {
                solutions = RouterUtils.SolutionsList[prevState].Item2;
            }
            else
            {
                // Clamps into the list: with 3 solutions and solutionIndex 5, index is min(5, 2) =
                // 2.
                var index = Math.Max(Math.Min(solutionIndex, RouterUtils.SolutionsList.Count - 1), 0);
                solutions = RouterUtils.SolutionsList[index].Item2;
            }
            // Debug iteration
            SchView.DrawDebugText(0, 0, 10, $"{solutionIndex}");
            foreach (var point in solutions.GetSolutionPoints())
            {
                int x = point.Key.X;
                int y = point.Key.Y;
                string direction = "B";
                // Offsets each label by side. With GraphEdgesMoveValues 10: bottom moves x by -5;
                // top moves x by -5 and y by +20; left moves x by -10 and y by +10; right moves y
                // by +10. Any other side keeps the point and the B label.
                switch (point.Value.Direction)
                {
                    case TLeftRightSide.eBottomSide:
                        x -= RouterConfig.GraphEdgesMoveValues / 2;
                        break;
                    case TLeftRightSide.eTopSide:
                        x -= RouterConfig.GraphEdgesMoveValues / 2;
                        y += 2 * RouterConfig.GraphEdgesMoveValues;
                        direction = "T";
                        break;
                    case TLeftRightSide.eLeftSide:
                        x -= RouterConfig.GraphEdgesMoveValues;
                        y += RouterConfig.GraphEdgesMoveValues;
                        direction = "L";
                        break;
                    case TLeftRightSide.eRightSide:
                        y += RouterConfig.GraphEdgesMoveValues;
                        direction = "R";
                        break;
                }

                SchView.DrawDebugText(x, y, 5, $"{direction}{point.Value.Value}");
            }
        }

        private void OnTimerDebugRedraw(object source, ElapsedEventArgs args)
        {
            if (RouterUtils.SolutionsList.Count == 0)
            {
                return;
            }

            // A System.Timers.Timer raises Elapsed off the UI thread, so the index wraps here (3
            // solutions: 2 becomes 0) and drawing is marshalled to the main context.
            solutionIndex = (solutionIndex + 1) % RouterUtils.SolutionsList.Count;
            ContextSwitcher.MainContextSync(() => Draw(true));
        }
        #endregion

        private bool IsPointSelection(TLocation startPoint, TLocation endPoint)
        {
            bool isPoint = startPoint.X == endPoint.X && startPoint.Y == endPoint.Y;
            return isPoint;
        }

        private List<ISchHarnessLogicalSignal> GetSelectedSignals(TLocation startPoint, TLocation endPoint)
        {
            var newSignals = new List<ISchHarnessLogicalSignal>();
            // Normalises the corners with Top as the larger Y: start (100,50) and end (40,80) give
            // Left 40, Right 100, Top 80, Bottom 50.
            TCoordRect coordRect = new TCoordRect()
            {
                Left = Math.Min(startPoint.X, endPoint.X),
                Right = Math.Max(startPoint.X, endPoint.X),
                Top = Math.Max(startPoint.Y, endPoint.Y),
                Bottom = Math.Min(startPoint.Y, endPoint.Y)
            };

            SchIterator logicalSignalGeneratorIte = new SchIterator(SchDocument, TLookupDepth.eEmbedded, new TObjectSet(new[] { TObjectId.eSchSignal }));
            logicalSignalGeneratorIte.AddFilter(new SchDataIteratorFilterCurrentPartPrimitives());
            // This filter decides which signals count as inside the rectangle.
            logicalSignalGeneratorIte.AddFilter(new SchDataIteratorFilterHarnessLogicalSignal(coordRect));
            foreach (SchBasicContainer container in logicalSignalGeneratorIte)
            {
                if (container is ISchHarnessLogicalSignal schHarnessLogicalSignal)
                {
                    newSignals.Add(schHarnessLogicalSignal);
                }
            }

            return newSignals;
        }
    }
}
