/*
 * Displays and lays out a power-delivery schematic: one source view, a row of load views, a top
 * row of net-name and component views, and a ground-net bar along the bottom, with the wires
 * between them painted by the Paint handler instead of being child controls. User clicks and
 * delete requests go straight to the SimulatorController given in SetController. The controller
 * builds the picture through AddLoadView, AddNetView, AddComponentView and Reset. Two lists hold
 * the layout order the code depends on: loadControls, from left to right, and
 * netComponentControls, with the source net first and the load net last. Every add ends in
 * AdjustSubviewsLocation, which lays out the net row and then the loads, and can widen the ground
 * bar but never narrows it. The event handlers use simulatorController without a null check, so
 * SetController has to be called before user input arrives.
 */
using PDNAnalyzer.Common;
using PDNAnalyzer.Implementation.Controllers;
using PDNAnalyzer.Interfaces.View;
using PDNAnalyzer.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PDNAnalyzer.Implementation.View
{
    /// <summary>
    /// Besides the ISimulatorView members, it offers internal SetController, Reset and
    /// RemoveResultView for callers in the same assembly.
    /// </summary>
    public class SimulationView : UserControl, ISimulatorView
    {
        /// <summary>
        /// Load views from left to right. Index 0 is always the designer-created loadViewControl,
        /// and views from AddLoadView are appended, so each new one lands rightmost.
        /// </summary>
        private List<LoadViewControl> loadControls = new List<LoadViewControl>();
        /// <summary>
        /// Top-row views from left to right. The source net stays at index 0 and the load net stays
        /// last, because AddNetView and AddComponentView insert just before the last entry.
        /// </summary>
        private List<Control> netComponentControls = new List<Control>();
        private SimulatorController simulatorController;

        /// <summary>
        /// Designer container, disposed in Dispose when it is not null.
        /// </summary>
        private IContainer components;
        private NetNameViewControl sourceNetNameViewControl;
        private NetNameViewControl gndNameViewControl;
        private NetNameViewControl loadNetNameViewControl;
        private Button addButton;
        private SourceViewControl sourceViewControl;
        private LoadViewControl loadViewControl;
        private Panel gndNetSymbolPanel;

        public SimulationView()
        {
            // Reset at the end puts the designer children into the same state a later reset
            // produces and seeds both layout lists.
            InitializeComponent();
            // Double buffering avoids flicker when the wires are repainted over the child
            // controls.
            this.DoubleBuffered = true;
            ControlUtils.CreateControlRegion(addButton, Properties.Resources.add_new_load);
            ControlUtils.CreateControlRegion(gndNetSymbolPanel, Properties.Resources.ground_icon);
            Reset();
        }

        internal void SetController(SimulatorController controller)
        {
            simulatorController = controller;
        }

        /// <summary>
        /// Removes a result view from this control's children only if it is a Control that is
        /// currently there. A null view, a non-Control view or one that is absent is ignored.
        /// </summary>
        internal void RemoveResultView(IResultView resultView)
        {
            if (resultView != null)
            {
                Control resultControl = resultView as Control;
                if (resultControl != null)
                {
                    if (this.Controls.Contains(resultControl))
                    {
                        this.Controls.Remove(resultControl);
                    }
                }
            }
        }

        /// <summary>
        /// Tears down everything the Add methods created and restores the placeholder state. The
        /// removals must run before the lists are cleared further down, because the lists are the
        /// only record of which children were added at runtime.
        /// </summary>
        internal void Reset()
        {
            foreach (LoadViewControl loadControl in loadControls)
            {
                // The designer load view is kept and only reset. Every other load is removed
                // together with its result view.
                if (loadControl != loadViewControl)
                {
                    this.Controls.Remove(loadControl);
                    RemoveResultView(loadControl.ResultView);
                }
            }

            foreach (Control netComp in netComponentControls)
            {
                // Every net-name view in the row gets delete disabled, including the two designer
                // nets that survive the reset.
                if (netComp is NetNameViewControl)
                {
                    ((NetNameViewControl)netComp).EnableDelete = false;
                }

                // Only the source and load net bars stay. Inserted net and component views are
                // detached here and fall out of the list when it is cleared below.
                if ((netComp != sourceNetNameViewControl) && (netComp != loadNetNameViewControl))
                {
                    this.Controls.Remove(netComp);
                }
            }

            // The ground bar returns to its placeholder name and Undefined status. Right after
            // this it gets a fixed width of 843, which replaces the designer width of 807 and is
            // the starting width that UpdateLoadsPosition can only grow.
            gndNameViewControl.NetName = "<Ground Net>";
            gndNameViewControl.ExplainText = "<Ground Net>";
            gndNameViewControl.CurrentStatus = ControlStatus.Undefined;
            // Step: 14.5.4.4 The ‘Ground Net’ in design shall be defaulted as reference net in simulation view.
            gndNameViewControl.Width = 843;

            // Reset source view
            ResetSourceView(sourceViewControl);
            // The source result view is removed after ResetSourceView has hidden it.
            RemoveResultView(sourceViewControl.ResultView);

            // Reset load view
            loadViewControl.Location = new Point(gndNameViewControl.Location.X + gndNameViewControl.Width - loadViewControl.Width,
                loadViewControl.Location.Y);
            // The load view has just been moved so its right edge meets the ground bar's right
            // edge. With the designer X of 62 that gives 62 + 843 - 188 = 717.
            ResetLoadView(loadViewControl);
            // The add button sits just right of the load view and is centred on it vertically.
            // With the designer sizes Y is 93 + 331/2 - 73/2 = 93 + 165 - 36 = 222 in integer
            // math.
            addButton.Location = new Point(loadViewControl.Location.X + loadViewControl.Width,
                loadViewControl.Location.Y + loadViewControl.Height / 2 - addButton.Height / 2);

            // Reset netNameView
            sourceNetNameViewControl.NetName = "<Source Power Net>";
            sourceNetNameViewControl.ExplainText = "<Source Power Net>";
            // The source net bar takes the source view's width and left edge.
            sourceNetNameViewControl.Width = sourceViewControl.Width;
            sourceNetNameViewControl.Location = new Point(sourceViewControl.Location.X, sourceNetNameViewControl.Location.Y);
            sourceNetNameViewControl.CurrentStatus = ControlStatus.Undefined;
            // Made visible again because UpdateNetCompLocation hides it when the source and load
            // nets share a name.
            sourceNetNameViewControl.Visible = true;

            loadNetNameViewControl.NetName = "<Loads Power Net>";
            loadNetNameViewControl.ExplainText = "<Loads Power Net>";
            // Step: 14.5.3.3 The pick point of the load connection line between a Load Component and its load Power Net shall be 
            //                the bottom center pick point of the corresponding RD Component schematic view.
            loadNetNameViewControl.Width = loadViewControl.Width;
            // The load net bar starts at the load view's left edge and takes the source net's Y,
            // so both bars share the top row.
            loadNetNameViewControl.Location = new Point(loadViewControl.Location.X, sourceNetNameViewControl.Location.Y);
            loadNetNameViewControl.CurrentStatus = ControlStatus.Disabled;
            loadNetNameViewControl.Visible = true;

            // The lists are reseeded with only the designer controls. Source first and load last
            // is the order the Add methods and the wire painting rely on.
            loadControls.Clear();
            loadControls.Add(loadViewControl);

            netComponentControls.Clear();
            netComponentControls.Add(sourceNetNameViewControl);
            netComponentControls.Add(loadNetNameViewControl);

            // The wires are painted rather than being controls, so a repaint is needed for them to
            // follow the new positions.
            Invalidate();
        }

        /// <summary>
        /// Step: 14.5.3.1 The representations of a Power Net in a simulation view shall be the same as its representations in a 
        ///                design view (design:14.3.3.1).
        /// </summary>
        /// <param name="loadViewControl"></param>
        private static void ResetLoadView(ILoadModelView loadViewControl)
        {
            // Restores the same placeholder texts and flags the designer assigns, and hides the
            // result view. It goes through ILoadModelView, so any load view can be passed.
            loadViewControl.CurrentStatus = ControlStatus.Disabled;
            loadViewControl.CurrentText = "current";
            loadViewControl.GroundPinDesc = "<RefDes.Pin>";
            loadViewControl.IsPassive = true;
            loadViewControl.MinVoltageText = "min voltage";
            loadViewControl.PowerPinDesc = "<RefDes.Pin>";
            loadViewControl.ResistanceText = "resistance";
            loadViewControl.MakeResultViewVisible(false);
        }
        /// <summary>
        /// Source counterpart of ResetLoadView: it sets the designer's placeholder texts and hides
        /// the result view.
        /// </summary>
        private static void ResetSourceView(ISourceModelView sourceViewControl)
        {
            sourceViewControl.CurrentStatus = ControlStatus.Disabled;
            sourceViewControl.CurrentStatus = ControlStatus.Disabled;
            sourceViewControl.GroundPinDesc = "<RefDes.Pin>";
            sourceViewControl.MaxCurrentText = "max current";
            sourceViewControl.MaxPwrPinCurrentText = "max pwr pin current";
            sourceViewControl.MaxGndPinCurrentText = "max gnd pin current";
            sourceViewControl.PowerPinDesc = "<RefDes.Pin>";
            sourceViewControl.ResistanceText = "resistance";
            sourceViewControl.VoltageText = "voltage";
            sourceViewControl.MakeResultViewVisible(false);
        }

        /// <summary>
        /// Step: 14.5.3.2 All Load Components shall be displayed horizontally from right to left.
        ///       14.5.3.5 (1) If the schematic view of a Load Component has not been added or deleted, 
        ///                including the ground symbol on its unequipped pin (14.5.10), its horizontal position 
        ///                shall be kept unchanged, even during a view change event.
        /// (2) If the width of the ‘Ground Net’ of net name view (14.5.4.4) is smaller than (Width of the schematic view of a load component) * (Number of load 
        /// components) + 5* (Number of load components –1), then the width of the ‘Ground Net’ of net name view（14.5.4.4） should be equal to (Width of the 
        /// schematic view of a load component) * (Number of load components) + 5* (Number of load components –1), and on which today Load Components shall 
        /// be displayed.(The pick point of the Load Component shall stick to its corresponding load power net).
        /// </summary>
        private void UpdateLoadsPosition()
        {
            // Horizontal gap in pixels between neighbouring load views.
            const int LoadsGap = 5;

            int gWidth = gndNameViewControl.Width;
            int loadWidth = loadViewControl.Width;

            // Works out how many loads fit on the current bar as floor((ground width - load width)
            // / (load width + gap)). With 843 and 188 that is floor(655 / 193) = 3.
            int maxLoadCount = (int)Math.Floor((double)(gWidth - loadWidth) / (double)(loadViewControl.Width + LoadsGap));
            // Each pass widens the bar by one load width until the count fits. For 4 loads: 843 +
            // 188 = 1031, and floor(843 / 193) = 4 stops the loop. With no loads the bar keeps its
            // width.
            while (loadControls.Count > maxLoadCount)
            {
                gWidth += loadWidth;
                maxLoadCount = (int)Math.Floor((double)(gWidth - loadWidth) / (double)(loadWidth + LoadsGap));
            }
            gndNameViewControl.Width = gWidth;

            // Loads are packed against the bar's right edge, walking the list from its end. The
            // i-th one from the right gets X = right - width*(i+1) - 5*i, so with right = 905 the
            // last load is at 717 and the one before it at 524.
            int rightPosition = gndNameViewControl.Location.X + gWidth;
            for (int i = 0; i < loadControls.Count; ++i)
            {
                Control control = loadControls[loadControls.Count - i - 1];
                int xPos = rightPosition - control.Width * (i + 1) - LoadsGap * i;
                control.Location = new Point(xPos, control.Location.Y);
            }

            // The add button follows the bar's right edge. The load net bar is then stretched to
            // end at that same edge, which keeps its right end lined up after any widening above.
            addButton.Location = new Point(gndNameViewControl.Location.X + gndNameViewControl.Width,
                loadViewControl.Location.Y + loadViewControl.Height / 2 - addButton.Height / 2);

            // Simulation:8.4.6 The width of the net name view of the ‘Load Power Net’ shall be the expression [(the left position of the ‘Ground 
            //                  Net’ of net name view) + (the width of the ‘Ground Net’ of net name view) – (the left position of the ‘Load 
            //                  Power Net’ of net name view)].
            loadNetNameViewControl.Width = (gndNameViewControl.Location.X + gndNameViewControl.Width) - loadNetNameViewControl.Location.X;
        }

        /// <summary>
        /// Step: 14.5.4.1 The ‘Source Power Net’ of net name view shall be displayed on the left-and-above side of the schematic view of source component.
        /// </summary>
        private void UpdateNetCompLocation()
        {
            // Nothing moves until both the source and load nets are Defined, so placeholder bars
            // keep the positions Reset gave them.
            if ((sourceNetNameViewControl.CurrentStatus == ControlStatus.Defined)&&
                (loadNetNameViewControl.CurrentStatus == ControlStatus.Defined))
            {
                // When both nets have the same name, one load-net bar spanning the whole ground
                // width stands for both, and the source bar is hidden.
                if (sourceNetNameViewControl.NetName == loadNetNameViewControl.NetName)
                {
                    loadNetNameViewControl.Width = gndNameViewControl.Width;
                    loadNetNameViewControl.Location = new Point(gndNameViewControl.Location.X, loadNetNameViewControl.Location.Y);
                    sourceNetNameViewControl.Visible = false;
                    loadNetNameViewControl.ExplainText = "<Power Net>";
                }
                else
                {
                    loadNetNameViewControl.ExplainText = "<Loads Power Net>";
                    sourceNetNameViewControl.Visible = true;
                    loadNetNameViewControl.Visible = true;
                    // Separate nets: the row is packed left to right from the ground bar's left
                    // edge, using the add button's width as the gap.
                    int gap = addButton.Width;
                    int total = 0;
                    foreach (Control ctrl in netComponentControls)
                    {
                        total += ctrl.Width;
                    }
                    total += (netComponentControls.Count - 1) * gap;
                    // The ground bar is widened to fit the row, never narrowed. For example, 133 +
                    // 155 + one 68 gap = 356 is under 843, so the width stays the same.
                    if (total > gndNameViewControl.Width)
                    {
                        gndNameViewControl.Width = total;
                    }
                    int xPos = gndNameViewControl.Location.X;
                    foreach (Control ctrl in netComponentControls) {
                        ctrl.Location = new Point(xPos, ctrl.Location.Y);
                        // The load net, which is last, is stretched to the ground bar's right
                        // edge. With the widths above it starts at 62 + 133 + 68 = 263 and gets
                        // 843 - 201 = 642.
                        if (ctrl == loadNetNameViewControl)
                        {
                            ctrl.Width = gndNameViewControl.Width -
                                (xPos - gndNameViewControl.Location.X);
                        }
                        xPos += gap + ctrl.Width;
                    }
                }
            }
        }

        /// <summary>
        /// The net row is laid out first because it can widen the ground bar. UpdateLoadsPosition
        /// then places the loads and the load-net width against the final bar width.
        /// </summary>
        public void AdjustSubviewsLocation()
        {
            UpdateNetCompLocation();
            UpdateLoadsPosition();
            Invalidate();
        }

        /// <summary>
        /// Step:14.5.10  If a Model equips more than one sink pins or source pins, and not all the pins are necessary to modeled, 
        /// then the unequipped pins shall be assigned a ground symbol in the schematic view of the component.
        ///              1. The connection point of the ground symbol shall be the corresponding pin connection point.
        ///              2. The content of the ground symbol shall be the pin designator.        
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SimulationView_Paint(object sender, PaintEventArgs e)
        {
            // One pen in the normal colour draws every wire.
            using (Pen pen = new Pen(GraphicConstants.NormalColor, GraphicConstants.NormalPenWidth))
            {
                //Source Power Net: draw line to connect with gndNet
                Point p0 = GraphicUtils.GetRectPoint(ControlUtils.GetControlRectangle(sourceViewControl), RectPoint.BottomCenter);
                // A vertical wire runs from the source view's bottom centre down to the top edge
                // of the ground bar.
                e.Graphics.DrawLine(pen, p0, new Point(p0.X, gndNameViewControl.Location.Y));

                Point p1 = GraphicUtils.GetRectPoint(ControlUtils.GetControlRectangle(sourceViewControl), RectPoint.TopCenter);
                // A vertical wire runs from the source view's top centre up to the bottom edge of
                // the source net bar.
                e.Graphics.DrawLine(pen, p1, new Point(p1.X, sourceNetNameViewControl.Location.Y + sourceNetNameViewControl.Height));

                //Loads: draw connection line between load and gndNet, between load and loadNet
                foreach (LoadViewControl loadcontrol in loadControls)
                {
                    Rectangle loadRect = ControlUtils.GetControlRectangle(loadcontrol);
                    Point loadBCenter = GraphicUtils.GetRectPoint(loadRect, RectPoint.BottomCenter);
                    e.Graphics.DrawLine(pen, loadBCenter, new Point(loadBCenter.X, gndNameViewControl.Location.Y));

                    Point loadTCenter = GraphicUtils.GetRectPoint(loadRect, RectPoint.TopCenter);
                    // If a load's top centre lies left of the load net bar, an elbow goes up to
                    // the midpoint height, across to the bar's left edge and up to its bottom. For
                    // example, a top at 93 and a bar bottom at 7 + 50 = 57 give a midpoint of 75.
                    // Otherwise a straight vertical wire is drawn.
                    if (loadTCenter.X < loadNetNameViewControl.Location.X)
                    {
                        int yAvg = (loadTCenter.Y + loadNetNameViewControl.Location.Y + loadNetNameViewControl.Height) / 2;
                        Point p1_0 = new Point(loadTCenter.X, yAvg);
                        Point p1_1 = new Point(loadNetNameViewControl.Location.X, yAvg);
                        Point p1_2 = new Point(loadNetNameViewControl.Location.X, loadNetNameViewControl.Location.Y + loadNetNameViewControl.Height);
                        e.Graphics.DrawLine(pen, loadTCenter, p1_0);
                        e.Graphics.DrawLine(pen, p1_0, p1_1);
                        e.Graphics.DrawLine(pen, p1_1, p1_2);
                    }
                    else
                    {
                        Point p1_3 = new Point(loadTCenter.X, loadNetNameViewControl.Location.Y + loadNetNameViewControl.Height);
                        e.Graphics.DrawLine(pen, loadTCenter, p1_3);
                    }
                }

                //Simulation:8.4.10 (1) If {net}.IsUnifiedPwrNet is false,there shall be a line connects the left pick point of ‘Source 
                //                  Power Net’ of net name view with the right pick point of ‘Load Power Net’ of net name view.
                if (sourceNetNameViewControl.NetName != loadNetNameViewControl.NetName)
                {
                    for (int i = 0; i < netComponentControls.Count - 1; ++i)
                    {
                        Rectangle rect0 = ControlUtils.GetControlRectangle(netComponentControls[i]);
                        Rectangle rect1 = ControlUtils.GetControlRectangle(netComponentControls[i + 1]);
                        Point pi0 = GraphicUtils.GetRectPoint(rect0, RectPoint.MiddleRight);
                        Point pi1 = GraphicUtils.GetRectPoint(rect1, RectPoint.MiddleLeft);
                        e.Graphics.DrawLine(pen, pi0, pi1);
                    }
                }
            }
        }   
            
        private void DrawText(Graphics g, RectangleF rect, string text, bool isPassCriteria)
        {
            // The float rectangle is truncated to integers for TextRenderer. The pen is only a
            // source for the colour: error colour when the criteria fail, correct colour when they
            // pass.
            Rectangle textRect = new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
            if (!isPassCriteria)
            {
                using (var pen = new Pen(GraphicConstants.ErrorColor, GraphicConstants.ErrorPenWidth))
                {   
                    TextRenderer.DrawText(g, text, this.Font, textRect, pen.Color); 
                }
            }
            else
            {
                using (var pen = new Pen(GraphicConstants.CorrectColor, GraphicConstants.CorrectPenWidth))
                {
                    TextRenderer.DrawText(g, text, this.Font, textRect, pen.Color);
                }
            }
        }

        private Rectangle GetMarkRectange(Rectangle rect)
        {
            // Gives a square with side addButton.Width - 3 (65 with the designer size), placed
            // just left of rect and centred on it vertically. A rect spanning Y 100 to 150 gives a
            // top of 125 - 32 = 93.
            int markSize = addButton.Width - 3;
            Rectangle markRect = new Rectangle(rect.Left - markSize, (rect.Top + rect.Bottom) / 2 - markSize / 2,
                markSize, markSize);
            return markRect;
        }

        private void DrawResultMark(Graphics g, Rectangle rect, bool isCorrectMark)
        {
            // A failed result draws a cross through both diagonals of rect, in the error pen.
            if (!isCorrectMark)
            {
                using (var pen = new Pen(GraphicConstants.ErrorColor, GraphicConstants.ErrorPenWidth))
                {
                    g.DrawLine(pen, new Point(rect.Left, rect.Top), new Point(rect.Right, rect.Bottom));
                    g.DrawLine(pen, new Point(rect.Left, rect.Bottom), new Point(rect.Right, rect.Top));
                }
            }
            else
            {
                using (var pen = new Pen(GraphicConstants.CorrectColor, GraphicConstants.CorrectPenWidth))
                {
                    // A passed result draws a tick: from the left middle down to the bottom at one
                    // third of the width (X 21 for a 65-wide rect from 0), then up to the
                    // top-right corner.
                    Point p0 = new Point(rect.Left, (rect.Top + rect.Bottom) / 2);
                    Point p1 = new Point(rect.Left + (rect.Right - rect.Left) / 3, rect.Bottom);
                    Point p2 = new Point(rect.Right, rect.Top);

                    g.DrawLine(pen, p0, p1);
                    g.DrawLine(pen, p1, p2);
                }
            }
        }

        /// <summary>
        /// Each net-bar click passes the clicked designer view to the matching controller handler.
        /// </summary>
        private void SourceNetNameViewControl_MouseClick(object sender, MouseEventArgs e)
        {
            simulatorController.HandleSelectSrcPowerNet(sourceNetNameViewControl);
        }

        private void LoadNetNameViewControl_MouseClick(object sender, MouseEventArgs e)
        {
            simulatorController.HandleSelectLoadPowerNet(loadNetNameViewControl);
        }

        private void GndNameViewControl_MouseClick(object sender, MouseEventArgs e)
        {
            simulatorController.HandleSelectGroundNet(gndNameViewControl);
        }

        /// <summary>
        /// These three properties hand out the designer net views, which survive Reset, so
        /// references to them stay valid.
        /// </summary>
        public INetNameView SourcePowerNetView
        {
            get { return sourceNetNameViewControl;  }
        }

        public INetNameView LoadPowerNetView
        {
            get { return loadNetNameViewControl; }
        }

        public INetNameView GroundNetView
        {
            get { return gndNameViewControl; }
        }

        /// <summary>
        /// The new load copies the designer load's size and position and gets the same click and
        /// delete handlers. Being appended, it is placed rightmost by AdjustSubviewsLocation, which
        /// may widen the ground bar.
        /// </summary>
        public ILoadModelView AddLoadView()
        {
            LoadViewControl newLoad = 
                new LoadViewControl();
            newLoad.Dock = DockStyle.None;
            newLoad.Width = loadViewControl.Width;
            newLoad.Height = loadViewControl.Height;
            newLoad.Location = loadViewControl.Location;
            newLoad.MouseClick += new MouseEventHandler(LoadViewControl_MouseClick);
            newLoad.OnDelete += new EventHandler(PinModelViewControl_OnDelete);
            this.Controls.Add(newLoad);
            loadControls.Add(newLoad);
            AdjustSubviewsLocation();
            return newLoad;
        }

        private void PinModelViewControl_OnDelete(object sender, EventArgs e)
        {
            // Routes deletes by type: a source view goes to HandleDeleteSourceView, a
            // LoadViewControl to HandleDeleteLoadView, and any other sender is ignored. Nothing is
            // removed here. Only the controller is told.
            if (sender is IPinModelView)
            {
                if (sender is ISourceModelView)
                {
                    ISourceModelView source = sender as ISourceModelView;
                    simulatorController.HandleDeleteSourceView(source);
                }
                else if (sender is LoadViewControl)
                {
                    ILoadModelView load = sender as ILoadModelView;
                    simulatorController.HandleDeleteLoadView(load);
                }
            }
        }

        public ISourceModelView SourceView()
        {
            return sourceViewControl;
        }

        public ILoadModelView LoadView()
        {
            return loadViewControl;
        }

        /// <summary>
        /// The explicit interface member forwards to the internal Reset, so the controller can
        /// reset through ISimulatorView.
        /// </summary>
        void ISimulatorView.Reset()
        {
            Reset();
        }

        /// <summary>
        /// The new net view starts with the source net's size and position and is inserted just
        /// before the load net. Its listing in netComponentControls is what lets Reset remove it
        /// later.
        /// </summary>
        public INetNameView AddNetView()
        {
            NetNameViewControl netNameView = 
                new NetNameViewControl();
            netNameView.Width = sourceNetNameViewControl.Width;
            netNameView.Height = sourceNetNameViewControl.Height;
            netNameView.Dock = DockStyle.None;
            netNameView.Location = sourceNetNameViewControl.Location;
            this.Controls.Add(netNameView);
            // The else branch covers an empty list. After Reset the list holds two entries, so
            // normally the insert goes before the load net.
            if (netComponentControls.Count > 0)
            {
                netComponentControls.Insert(netComponentControls.Count - 1, netNameView);
            } else
            {
                netComponentControls.Insert(0, netNameView);
            }
            AdjustSubviewsLocation();
            return netNameView;
        }

        /// <summary>
        /// Placed the same way as AddNetView, but clicks on it go to HandleEditPassives.
        /// </summary>
        public IComponentView AddComponentView()
        {
            ComponentViewControl view = 
                new ComponentViewControl();
            view.Width = sourceNetNameViewControl.Width;
            view.Height = sourceNetNameViewControl.Height;
            view.Dock = DockStyle.None;
            view.Location = sourceNetNameViewControl.Location;
            view.MouseClick += new MouseEventHandler(ComponentView_MouseClick);
            this.Controls.Add(view);
            if (netComponentControls.Count > 0)
            {
                netComponentControls.Insert(netComponentControls.Count - 1, view);
            }
            else
            {
                netComponentControls.Insert(0, view);
            }

            AdjustSubviewsLocation();
            return view;
        }

        private void ComponentView_MouseClick(object sender, MouseEventArgs e)
        {
            // Only senders that implement IComponentView are passed to the controller.
            if (sender is IComponentView)
            {
                IComponentView view = sender as IComponentView;
                simulatorController.HandleEditPassives(view);
            }
        }

        private void SourceViewControl_MouseClick(object sender, MouseEventArgs e)
        {
            simulatorController.HandleEditSource(SourceView());
        }

        /// <summary>
        /// Clicks on any LoadViewControl, from the designer or added later, are forwarded as that
        /// view.
        /// </summary>
        private void LoadViewControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (sender is LoadViewControl)
            {
                LoadViewControl load = sender as LoadViewControl;
                simulatorController.HandleEditLoad(load);
            }
        }

        /// <summary>
        /// Only repaints the wires. It does not re-run the layout, which AdjustSubviewsLocation
        /// does.
        /// </summary>
        public void UpdateView()
        {
            this.Invalidate();
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            // The controller decides whether a load is added; it would do so through AddLoadView.
            simulatorController.HandleAddLoad();
        }

        protected override Point ScrollToControl(Control activeControl)
        {
            // Returning the current location prevents the panel from
            // scrolling to the active control when the panel loses and regains focus
            return this.AutoScrollPosition;
        }

        /// <summary>
        /// Disposes the designer container when present, then lets the base class dispose the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout of the fixed children. Reset then overrides part of it: the ground width
        /// becomes 843 and the load view's X is recalculated. AutoScrollMinSize matches the initial
        /// size so the area scrolls once widened layouts no longer fit.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SimulationView));
            this.addButton = new Button();
            this.gndNetSymbolPanel = new Panel();
            this.loadViewControl = new LoadViewControl();
            this.sourceViewControl = new SourceViewControl();
            this.loadNetNameViewControl = new NetNameViewControl();
            this.gndNameViewControl = new NetNameViewControl();
            this.sourceNetNameViewControl = new NetNameViewControl();
            this.SuspendLayout();
            // 
            // addButton
            // 
            this.addButton.BackgroundImage = Properties.Resources.add_new_load;
            this.addButton.BackgroundImageLayout = ImageLayout.Center;
            this.addButton.Location = new Point(892, 207);
            this.addButton.Name = "addButton";
            this.addButton.Size = new Size(68, 73);
            this.addButton.TabIndex = 5;
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new EventHandler(this.AddButton_Click);
            // 
            // gndNetSymbolPanel
            // 
            this.gndNetSymbolPanel.Enabled = false;
            this.gndNetSymbolPanel.Location = new Point(113, 457);
            this.gndNetSymbolPanel.Name = "gndNetSymbolPanel";
            this.gndNetSymbolPanel.Size = new Size(30, 26);
            this.gndNetSymbolPanel.TabIndex = 8;
            // 
            // loadViewControl
            // 
            this.loadViewControl.BackColor = Color.Transparent;
            this.loadViewControl.BackgroundImage = (Image)resources.GetObject("loadViewControl.BackgroundImage");
            this.loadViewControl.CurrentStatus = ControlStatus.Disabled;
            this.loadViewControl.CurrentText = "current";
            this.loadViewControl.Cursor = Cursors.Hand;
            this.loadViewControl.GroundPinDesc = "<RefDes.Pin>";
            this.loadViewControl.IsPassCriteria = false;
            this.loadViewControl.IsPassive = true;
            this.loadViewControl.Location = new Point(698, 93);
            this.loadViewControl.MinVoltageText = "min voltage";
            this.loadViewControl.Name = "loadViewControl";
            this.loadViewControl.PowerPinDesc = "<RefDes.Pin>";
            this.loadViewControl.ResistanceText = "resistance";
            this.loadViewControl.ResultVoltageText = null;
            this.loadViewControl.Size = new Size(188, 331);
            this.loadViewControl.TabIndex = 7;
            this.loadViewControl.OnDelete += new EventHandler(this.PinModelViewControl_OnDelete);
            this.loadViewControl.MouseClick += new MouseEventHandler(this.LoadViewControl_MouseClick);
            // 
            // sourceViewControl
            // 
            this.sourceViewControl.BackColor = Color.Transparent;
            this.sourceViewControl.BackgroundImage = (Image)resources.GetObject("sourceViewControl.BackgroundImage");
            this.sourceViewControl.CurrentStatus = ControlStatus.Disabled;
            this.sourceViewControl.Cursor = Cursors.Hand;
            this.sourceViewControl.GroundPinDesc = "<RefDes.Pin>";
            this.sourceViewControl.IsPassCriteria = false;
            this.sourceViewControl.IsPassCurrentCriteria = false;
            this.sourceViewControl.IsPassGndPinCurrentCriteria = false;
            this.sourceViewControl.IsPassPwrPinCurrentCriteria = false;
            this.sourceViewControl.Location = new Point(37, 93);
            this.sourceViewControl.MaxCurrentText = "max current";
            this.sourceViewControl.MaxGndPinCurrentText = "max gnd pin current";
            this.sourceViewControl.MaxPwrPinCurrentText = "max pwr pin current";
            this.sourceViewControl.Name = "sourceViewControl";
            this.sourceViewControl.PowerPinDesc = "<RefDes.Pin>";
            this.sourceViewControl.ResistanceText = "resistance";
            this.sourceViewControl.ResultCurrentText = null;
            this.sourceViewControl.ResultGndPinCurrentText = null;
            this.sourceViewControl.ResultPwrPinCurrentText = null;
            this.sourceViewControl.Size = new Size(188, 331);
            this.sourceViewControl.TabIndex = 6;
            this.sourceViewControl.VoltageText = "voltage";
            this.sourceViewControl.OnDelete += new EventHandler(this.PinModelViewControl_OnDelete);
            this.sourceViewControl.MouseClick += new MouseEventHandler(this.SourceViewControl_MouseClick);
            // 
            // loadNetNameViewControl
            // 
            this.loadNetNameViewControl.BackColor = Color.Transparent;
            this.loadNetNameViewControl.BackgroundImage = (Image)resources.GetObject("loadNetNameViewControl.BackgroundImage");
            this.loadNetNameViewControl.BackgroundImageLayout = ImageLayout.Stretch;
            this.loadNetNameViewControl.CurrentStatus = ControlStatus.Disabled;
            this.loadNetNameViewControl.Cursor = Cursors.Hand;
            this.loadNetNameViewControl.ExplainText = "";
            this.loadNetNameViewControl.Location = new Point(714, 7);
            this.loadNetNameViewControl.Name = "loadNetNameViewControl";
            this.loadNetNameViewControl.NetName = "<Net Name>";
            this.loadNetNameViewControl.Size = new Size(155, 50);
            this.loadNetNameViewControl.TabIndex = 4;
            this.loadNetNameViewControl.MouseClick += new MouseEventHandler(this.LoadNetNameViewControl_MouseClick);
            // 
            // gndNameViewControl
            // 
            this.gndNameViewControl.BackColor = Color.Transparent;
            this.gndNameViewControl.BackgroundImage = (Image)resources.GetObject("gndNameViewControl.BackgroundImage");
            this.gndNameViewControl.BackgroundImageLayout = ImageLayout.Stretch;
            this.gndNameViewControl.CurrentStatus = ControlStatus.Disabled;
            this.gndNameViewControl.Cursor = Cursors.Hand;
            this.gndNameViewControl.ExplainText = "";
            this.gndNameViewControl.Location = new Point(62, 445);
            this.gndNameViewControl.Name = "gndNameViewControl";
            this.gndNameViewControl.NetName = "<Net Name>";
            this.gndNameViewControl.Size = new Size(807, 50);
            this.gndNameViewControl.TabIndex = 3;
            this.gndNameViewControl.MouseClick += new MouseEventHandler(this.GndNameViewControl_MouseClick);
            // 
            // sourceNetNameViewControl
            // 
            this.sourceNetNameViewControl.BackColor = Color.Transparent;
            this.sourceNetNameViewControl.BackgroundImage = (Image)resources.GetObject("sourceNetNameViewControl.BackgroundImage");
            this.sourceNetNameViewControl.BackgroundImageLayout = ImageLayout.Stretch;
            this.sourceNetNameViewControl.CurrentStatus = ControlStatus.Disabled;
            this.sourceNetNameViewControl.Cursor = Cursors.Hand;
            this.sourceNetNameViewControl.ExplainText = "";
            this.sourceNetNameViewControl.Location = new Point(65, 7);
            this.sourceNetNameViewControl.Name = "sourceNetNameViewControl";
            this.sourceNetNameViewControl.NetName = "<Net Name>";
            this.sourceNetNameViewControl.Size = new Size(133, 50);
            this.sourceNetNameViewControl.TabIndex = 2;
            this.sourceNetNameViewControl.MouseClick += new MouseEventHandler(this.SourceNetNameViewControl_MouseClick);
            // 
            // SimulationView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new Size(982, 505);
            this.Controls.Add(this.gndNetSymbolPanel);
            this.Controls.Add(this.loadViewControl);
            this.Controls.Add(this.sourceViewControl);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.loadNetNameViewControl);
            this.Controls.Add(this.gndNameViewControl);
            this.Controls.Add(this.sourceNetNameViewControl);
            this.Name = "SimulationView";
            this.Size = new Size(982, 505);
            this.Paint += new PaintEventHandler(this.SimulationView_Paint);
            this.ResumeLayout(false);
        }
    }
}
