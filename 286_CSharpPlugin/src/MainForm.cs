
/*
 * Hosts a 3D assembly view and translates Windows Forms keyboard, mouse, wheel, resize and paint
 * events into Command objects. It sends those commands to the DocumentViewInstance registered
 * through SetEventsListener, and each input handler returns early while no listener is set. The
 * ViewerCallback that some commands return carries a camera state, which ApplyCameraState turns
 * into local cursor changes: a pan cursor, or a hidden cursor with a floating zoom image. Files
 * dropped from the shell are routed through WndProc to an import command. The form also keeps
 * three status bar texts and shows or hides a view-only badge whenever view notifications arrive.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using CSharpPlugin.FormsHelper.UI;
using CSharpPlugin.Operations;
using CSharpPlugin.Utils;
using CSharpPlugin.ViewerCallback;
using CSharpPlugin.Parts.Matings;
using CSharpPlugin.Messages;
using System.Runtime.InteropServices;
using System.IO;

namespace CSharpPlugin
{
    public class MainForm : DXP.ServerEditorForm
    {
        enum Mode
        {
            Default = 0,
            Pan = 1,
            Zoom = 2,
        };

        /// <summary>
        /// These integer values are passed as the third argument of the UserInput_MouseWheel
        /// command, so the receiver depends on this numbering.
        /// </summary>
        enum MouseWheelAction
        {
            NoAction = 0,
            Zoom = 1,
            HorizontalScroll = 2,
            VerticalScroll = 3,
        };

        /// <summary>
        /// A distance in pixels. MainForm_MouseClick ignores a click once accumulatedMouseDelta has
        /// reached this value.
        /// </summary>
        private const double MouseClickThreshold = 5.0;

        private Point lastMousePoint;
        /// <summary>
        /// The mouse movement summed since a left or right button press. Middle press, any button
        /// release and the wheel set it to 10, which is above the threshold, so a click checked
        /// while it holds 10 is ignored.
        /// </summary>
        private double accumulatedMouseDelta;

        /// <summary>
        /// Null until SetEventsListener is called, and null again after ResetEventsListener. Every
        /// input handler returns early while it is null.
        /// </summary>
        private DocumentViewInstance eventListenerPtr;

        /// <summary>
        /// Created on a left press in the two move modes and pushed onto its own ParentStack on the
        /// left release.
        /// </summary>
        private Operation currentOperation;

        /// <summary>
        /// The camera state applied locally. None means that no pan or zoom cursor handling is
        /// active.
        /// </summary>
        private State curCameraState;
        /// <summary>
        /// Saved when zooming starts and written back on StopZoom, so the cursor reappears where
        /// the zoom began.
        /// </summary>
        private Point mousePointBeforeZoom;
        private OverlayImageForm fakeZoomCursor;
        private Cursor panCursor;
        private Cursor externalModeCursor;

        private System.Windows.Forms.Integration.ElementHost matingDistanceSetterElementHost;
        private System.Windows.Forms.Integration.ElementHost viewOnlyIndicatorHost;

        #region Import file per drop
        /// <summary>
        /// The window message the shell posts once DragAcceptFiles has registered this window's
        /// handle.
        /// </summary>
        const int WMDROPFILES = 0x0233;

        [DllImport("shell32.dll")]
        static extern void DragAcceptFiles(IntPtr hwnd, bool faccept);

        [DllImport("shell32.dll")]
        static extern UInt32 DragQueryFile(IntPtr hdrop, UInt32 ifile, [Out] StringBuilder filename, UInt32 cch);

        [DllImport("shell32.dll")]
        static extern void DragFinish(IntPtr hdrop);
        #endregion

        #region Rounded corners of the view-only indicator
        /// <summary>
        /// Used only to clip the view-only indicator host to a rounded rectangle.
        /// </summary>
        [DllImport("gdi32.dll")]
        static extern IntPtr CreateRoundRectRgn(int leftRect, int topRect, int rightRect, int bottomRect, int widthEllipse, int heightEllipse);
        #endregion

        /// <summary>
        /// Activated in the constructor and disposed in Dispose.
        /// </summary>
        MBASpaceBallListener spaceBallListener;

        public DocumentViewInstance OwnViewInstance
        {
            get;
            set;
        }
        RT_ProductFeatureInterfaces.ISystemFeatures systemFeatures;

        /// <summary>
        /// Registered with the client in the constructor and unregistered when a View_Closing
        /// notification arrives.
        /// </summary>
        private readonly RT_ClientServerInterface.INotificationHandler viewHandler;

        #region Status bar
        /// <summary>
        /// Maps a status bar zone index to its text. The map is kept so that every zone can be
        /// pushed again when the form regains focus.
        /// </summary>
        private Dictionary<int, string> statusStrings = new Dictionary<int, string>();
        #endregion
        /// <summary>
        /// InitializeComponent must run first, because the element hosts it creates are used later
        /// in this constructor and inside the event lambdas.
        /// </summary>
        public MainForm(DocumentViewInstance viewInstance, RT_ProductFeatureInterfaces.ISystemFeatures systemFeatures)
        {
            this.systemFeatures = systemFeatures;
            this.OwnViewInstance = viewInstance;

            lastMousePoint.X = 0;
            lastMousePoint.Y = 0;
            accumulatedMouseDelta = 0.0;
            InitializeComponent();

            #region Status bar
            InitStatusBar();
            #endregion

            #region Cursors
            var path = Path.Combine(DXP.GlobalVars.Client.GetClientAPI().SpecialFolder_MelnotroSystemButtons(), "MouseZoom-Solid.bmp");
            var bitmap = new Bitmap(path);
            bitmap.MakeTransparent(Color.FromArgb(255, 0, 128)); // Background color (255, 0, 128)
            fakeZoomCursor = new OverlayImageForm(bitmap);
            #endregion

            // The cursor is built while the stream is open, and the using block then disposes the
            // stream.
            using (var cursorStream = new MemoryStream(Properties.Resources.MBA_Cursors_Hand))
            {
                this.panCursor = new Cursor(cursorStream);
            }
            this.externalModeCursor = Cursors.Cross;

            // Clearing ActiveControl moves focus off the hosted setter and back to the form
            // itself.
            viewInstance.MatingDistanceSetter.VisibilityChanged += new EventHandler<bool>((object sender, bool visible) =>
            {
                matingDistanceSetterElementHost.Visible = visible;
                this.ActiveControl = null;
            });

            viewInstance.MatingDistanceSetter.MouseLeaveEv += new EventHandler<System.Windows.RoutedEventArgs>((o, e) =>
            {
                this.ActiveControl = null;
            });

            // The crosshair survives a pan because StopPan leaves the cursor alone while the
            // operation mode is External.
            viewInstance.EnterExternalMode += new EventHandler((o, e) =>
            {
                this.Cursor = this.externalModeCursor;
            });

            viewInstance.ExitExternalMode += new EventHandler((o, e) =>
            {
                this.Cursor = Cursors.Default;
            });

            matingDistanceSetterElementHost.Child = viewInstance.MatingDistanceSetter;

            #region viewOnlyIndecator

            // The position, size and 6-pixel corner radius are all scaled for DPI before the
            // region is built, so the rounded clip matches the host's final size.
            viewOnlyIndicatorHost.Location = new Point(Melnotro.Controls.Custom.DpiUtils.ScaleSize(viewOnlyIndicatorHost, viewOnlyIndicatorHost.Location.X), Melnotro.Controls.Custom.DpiUtils.ScaleSize(viewOnlyIndicatorHost, viewOnlyIndicatorHost.Location.Y));
            viewOnlyIndicatorHost.Size = new Size(Melnotro.Controls.Custom.DpiUtils.ScaleSize(viewOnlyIndicatorHost, viewOnlyIndicatorHost.Size.Width), Melnotro.Controls.Custom.DpiUtils.ScaleSize(viewOnlyIndicatorHost, viewOnlyIndicatorHost.Size.Height));
            int cornerRadius = Melnotro.Controls.Custom.DpiUtils.ScaleSize(viewOnlyIndicatorHost, 6);
            viewOnlyIndicatorHost.Region = Region.FromHrgn(CreateRoundRectRgn(0, 0, viewOnlyIndicatorHost.Width, viewOnlyIndicatorHost.Height, cornerRadius, cornerRadius));
            viewOnlyIndicatorHost.Child = new Melnotro.Controls.Wpf.ViewOnlyIndicator(null);

            SetViewOnlyIndicatorVisibility();
            #endregion

            // Reading Handle here creates the window handle if it does not exist yet, which
            // DragAcceptFiles requires.
            DragAcceptFiles(this.Handle, true);

            spaceBallListener = new MBASpaceBallListener(this);
            spaceBallListener.Activate();

            viewHandler = new DXP.ViewNotificationHandler(HandleViewNotification);
            DXP.GlobalVars.Client.RegisterNotificationHandler(viewHandler);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                spaceBallListener.Dispose();
            }
            base.Dispose(disposing);
        }

        #region ViewOnlyIndecator handle notification
        /// <summary>
        /// Four view change codes re-evaluate the view-only badge. On View_Closing the handler
        /// removes itself, unless the client is already gone.
        /// </summary>
        private void HandleViewNotification(RT_ClientServerInterface.IViewNotification argNotification)
        {
            int code = argNotification.GetCode();

            if (code == (int)RT_ClientServerInterface.TView_Notification_Types.View_ServicesAdded ||
                code == (int)RT_ClientServerInterface.TView_Notification_Types.View_Refreshed ||
                code == (int)RT_ClientServerInterface.TView_Notification_Types.View_CurrentDocumentChanged ||
                code == (int)RT_ClientServerInterface.TView_Notification_Types.View_DocumentWindowChanged)
            {
                SetViewOnlyIndicatorVisibility();
                return;
            }

            if (code == (int)RT_ClientServerInterface.TView_Notification_Types.View_Closing)
            {
                RT_ClientServerInterface.IClient client = DXP.GlobalVars.Client;
                if (client == null)
                    return;
                client.UnregisterNotificationHandler(viewHandler);
            }
        }
        #endregion

        public void SetEventsListener(DocumentViewInstance listener)
        {
            this.eventListenerPtr = listener;
        }

        public void ResetEventsListener()
        {
            this.eventListenerPtr = null;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WMDROPFILES)
                HandleDropFiles(m.WParam);

            base.WndProc(ref m);
        }

        /// <summary>
        /// Passing uint.MaxValue as the index makes DragQueryFile return the number of dropped
        /// files. The per-file call with a null buffer returns the name's length without its
        /// terminator, hence the +1 in the capacity. DragFinish releases the drop handle only after
        /// every name has been copied.
        /// </summary>
        private void HandleDropFiles(IntPtr hdrop)
        {
            UInt32 count = DragQueryFile(hdrop, uint.MaxValue, null, 0);
            var filenames = new List<string>();
            for (uint i = 0; i < count; i++)
            {
                StringBuilder path = new StringBuilder((int)DragQueryFile(hdrop, i, null, 0) + 1);
                DragQueryFile(hdrop, i, path, 260);

                filenames.Add(path.ToString());
            }

            HandleDropFiles(filenames);

            DragFinish(hdrop);
        }

        /// <summary>
        /// Files that do not exist, and extensions other than the four handled here, are skipped.
        /// For example, a dropped board.step produces the command line "Part=STEP|FileName="
        /// followed by the full dropped path.
        /// </summary>
        private void HandleDropFiles(List<string> filenames)
        {
            foreach (var fileName in filenames)
            {
                if (!File.Exists(fileName))
                    continue;

                string partType = null;
                var fileExt = Path.GetExtension(fileName);

                if (fileExt.SameText(".PcbDoc"))
                    partType = "PCB";
                else if (fileExt.SameText(".stp") || fileExt.SameText(".step"))
                    partType = "STEP";
                else if (fileExt.SameText(".MbaDoc"))
                    partType = "MBA";

                if (!string.IsNullOrEmpty(partType))
                {
                    string commandLine = "Part=" + partType + "|" + "FileName=" + fileName;
                    DXP.Utils.MessageRouterSendCommandToModule("MultiBoardAssembly:ImportPart", commandLine, DXP.GlobalVars.Client?.GetCurrentView());
                }
            }
        }

        /// <summary>
        /// Every key is first forwarded as a raw KeyDown, and only after that does the method check
        /// for the shortcuts below. X, Y and Z send fixed-direction moves only without Ctrl, so
        /// Ctrl combinations with those letters do not move anything.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (eventListenerPtr == null)
            {
                return;
            }

            eventListenerPtr.ProcessCommand(new Command(Command.CommandType.UserInput_KeyDown, (int)e.KeyCode, 0));
            if (e.KeyCode == Keys.Escape)
            {
                this.eventListenerPtr.EscapeCurrentMode();
            }
            else if (e.KeyCode == Keys.X)
            {
                if (!e.Control)
                    eventListenerPtr.ProcessCommand(new Command(Command.CommandType.Command_MoveToFixedDirection, 2, 1));
            }
            else if (e.KeyCode == Keys.Y)
            {
                if (!e.Control)
                    eventListenerPtr.ProcessCommand(new Command(Command.CommandType.Command_MoveToFixedDirection, 4, 1));
            }
            else if (e.KeyCode == Keys.Z)
            {
                if (!e.Control)
                    eventListenerPtr.ProcessCommand(new Command(Command.CommandType.Command_MoveToFixedDirection, 6, 1));
            }
            else if(e.KeyCode == Keys.Space)
            {
                CSharpPlugin.Parts.Matings.MatingPair currentMatingPair = eventListenerPtr.CurrentMate;
                if (currentMatingPair == null)
                {
                    return;
                }

                // Space rotates the current mate by a quarter turn, and Shift reverses the
                // direction.
                double angleInRadians = Math.PI / 2;
                if (e.Shift)
                {
                    angleInRadians = -angleInRadians;
                }
                currentMatingPair.AddRotation(angleInRadians);
            }
            else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                CSharpPlugin.Parts.Matings.MatingPair currentMatingPair = eventListenerPtr.CurrentMate;
                if (currentMatingPair == null)
                {
                    return;
                }

                // Up and Down change the Z offset by one step, or the Y offset when Ctrl is held.
                // Down negates the step.
                double delta = this.eventListenerPtr.GetMateOffsetStep();
                if (e.KeyCode == Keys.Down)
                {
                    delta = -delta;
                }
                if (e.Control)
                {
                    currentMatingPair.AddYOffset(delta);
                }
                else
                {
                    currentMatingPair.AddZOffset(delta);
                }
            }
            else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                // Left and Right act only together with Ctrl and change the X offset.
                if (e.Control)
                {
                    CSharpPlugin.Parts.Matings.MatingPair currentMatingPair = eventListenerPtr.CurrentMate;
                    if (currentMatingPair == null)
                    {
                        return;
                    }

                    double delta = this.eventListenerPtr.GetMateOffsetStep();
                    if (e.KeyCode == Keys.Left)
                    {
                        delta = -delta;
                    }
                    currentMatingPair.AddXOffset(delta);
                }
            }
            else if (e.KeyCode == Keys.T && e.Control) // CTRL+T to toggle mate between AH and HH
            {
                CSharpPlugin.Parts.Matings.MatingPair currentMatingPair = eventListenerPtr.CurrentMate;
                if (currentMatingPair == null)
                {
                    return;
                }

                // Any orientation other than moOutsideOutside is switched to moOutsideOutside.
                RT_MBA.Types.TMBAMateOrientation mateOrientation = (currentMatingPair.GetMateOrientation() == RT_MBA.Types.TMBAMateOrientation.moOutsideOutside) ? RT_MBA.Types.TMBAMateOrientation.moOutsideInside : RT_MBA.Types.TMBAMateOrientation.moOutsideOutside;
                currentMatingPair.SetMateOrientation(mateOrientation);
            }
        }

        private void MainForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (eventListenerPtr == null)
            {
                return;
            }
            eventListenerPtr.ProcessCommand(new Command(Command.CommandType.UserInput_KeyUp, (int)e.KeyCode, 0));
        }

        /// <summary>
        /// Rotating shares the pan path, so it is ended through StopPan.
        /// </summary>
        private void ResetCurrentCameraState()
        {
            switch (curCameraState)
            {
                case State.Zooming:
                    StopZoom();
                    break;
                case State.Rotating:
                case State.Panning:
                    StopPan();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Callers are mouse handlers that have already returned if the listener is null. When the
        /// previous state is Zooming, the method stops after the button reset and the new state is
        /// not started. For example, going from Zooming to Panning ends the zoom but does not show
        /// the pan cursor.
        /// </summary>
        private void ApplyCameraState(State newState)
        {
            if (curCameraState == newState)
            {
                return;
            }
            State prevState = curCameraState;

            ResetCurrentCameraState();

            if (prevState == State.Zooming)
            {
                eventListenerPtr.ProcessCommand(Command.CommandType.UserInput_AllMouseButtonsReset);
                return;
            }
            
            switch (newState)
            {
                case State.Rotating:
                case State.Panning:
                    StartPan();
                    break;
                case State.Zooming:
                    StartZoom();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// For a left press, an operation is prepared in the move modes and accumulatedMouseDelta
        /// is cleared. The press itself is forwarded only when the design is not view-only or the
        /// objects cutter is active. The middle button sets the delta to 10, so a middle press
        /// never counts as a click.
        /// </summary>
        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (eventListenerPtr == null) return;

            ViewerCallback.ViewerCallback viewerCallback = null;

            if (e.Button == MouseButtons.Left)
            {
                if (eventListenerPtr.OperationMode == OperationMode.MoveAssemblies)
                {
                    currentOperation = new OperationMoveAssembly(eventListenerPtr.OperationsStack, eventListenerPtr.CurrentCameraState);
                }

                if (OperationMode.MoveComponents == eventListenerPtr.OperationMode)
                {
                    currentOperation = new OperationMoveComponents(eventListenerPtr.OperationsStack, eventListenerPtr.CurrentCameraState, eventListenerPtr.EditingPartUID);
                }

                accumulatedMouseDelta = 0.0;

                if (!systemFeatures.SystemLevelDesignViewOnly() || OwnViewInstance.ObjectsCutter.IsActive)
                {
                    viewerCallback = eventListenerPtr.ProcessCommand(new Command(Command.CommandType.UserInput_MouseLeftDown, e.X, e.Y));
                }
            }
            else if (e.Button == MouseButtons.Middle)
            {
                accumulatedMouseDelta = 10.0;
                viewerCallback = eventListenerPtr.ProcessCommand(new Command(Command.CommandType.UserInput_MouseMiddleDown, e.X, e.Y));
            }
            else if (e.Button == MouseButtons.Right)
            {
                accumulatedMouseDelta = 0.0;
                viewerCallback = eventListenerPtr.ProcessCommand(new Command(Command.CommandType.UserInput_MouseRightDown, e.X, e.Y));
            }

            if (viewerCallback != null)
            {
                ApplyCameraState(viewerCallback.CameraState.State);
            }
        }

        /// <summary>
        /// Any operation started on the left press is committed to its stack before the release is
        /// forwarded.
        /// </summary>
        public void MainForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (eventListenerPtr == null) return;

            accumulatedMouseDelta = 10.0;

            ViewerCallback.ViewerCallback viewerCallback = null;

            if (e.Button == MouseButtons.Left)
            {
                if (currentOperation != null)
                {
                    currentOperation.ParentStack.Push(currentOperation);
                    currentOperation = null;
                }

                viewerCallback = eventListenerPtr.ProcessCommand(new Command(Command.CommandType.UserInput_MouseLeftUp, e.X, e.Y));
            }
            else if (e.Button == MouseButtons.Middle)
            {
                viewerCallback = eventListenerPtr.ProcessCommand(new Command(Command.CommandType.UserInput_MouseMiddleUp, e.X, e.Y));
            }
            else if (e.Button == MouseButtons.Right)
            {
                viewerCallback = eventListenerPtr.ProcessCommand(new Command(Command.CommandType.UserInput_MouseRightUp, e.X, e.Y));
            }

            if (viewerCallback != null)
            {
                ApplyCameraState(viewerCallback.CameraState.State);
            }
        }

        /// <summary>
        /// Each movement adds its Euclidean length to accumulatedMouseDelta. For example, a move of
        /// (3, 4) adds 5, which alone reaches the click threshold.
        /// </summary>
        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (eventListenerPtr == null) return;

            int deltaX = lastMousePoint.X - e.X;
            int deltaY = lastMousePoint.Y - e.Y;

            accumulatedMouseDelta += Math.Sqrt((double)(deltaX * deltaX) + (double)(deltaY * deltaY));

            lastMousePoint.X = e.X;
            lastMousePoint.Y = e.Y;
            eventListenerPtr.ProcessCommand(new Command(Command.CommandType.UserInput_MouseMove, e.X, e.Y));

            // While the camera is moving, Update repaints synchronously and other listeners are
            // told that the camera moved.
            if (curCameraState != ViewerCallback.State.None)
            {
                Update();
                OwnViewInstance.Broadcast(new CameraMoveMessage());
            }

            viewOnlyIndicatorHost?.Invalidate();
            viewOnlyIndicatorHost.Refresh();
        }

        /// <summary>
        /// The mating distance setter sits 35 pixels from the top and is centred horizontally. For
        /// example, a client width of 300 and a host width of 100 give Left = 100.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            if (eventListenerPtr == null) return;
            eventListenerPtr.ProcessCommand(new Command(Command.CommandType.WindowEvent_Resize, this.Width, this.Height));
            matingDistanceSetterElementHost.Top = 35;
            matingDistanceSetterElementHost.Left = ((this.ClientSize.Width - matingDistanceSetterElementHost.Width) / 2);
            Invalidate();
        }

        /// <summary>
        /// The held modifiers must match a preference exactly. The checks run in the order zoom,
        /// horizontal, vertical, so if two preferences share a modifier, zoom wins. When nothing
        /// matches, no command is sent.
        /// </summary>
        private void MainForm_MouseWheel(object sender, MouseEventArgs e)
        {
            if (eventListenerPtr == null)
            {
                return;
            }

            accumulatedMouseDelta = 10.0;

            PreferencesService preferencesService = OwnViewInstance.ServerModule.PreferencesService;
            MouseWheelAction mouseWheelAction = MouseWheelAction.NoAction;

            if (Control.ModifierKeys == preferencesService.MouseWheelZoomModifier)
            {
                mouseWheelAction = MouseWheelAction.Zoom;
            }
            else if (Control.ModifierKeys == preferencesService.MouseWheelHorizontalScrollModifier)
            {
                mouseWheelAction = MouseWheelAction.HorizontalScroll;
            }
            else if (Control.ModifierKeys == preferencesService.MouseWheelVerticalScrollModifier)
            {
                mouseWheelAction = MouseWheelAction.VerticalScroll;
            }

            if (mouseWheelAction == MouseWheelAction.NoAction)
            {
                return;
            }

            // The wheel delta goes in the first argument and the chosen action in the second.
            eventListenerPtr.ProcessCommand(new Command(Command.CommandType.UserInput_MouseWheel, e.Delta, (int)mouseWheelAction));
            Update();
        }

        /// <summary>
        /// The method returns when the pointer moved at least MouseClickThreshold pixels or when no
        /// listener is set. In the measure modes a distance is measured only when exactly two
        /// selections exist. A right click resets the buttons and then opens a context menu that
        /// depends on the operation mode.
        /// </summary>
        private void MainForm_MouseClick(object sender, MouseEventArgs e)
        {
            if (accumulatedMouseDelta >= MouseClickThreshold || eventListenerPtr == null)
            {
                return;
            }

            if (eventListenerPtr.OperationMode != OperationMode.External)
                OwnViewInstance.Broadcast(new DocumentMouseClickMessage());

            if (e.Button == MouseButtons.Left)
            {
                ViewerCallback.ViewerCallback viewerCallback = eventListenerPtr.ProcessCommand(new Command(Command.CommandType.UserInput_MouseClick, e.X, e.Y));

                if (eventListenerPtr.OperationMode == OperationMode.MeasureDistance || eventListenerPtr.OperationMode == OperationMode.MeasureDistanceMoveComponents)
                {
                    if (viewerCallback.Selections != null)
                    {
                        if (viewerCallback.Selections.Count == 2)
                        {
                            eventListenerPtr.ProcessCommand(new Command(Command.CommandType.Command_Update, 1));

                            string selectionsText = eventListenerPtr.SelectionsToStr(viewerCallback.Selections);
                            eventListenerPtr.ProcessCommand(new Command(Command.CommandType.Command_MeasureDistance, 0, 0, selectionsText));
                        }
                    }
                }
                else if (eventListenerPtr.OperationMode == OperationMode.MateAssemblies)
                {
                    ;
                }
                else if (eventListenerPtr.OperationMode == OperationMode.External)
                {
                    eventListenerPtr.ProcessCommand(new Command(Command.CommandType.Command_Raycast, 0,0));
                }

            }
            else if (e.Button == MouseButtons.Right)
            {
                eventListenerPtr.ProcessCommand(Command.CommandType.UserInput_AllMouseButtonsReset);


                if (eventListenerPtr.OperationMode == OperationMode.MoveAssemblies)
                {
                    DXP.GlobalVars.Client.GetGUIManager().ShowTreeAsPopup("MNMBAPart");
                    return;
                }
                else if (eventListenerPtr.OperationMode == OperationMode.MoveComponents)
                {
                    DXP.GlobalVars.Client.GetGUIManager().ShowTreeAsPopup("MNMBAEditedPart");
                }
            }
        }

        /// <summary>
        /// The status texts are pushed before the listener check, so they appear even when no
        /// listener is set. The key reset clears any key state the listener still holds from before
        /// focus was lost.
        /// </summary>
        private void OnGotFocus(object sender, EventArgs e)
        {
            UpdateStatusBarInternal();
            if (eventListenerPtr == null) return;
            eventListenerPtr.ProcessCommand(Command.CommandType.UserInput_AllKeysReset);
            Invalidate();
        }

        private void OnLostFocus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The real cursor is hidden and the zoom image is shown at its position in place of it.
        /// </summary>
        private void StartZoom()
        {
            mousePointBeforeZoom = Cursor.Position;

            Cursor.Hide();

            fakeZoomCursor.Location = Cursor.Position;
            fakeZoomCursor.Show();

            curCameraState = State.Zooming;
        }

        private void StopZoom()
        {
            fakeZoomCursor.Hide();

            Cursor.Position = mousePointBeforeZoom;

            Cursor.Show();

            curCameraState = State.None;
        }

        private void StartPan()
        {
            this.Cursor = panCursor;
            curCameraState = State.Panning;
        }

        /// <summary>
        /// Outside External mode the default cursor is restored. In External mode the crosshair is
        /// kept.
        /// </summary>
        private void StopPan()
        {
            if(OwnViewInstance.OperationMode != OperationMode.External)
                this.Cursor = Cursors.Default;
            curCameraState = State.None;
        }

        /// <summary>
        /// Every paint sends Command_Update to the listener.
        /// </summary>
        private void MainForm_Paint(object sender, PaintEventArgs e)
        {
            if (eventListenerPtr == null) return;
            eventListenerPtr.ProcessCommand(new Command(Command.CommandType.Command_Update, 1));
        }

        #region 3 ZONES IN THE STATUSBAR
        /// <summary>
        /// Creates zones 1 to 3 with empty text, so that UpdateStatusBarInternal always has all
        /// three to push.
        /// </summary>
        private void InitStatusBar()
        {
            for (int i = 1; i <= 3; i++)
            {
                SetStatusBarText(i, "");
            }
        }

        /// <summary>
        /// Adds the index if it is new or replaces its text, then re-sends every zone, not only the
        /// one that changed.
        /// </summary>
        public void SetStatusBarText(int index, string text)
        {

            if (statusStrings.ContainsKey(index))
            {
                statusStrings[index] = text;
            }
            else
            {
                statusStrings.Add(index, text);
            }

            UpdateStatusBarInternal();
        }

        private void UpdateStatusBarInternal()
        {
            foreach (var statusStringIndex in statusStrings.Keys)
            {
                DXP.Utils.StatusBarSetState(statusStringIndex, statusStrings[statusStringIndex]);
            }
        }

        #endregion

        #region ViewOnlyIndecator visibility
        /// <summary>
        /// The badge is visible only while the system reports the design as view-only. The null
        /// check allows this method to run before the host exists.
        /// </summary>
        private void SetViewOnlyIndicatorVisibility()
        {
            bool isFreezed = systemFeatures.SystemLevelDesignViewOnly();

            if (this.viewOnlyIndicatorHost != null)
                this.viewOnlyIndicatorHost.Visible = isFreezed;
        }
        #endregion

        #region Form layout
        /// <summary>
        /// KeyPreview lets the form's key handlers see keys before child controls do. The mating
        /// distance host starts hidden at 1x1 and is auto-sized once it has content.
        /// </summary>
        private void InitializeComponent()
        {
            this.matingDistanceSetterElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.viewOnlyIndicatorHost = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // matingDistanceSetterElementHost
            // 
            this.matingDistanceSetterElementHost.AutoSize = true;
            this.matingDistanceSetterElementHost.Location = new Point(50, 88);
            this.matingDistanceSetterElementHost.Name = "matingDistanceSetterElementHost";
            this.matingDistanceSetterElementHost.Size = new Size(1, 1);
            this.matingDistanceSetterElementHost.TabIndex = 0;
            this.matingDistanceSetterElementHost.Text = "elementHost1";
            this.matingDistanceSetterElementHost.Visible = false;
            this.matingDistanceSetterElementHost.Child = null;
            // 
            // viewOnlyIndicatorHost
            // 
            this.viewOnlyIndicatorHost.BackColorTransparent = true;
            this.viewOnlyIndicatorHost.Location = new Point(8, 3);
            this.viewOnlyIndicatorHost.Name = "viewOnlyIndicatorHost";
            this.viewOnlyIndicatorHost.Size = new Size(95, 28);
            this.viewOnlyIndicatorHost.TabIndex = 1;
            this.viewOnlyIndicatorHost.Text = "elementHost1";
            this.viewOnlyIndicatorHost.Child = null;
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.BackColor = Color.FromArgb(109, 106, 105);
            this.ClientSize = new Size(300, 300);
            this.Controls.Add(this.viewOnlyIndicatorHost);
            this.Controls.Add(this.matingDistanceSetterElementHost);
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.Paint += new PaintEventHandler(this.MainForm_Paint);
            this.GotFocus += new EventHandler(this.OnGotFocus);
            this.KeyDown += new KeyEventHandler(this.MainForm_KeyDown);
            this.KeyUp += new KeyEventHandler(this.MainForm_KeyUp);
            this.LostFocus += new EventHandler(this.OnLostFocus);
            this.MouseClick += new MouseEventHandler(this.MainForm_MouseClick);
            this.MouseDown += new MouseEventHandler(this.MainForm_MouseDown);
            this.MouseMove += new MouseEventHandler(this.MainForm_MouseMove);
            this.MouseUp += new MouseEventHandler(this.MainForm_MouseUp);
            this.MouseWheel += new MouseEventHandler(this.MainForm_MouseWheel);
            this.Resize += new EventHandler(this.MainForm_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
