/*
 * Drives a floating probe window that reads mesh values at points the user clicks on the board,
 * either one point or two points and their difference. Init wires up the view, the simulator and
 * two MeshValueInfo objects, and must run first, because the state setter and the handlers use
 * them. Clicking a pick button moves CurrentState away from Idle. That starts a global mouse hook
 * for live hover readouts and enters a loop that takes board clicks until the needed points are
 * stored. Picked points also appear as markers through the simulator's PickProbePointsHelper, and
 * results can go to the report or to the clipboard as aligned text.
 */
using PDNA.Common;
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using PDNAnalyzer.WPF.PickProbe;
using PDNAnalyzer.WPF.ViewModel;
using PDNAnalyzer.Common;
using Melnotro.Controls.Wpf;
using PDNAnalyzer.Source_Code.Report.Messages;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;

namespace PDNAnalyzer.WPF
{
    public class PickProbeWindowViewModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// The window position is static, so every instance shares it and it survives closing and
        /// reopening the window; the flag tells DefaultPosition whether a position was already
        /// computed or saved by OnMove.
        /// </summary>
        private static bool defaultWindowPositionInited = false;
        private static float defaultWindowPositionX;
        private static float defaultWindowPositionY;

        /// <summary>
        /// Shared brushes: the button for the point being picked turns blue and the other stays
        /// transparent.
        /// </summary>
        private static Brush activePickLocationButtonBrush = Brushes.Blue;
        private static Brush defaultPickLocationButtonBrush = Brushes.Transparent;

        private Brush pickLocation1ButtonBrush = defaultPickLocationButtonBrush;
        private Brush pickLocation2ButtonBrush = defaultPickLocationButtonBrush;

        private bool differenceMode;

        private Action onCloseAction = () => { };
        /// <summary>
        /// Starts as an empty lambda and is replaced by the callback passed to Init.
        /// </summary>
        private Action onClose = () => { };

        /// <summary>
        /// Reports global mouse movement while a pick is in progress; only the CurrentState setter
        /// starts and stops it, and OnClose disposes it.
        /// </summary>
        private MouseHook mouseHook;

        private State currentState;
        private MeshValueInfo point1Info;
        private MeshValueInfo point2Info;
        /// <summary>
        /// Guards StartWaitingForClick against re-entry and lets StopWaitingForClick end its loop
        /// after the next click.
        /// </summary>
        private bool waitingForClickInProgress;
        /// <summary>
        /// Remembered from the last Show call so Add to Report can refuse stale results.
        /// </summary>
        private bool isResultStaled;
        #endregion

        /// <summary>
        /// Unknown is the default value until Init moves the state to Idle; only Idle counts as not
        /// picking.
        /// </summary>
        private enum State
        {
            Unknown = 0,
            Idle = 1,
            WaitForPoint1 = 2,
            WaitForPoint2 = 3,
        }

        #region Props
        public static PointF DefaultPosition
        {
            get
            {
                if (!defaultWindowPositionInited)
                {
                    defaultWindowPositionInited = true;
                    // Bounds sizes are ints, so the subtraction and halving use integer division
                    // before the float conversion: a 1920x1080 screen gives (1920 - 540) / 2 = 690
                    // and (1080 - 137) / 2 = 471.
                    defaultWindowPositionX = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - 540) / 2;
                    defaultWindowPositionY = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 137) / 2;
                }

