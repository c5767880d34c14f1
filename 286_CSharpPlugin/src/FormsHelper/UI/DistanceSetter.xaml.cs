/*
 * A WPF control for editing the Z offset of the document's current mate as text. Show fills the
 * text from the mate, and visibility changes are only raised as VisibilityChanged events for the
 * host to act on. Typing and pasting are filtered through IsValidDistance before the text changes.
 * Each accepted change applies the offset to CurrentMate, sends an ApplyConstraintSettings
 * command, and pushes an undoable operation when the mate actually changed. Enter hides the
 * control.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CSharpPlugin.FormsHelper.UI
{
    using CSharpPlugin.Parts.Camera;
    using CSharpPlugin.Parts.Matings;
    using CSharpPlugin.Operations;

    public partial class DistanceSetter : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Supplies the current mate, camera state, placements and operations stack that a change
        /// works on.
        /// </summary>
        private DocumentViewInstance documentViewInstance;
        private string distanceStr;
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the text is the same.
        /// </summary>
        public string Distance
        {
            get
            {
                return distanceStr;
            }

            set
            {
                distanceStr = value;
                RaisePropertyChanged(nameof(Distance));
            }
        }

        public DistanceSetter(DocumentViewInstance documentViewInstance)
        {
            InitializeComponent();
            // Only registers a Loaded handler; the render mode changes once the control is loaded
            // into a window.
            FixWPFGlytch();

            this.documentViewInstance = documentViewInstance;
        }

        public event System.EventHandler<bool> VisibilityChanged;
        public event System.EventHandler<RoutedEventArgs> MouseLeaveEv;

        /// <summary>
        /// The visibility event is raised only when the control is hidden, but the text is
        /// refreshed on every call. "0.###" with invariant culture turns 1.5 into "1.5" and 2.12345
        /// into "2.123".
        /// </summary>
        public void Show(MatingPair mate)
        {
            if (IsVisible == false)
            {
                VisibilityChanged?.Invoke(this, true);
            }

            Distance = mate.Settings.ZOffset.ToString("0.###", CultureInfo.InvariantCulture);
        }

        public void Hide()
        {
            if (IsVisible == false)
            {
                return;
            }
            VisibilityChanged?.Invoke(this, false);
        }

        private void OnGridMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            MouseLeaveEv?.Invoke(sender, e);
        }
        /// <summary>
        /// The mate copy, placements, camera state and old settings string are all taken before
        /// ApplyZOffset. If they were taken later, old and new would match and the operation could
        /// not restore the earlier state.
        /// </summary>
        private void OnDistanceChanged(object sender, TextChangedEventArgs e)
        {
            double zOffset;
            if (IsValidDistance(this.Distance) && double.TryParse(this.Distance, System.Globalization.NumberStyles.Number, CultureInfo.InvariantCulture, out zOffset))
            {
                var mateCopy = new CSharpPlugin.Parts.Matings.MatingPair(documentViewInstance.CurrentMate);

                //where transforms copying occurs (for setting Z Offset itself) and then copied to redo-operation
                var mateEnv = mateCopy.Environment == CSharpPlugin.Parts.Matings.MatingPair.MateEnvironment.Components;
                // Only mates in the Components environment scope the placements snapshot to
                // ItemB's superassembly UID.
                var superassemblyUIDPlaced = mateEnv ? mateCopy.ItemB.SuperassemblyUID : -1;
                var placementsCopy = new PlacementsHybridCollection(documentViewInstance, superassemblyUIDPlaced);

                // cameraCopying
                var cameraCopy = documentViewInstance.CurrentCameraState;

                // mate string setup happens here
                var settingsCopyOld = documentViewInstance.CurrentMate.Settings.AsString(false, false, true, false);

                // The parsed double is narrowed to float here.
                documentViewInstance.CurrentMate.Settings.ApplyZOffset((float)zOffset);

                var settingsCopyNew = documentViewInstance.CurrentMate.Settings.AsString(false, false, true, false);

                documentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_Mating_ApplyConstraintSettings, documentViewInstance.CurrentMate.MateID, 0, settingsCopyNew, null, null));

                // new operation here
                if (mateCopy.IsEquals(documentViewInstance.CurrentMate) == false)
                {
                    var redoOp = new OperationTuneMateApplySettings(
                        documentViewInstance.OperationsStack, 
                        cameraCopy,
                        documentViewInstance.CurrentMate.MateID,
                        settingsCopyNew,
                        settingsCopyOld,
                        placementsCopy,
                        Operation.AppendingGroup.ZOffsetByPanel);
                    
                    documentViewInstance.OperationsStack.Push(redoOp);
                }
            }
        }
        /// <summary>
        /// Enter only raises the hide event; the text has already been applied as it was typed.
        /// </summary>
        private void OnDistanceTextBoxKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                Hide();
            }
        }


        /// <summary>
        /// Switches the hosting window's render target to software rendering once loaded. The as
        /// cast gives null when the control is not hosted in an HwndTarget, and nothing changes
        /// then.
        /// </summary>
        private void FixWPFGlytch()
        {
            Loaded += (a, b) =>
            {
                var hwndTarget = PresentationSource.FromVisual(this).CompositionTarget as HwndTarget;
                if (hwndTarget != null)
                {
                    hwndTarget.RenderMode = RenderMode.SoftwareOnly;
                }
            };
        }


        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// A lone "+" or "-" counts as valid by checking it as "+0.000" or "-0.000", so the user
        /// can start typing a signed number. NumberStyles.Number allows a sign, a decimal point,
        /// thousands separators and surrounding white space but no exponent, so "1e3" is rejected.
        /// Values must lie within ±5e7, both ends included.
        /// </summary>
        private bool IsValidDistance(string text)
        {
            double result;
            if (text == "+" || text == "-")
            {
                text += "0.000";
            }
            if (!double.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out result))
            {
                return false;
            }
            if (result < -5e+07 || result > 5e+07)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the text the input would produce, either replacing the selected text or inserting
        /// at the caret. Setting Handled blocks the keystroke if that text is not a valid distance.
        /// </summary>
        private void DistanceTextBoxValidation(object sender, TextCompositionEventArgs e)
        {
            string proposedText;

            if (distanceTextBox.SelectionLength > 0)
            {
                proposedText = distanceTextBox.Text.Replace(distanceTextBox.SelectedText, e.Text);
            }
            else
            {
                proposedText = distanceTextBox.Text.Insert(distanceTextBox.CaretIndex, e.Text);
            }

            e.Handled = !IsValidDistance(proposedText);
        }

        /// <summary>
        /// Pasted strings are checked as if inserted at the caret, and any paste that holds no
        /// string data is cancelled.
        /// </summary>
        private void DistanceTextBoxPastingValidation(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(System.String)))
            {
                string copyText = (System.String)e.DataObject.GetData(typeof(System.String));
                string proposedText = distanceTextBox.Text.Insert(distanceTextBox.CaretIndex, copyText);

                if (!IsValidDistance(proposedText))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }
    }
}