                // Once OnMove has run, this returns the last saved position instead of the centred
                // one.
                return new PointF(defaultWindowPositionX, defaultWindowPositionY);
            }
        }

        public Brush PickLocation1ButtonBrush
        {
            get { return pickLocation1ButtonBrush; }
            set { SetProperty(ref pickLocation1ButtonBrush, value); }
        }

        public Brush PickLocation2ButtonBrush
        {
            get { return pickLocation2ButtonBrush; }
            set { SetProperty(ref pickLocation2ButtonBrush, value); }
        }

        public bool DifferenceMode
        {
            get { return differenceMode; }
            set
            {
                // The change handler runs after the field is stored and touches OwnView and
                // point2Info, so this property must not be set before Init.
                SetProperty(ref differenceMode, value);
                OnDifferenceModeChanged();
            }
        }

        public System.Windows.Input.ICommand PickLocation1Comand { get; private set; }
        public System.Windows.Input.ICommand PickLocation2Comand { get; private set; }

        public System.Windows.Input.ICommand AddtoReportComand { get; private set; }
        public System.Windows.Input.ICommand CopyToClipboardCommand { get; private set; }

        public bool IsShown { get; private set; }

        public Source_Code.SimulatorManager Simulator { get; private set; }
        public PickProbeWindow OwnView { get; private set; }

        private State CurrentState
        {
            get { return currentState; }
            set
            {
                // The hook runs only while a point is being picked. Leaving Idle starts it and
                // returning to Idle stops it, so both checks compare the old state with the new
                // one before the field is overwritten.
                if (currentState == State.Idle && value != State.Idle)
                    mouseHook.StartMouseHook();
                if (currentState != State.Idle && value == State.Idle)
                    mouseHook.StopMouseHook();

                currentState = value;

                // The button highlight and the MeshValueInfo current flag both come from the new
                // state, so at most one point shows as current at a time.
                PickLocation1ButtonBrush = CurrentState == State.WaitForPoint1 ? activePickLocationButtonBrush : defaultPickLocationButtonBrush;
                PickLocation2ButtonBrush = CurrentState == State.WaitForPoint2 ? activePickLocationButtonBrush : defaultPickLocationButtonBrush;

                point1Info.SetCurrent(CurrentState == State.WaitForPoint1);
                point2Info.SetCurrent(CurrentState == State.WaitForPoint2);

                // Restores both points' displayed values and re-evaluates the difference box and
                // the clipboard button for the new state.
                RefreshValues();
            }
        }
        #endregion

        #region Constructor
        public PickProbeWindowViewModel()
        {
            // The commands are created here, but every handler uses OwnView or the MeshValueInfo
            // objects, so they only work after Init.
            PickLocation1Comand = new PDNA.Common.RelayCommand(OnPickLocation1Click, null);
            PickLocation2Comand = new PDNA.Common.RelayCommand(OnPickLocation2Click, null);
            AddtoReportComand = new PDNA.Common.RelayCommand(OnAddtoReportClick, null);
            CopyToClipboardCommand = new PDNA.Common.RelayCommand(OnCopyToClipboardClick, null);

            IsShown = false;
            OwnView = null;
        }
        #endregion

        #region Methods
        public void Init(PickProbeWindow ownView, Source_Code.SimulatorManager simulator, Action onClose)
        {
            OwnView = ownView;
            Simulator = simulator;
            this.onClose = onClose;

            // Each Init creates a new hook; OnClose disposes it.
            mouseHook = new MouseHook();
            mouseHook.MouseMovement += HookMouseMove;

            // Both points use the simulator's board unit and write into their own set of controls
            // on the view.
            point1Info = new MeshValueInfo(simulator.GetBoardUnit(), OwnView.Probe1UnitNameLabel, OwnView.Probe1TextBox, OwnView.LayerName1TextBox, OwnView.NetName1TextBox, OwnView.Coordinates1TextBox, "Point 1", this);
            point2Info = new MeshValueInfo(simulator.GetBoardUnit(), OwnView.Probe2UnitNameLabel, OwnView.Probe2TextBox, OwnView.LayerName2TextBox, OwnView.NetName2TextBox, OwnView.Coordinates2TextBox, "Point 2", this);

            // This first assignment also sets the button brushes and the points' current flags, so
            // it has to come after the hook and both MeshValueInfo objects exist.
            CurrentState = State.Idle;
            // Applies the initial DifferenceMode, which enables or disables the second point and
            // its button.
            OnDifferenceModeChanged();
        }

        public bool IsHoleCurrentMode()
        {
            // Hole-current mode holds unless an enabled point has a current value without a
            // hole-current value; with no values at all, or with both points disabled, the result
            // is true.
            if (point1Info.IsEnabled && point1Info.HaveCurrentValue && !point1Info.HaveHoleCurrentValue)
                return false;
            if (point2Info.IsEnabled && point2Info.HaveCurrentValue && !point2Info.HaveHoleCurrentValue)
                return false;
            return true;
        }

        public void Show(bool isResultStaled)
        {
            // Stored before the IsShown check, so a repeated Show still updates the staleness flag
            // that Add to Report reads.
            this.isResultStaled = isResultStaled;
            if (IsShown)
                return;

            OwnView.Show();
            // Uses the static position fields, which OnMove updates after the window is dragged.
            OwnView.Left = defaultWindowPositionX;
            OwnView.Top = defaultWindowPositionY;

            // BeforeHide removes the markers on every hide, so showing again re-adds both slots (0
            // for point 1, 1 for point 2) whenever either point has a value. The mesh changes sit
            // between PrepareToUpdateMeshes and FinalisateAfterMeshesUpdating.
            if (point1Info.HaveCurrentValue || point2Info.HaveCurrentValue)
            {
                Simulator.PrepareToUpdateMeshes();
                Simulator.PickProbePointsHelper.AddPoint(0, point1Info.GetVectorPoint(), Simulator.GetLayerObject(point1Info.LayerName));
                Simulator.PickProbePointsHelper.AddPoint(1, point2Info.GetVectorPoint(), Simulator.GetLayerObject(point2Info.LayerName));
                Simulator.PickProbePointsHelper.Refresh();
                Simulator.FinalisateAfterMeshesUpdating();
            }

            IsShown = true;
        }

        public void Hide()
        {
            if (!IsShown)
                return;

            // Markers are removed before the view is hidden.
            BeforeHide();
            OwnView.Hide();
            IsShown = false;
        }

        public void Close()
        {
            // Hides first so the markers are removed while the window is still open.
            Hide();
            OwnView.Close();
        }

        private void BeforeHide()
        {
            // Skips the mesh update bracket when there are no markers to remove.
            if (Simulator.PickProbePointsHelper.HasPoints())
            {
                Simulator.PrepareToUpdateMeshes();
                Simulator.PickProbePointsHelper.DeletePoints();
                Simulator.PickProbePointsHelper.Refresh();
                Simulator.FinalisateAfterMeshesUpdating();
            }
        }

        private bool HookMouseMove(object sender, MouseHookEventArgs e)
        {
            // While picking, the point being picked follows the cursor with false as the second
            // argument, whereas the click loop passes true. The other point is restored so it
            // keeps showing its stored value.
            switch (CurrentState)
            {
                case State.WaitForPoint1:
                    point1Info.UpdateScreenCoords(Simulator, false);
                    point2Info.Restore();
                    UpdateDifferenceInfo();
                    break;
                case State.WaitForPoint2:
                    point2Info.UpdateScreenCoords(Simulator, false);
                    point1Info.Restore();
                    UpdateDifferenceInfo();
                    break;
            }
            return true;
        }

        private void StopWaitingForClick()
        {
            waitingForClickInProgress = false;
        }

        public void RefreshValues()
        {
            point1Info.Restore();
            point2Info.Restore();
            UpdateDifferenceInfo();
            UpdateCopyToClipboardButtonState();
        }

        /// <summary>
        /// Runs a click loop in which each accepted board click updates the point named by
        /// CurrentState. The loop ends when the state returns to Idle, when ChooseLocation returns
        /// false, or when StopWaitingForClick clears the flag.
        /// </summary>
        private void StartWaitingForClick()
        {
            // A second pick request while the loop is running is ignored instead of starting a
            // nested loop.
            if (waitingForClickInProgress)
                return;

            waitingForClickInProgress = true;

            int x = 0;
            int y = 0;
            string prompt = "Click to get mesh information";
            string exitHint = ". Right-click or press Esc to exit.";
            string message = prompt + exitHint;

            while (Simulator.Board.ChooseLocation(ref x, ref y, message))
            {
                // Set false by StopWaitingForClick, for example when difference mode is switched
                // off mid-pick or the window closes; returning here skips the reset at the end of
                // the method.
                if (!waitingForClickInProgress)
                    return;

                switch (CurrentState)
                {
                    case State.WaitForPoint1:
                        point1Info.UpdateScreenCoords(Simulator, true);
                        // If the click did not produce stored values, the state stays the same and
                        // the loop waits for another click on the same point.
                        if (point1Info.HaveSuccessfullyStoredValues)
                        {
                            // In difference mode the same loop carries on to point 2, so one pick
                            // session can take two clicks; otherwise one stored point ends it.
                            if (DifferenceMode)
                                CurrentState = State.WaitForPoint2;
                            else
                                CurrentState = State.Idle;

                            // Only the marker in slot 0 is added here; slot 1 is left as it is.
                            if (point1Info.HaveCurrentValue)
                            {
                                Simulator.PrepareToUpdateMeshes();
                                Simulator.PickProbePointsHelper.AddPoint(0, point1Info.GetVectorPoint(), Simulator.GetLayerObject(point1Info.LayerName));
                                Simulator.PickProbePointsHelper.Refresh();
                                Simulator.FinalisateAfterMeshesUpdating();
                            }
                        }
                        break;
                    case State.WaitForPoint2:
                        point2Info.UpdateScreenCoords(Simulator, true);
                        if (point2Info.HaveSuccessfullyStoredValues)
                        {
                            CurrentState = State.Idle;

                            if (point2Info.HaveCurrentValue)
                            {
                                Simulator.PrepareToUpdateMeshes();
                                Simulator.PickProbePointsHelper.AddPoint(1, point2Info.GetVectorPoint(), Simulator.GetLayerObject(point2Info.LayerName));
                                Simulator.PickProbePointsHelper.Refresh();
                                Simulator.FinalisateAfterMeshesUpdating();
                            }
                        }
                        break;
                }

                // Idle means the needed points are stored, so no more clicks are taken.
                if (CurrentState == State.Idle)
                    break;

                UpdateDifferenceInfo();
            }

            // Reached after a break or when ChooseLocation returns false; either way the state
            // goes back to Idle, which stops the mouse hook.
            waitingForClickInProgress = false;
            CurrentState = State.Idle;
            UpdateDifferenceInfo();
        }

        private double? GetDifferential()
        {
            // Null unless both points have a value; otherwise point 1 minus point 2, so 1.2 and
            // 0.9 give about 0.3, and swapping the points flips the sign.
            if (!point1Info.HaveCurrentValue)
                return null;
            if (!point2Info.HaveCurrentValue)
                return null;
            return point1Info.Value - point2Info.Value;
        }

        private void UpdateDifferenceInfo()
        {
            // The box is active only in difference mode. There it shows the difference with point
            // 1's unit, or "???" while either value is missing; outside difference mode both
            // fields are cleared.
            OwnView.DifferenceTextBox.IsEnabled = DifferenceMode;

            if (DifferenceMode)
            {
                double? difference = GetDifferential();
                if (difference.HasValue)
                {
                    OwnView.DifferenceTextBox.Text = StringUtils.DoubleToEngineerString(difference.Value, 4);
                    OwnView.DifferenceUnitNameLabel.Text = point1Info.Unit;
                    return;
                }

                OwnView.DifferenceTextBox.Text = "???";
                OwnView.DifferenceUnitNameLabel.Text = "";
                return;
            }

            OwnView.DifferenceTextBox.Text = "";
            OwnView.DifferenceUnitNameLabel.Text = "";
        }

        private void UpdateCopyToClipboardButtonState()
        {
            // Copying is offered only when no pick is in progress and at least one point has
            // stored values.
            OwnView.CopyToClipboardButton.IsEnabled = CurrentState == State.Idle && (point1Info.HaveSuccessfullyStoredValues || point2Info.HaveSuccessfullyStoredValues);
        }

        public void OnMove()
        {
            // Saving into the static fields makes later windows open here, and setting the flag
            // stops DefaultPosition from re-centring.
            defaultWindowPositionX = (float)OwnView.Left;
            defaultWindowPositionY = (float)OwnView.Top;
            defaultWindowPositionInited = true;
        }

        private void OnPickLocation1Click()
        {
            // Focus is taken even when the click is ignored because a pick is already running.
            OwnView.Focus();
            if (CurrentState != State.Idle)
                return;

            // Leaving Idle starts the mouse hook and highlights this button before the click loop
            // begins.
            CurrentState = State.WaitForPoint1;
            StartWaitingForClick();
        }

        private void OnPickLocation2Click()
        {
            OwnView.Focus();
            if (CurrentState != State.Idle)
                return;

            CurrentState = State.WaitForPoint2;
            StartWaitingForClick();
        }

        private void OnDifferenceModeChanged()
        {
            // Point 2 and its button are usable only in difference mode.
            OwnView.PickLocation2Button.IsEnabled = DifferenceMode;
            point2Info.SetEnabled(DifferenceMode);

            // Turning difference mode off while point 2 is being picked cancels that pick: Idle
            // stops the hook, and clearing the flag makes the click loop return after its next
            // click.
            if (!DifferenceMode && CurrentState == State.WaitForPoint2)
            {
                CurrentState = State.Idle;
                StopWaitingForClick();
            }

            UpdateDifferenceInfo();
        }

        private void OnAddtoReportClick()
        {
            // Nothing is added while results are stale; the user sees an error box instead.
            if (isResultStaled)
            {
                Melnotro.Controls.Wpf.MessageBox.Show("Simulation Results Are Stale", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // A point contributes a line only when it has both a current value and successfully
            // stored values.
            SimulationReportMessageVoltageProbe.VoltageProbeLine line1 = point1Info.HaveCurrentValue && point1Info.HaveSuccessfullyStoredValues
                ? new SimulationReportMessageVoltageProbe.VoltageProbeLine(point1Info.CurrentValueStr, point1Info.Unit, point1Info.CurrentLayerStr, point1Info.CurrentNetStr, point1Info.CurrentCoordinateXStr, point1Info.CurrentCoordinateYStr)
                : null;
            SimulationReportMessageVoltageProbe.VoltageProbeLine line2 = point2Info.HaveCurrentValue && point2Info.HaveSuccessfullyStoredValues
                ? new SimulationReportMessageVoltageProbe.VoltageProbeLine(point2Info.CurrentValueStr, point2Info.Unit, point2Info.CurrentLayerStr, point2Info.CurrentNetStr, point2Info.CurrentCoordinateXStr, point2Info.CurrentCoordinateYStr)
                : null;

            // If only point 2 qualifies, it moves to the first line, so the message's first line
            // is filled whenever any line is.
            if (line1 == null)
            {
                line1 = line2;
                line2 = null;
            }

            // After the shift this holds only when neither point qualified.
            if (line1 == null && line2 == null)
                return;

            double? difference = GetDifferential();
            string differenceStr = difference.HasValue ? StringUtils.DoubleToEngineerString(difference.Value, 4) : null;
            // The difference reuses the unit of the first line, as the on-screen difference does.
            string differenceUnit = line1 != null ? line1.Unit : null;

            Bitmap screenshot = Simulator.Report.ScreenshotsHelper.MakeScreenshot(Simulator.Board);
            Source_Code.Report.ImagesHelper.ImageDescription imageDescription = Simulator.Report.ImagesHelper.AddImage(screenshot, "Probe {0} Screenshot", Simulator.Settings.Visualisation.SelectedNode, Source_Code.Report.ImagesHelper.ManagingType.ManagedAsProbeResult);
            // The bitmap is disposed once AddImage has returned.
            screenshot.Dispose();

            SimulationReportMessageVoltageProbe message = new SimulationReportMessageVoltageProbe(line1, line2, differenceStr, differenceUnit, imageDescription);
            // Links the image entry back to its report message.
            imageDescription.AdditionalInfoObject = message;
            Simulator.Report.Add(message);

            // The probe window stays hidden while the image capture dialog is open; the callback
            // passed to that dialog shows it again with the same staleness flag.
            Hide();

            ManageImageCapturesWindow manageWindow = new ManageImageCapturesWindow();
            (manageWindow.DataContext as ManageImageCapturesWindowViewModel).Init(Simulator, () => Show(isResultStaled), imageDescription);
            manageWindow.ShowDialog();
        }

        private void OnCopyToClipboardClick()
        {
            double? difference = null;
            // The difference row appears only in difference mode with both points stored.
            if (point1Info.HaveSuccessfullyStoredValues && point2Info.HaveSuccessfullyStoredValues && DifferenceMode)
                difference = GetDifferential();

            // The header's first cell is empty. AlignFourStrings is called on all four rows before
            // each new column is appended, once per column boundary, and rows for points without
            // stored values get nothing appended.
            string header = "";
            string line1 = point1Info.HaveSuccessfullyStoredValues ? point1Info.PointName : null;
            string line2 = point2Info.HaveSuccessfullyStoredValues ? point2Info.PointName : null;
            string differenceLine = difference.HasValue ? "Difference: " : null;

            StringUtils.AlignFourStrings(ref header, ref line1, ref line2, ref differenceLine);
            if (point1Info.HaveSuccessfullyStoredValues)
                line1 = string.Concat(line1, point1Info.CurrentValueStr, " ", point1Info.Unit);
            if (point2Info.HaveSuccessfullyStoredValues)
                line2 = string.Concat(line2, point2Info.CurrentValueStr, " ", point2Info.Unit);
            if (difference.HasValue)
                differenceLine = string.Concat(differenceLine, StringUtils.DoubleToEngineerString(difference.Value, 4), " ", point1Info.Unit);

            StringUtils.AlignFourStrings(ref header, ref line1, ref line2, ref differenceLine);
            header += "Layer";
            if (point1Info.HaveSuccessfullyStoredValues)
                line1 += point1Info.CurrentLayerStr;
            if (point2Info.HaveSuccessfullyStoredValues)
                line2 += point2Info.CurrentLayerStr;

            StringUtils.AlignFourStrings(ref header, ref line1, ref line2, ref differenceLine);
            header += "Net";
            if (point1Info.HaveSuccessfullyStoredValues)
                line1 += point1Info.CurrentNetStr;
            if (point2Info.HaveSuccessfullyStoredValues)
                line2 += point2Info.CurrentNetStr;

            StringUtils.AlignFourStrings(ref header, ref line1, ref line2, ref differenceLine);
            header += "Coordinates (X, Y)";
            if (point1Info.HaveSuccessfullyStoredValues)
                line1 += point1Info.CurrentCoordinatesStr;
            if (point2Info.HaveSuccessfullyStoredValues)
                line2 += point2Info.CurrentCoordinatesStr;

            // Rows are joined with CRLF; the header is always written, and null or empty rows are
            // skipped.
            string clipboardText = string.Concat(header, "\r\n");
            if (!string.IsNullOrEmpty(line1))
                clipboardText = string.Concat(clipboardText, line1, "\r\n");
            if (!string.IsNullOrEmpty(line2))
                clipboardText = string.Concat(clipboardText, line2, "\r\n");
            if (!string.IsNullOrEmpty(differenceLine))
                clipboardText = string.Concat(clipboardText, differenceLine, "\r\n");

            Clipboard.SetText(clipboardText, TextDataFormat.Text);
        }

        public void OnClose()
        {
            // Teardown order: dispose the hook, end any running click loop, remove the markers,
            // then run the callback given to Init.
            mouseHook.Dispose();
            StopWaitingForClick();
            BeforeHide();
            onClose();
        }
        #endregion
    }
}
