/*
 * A border block placed after the cell's content that shows a rule's sync state. Its text is the
 * state name, and its color follows the state. Each State assignment recolors the block through
 * UpdateColorState. PhysicalTextValuesCellViewModel sets the state and adds or removes the marker.
 */
using System;
using Melnotro.Controls.Wpf.Helpers;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Physical.CellsPresenters
{
    internal class UpdateMarkerViewModel : IFastGridCellBlock
    {
        private UpdateMarkerState state;
        private static readonly System.Windows.Media.Color upToDateMarkerColor =
            ResourceHelper.GetSolidBrushByKey("SuccessBrush").Color;
        private static readonly System.Windows.Media.Color outOfDateMarkerColor =
            ResourceHelper.GetSolidBrushByKey("WarningBrush").Color;
        private static readonly System.Windows.Media.Color readOnlyMarkerColor =
            ResourceHelper.GetSolidBrushByKey("LinkBrush").Color;

        public event EventHandler MouseHandled;
        /// <summary>
        /// Position is fixed at AfterObject, so the marker always sits after the cell content.
        /// </summary>
        public FastGridBlockPosition Position { get; } = FastGridBlockPosition.AfterObject;

        public FastGridBlockType BlockType => FastGridBlockType.Border;

        public System.Windows.Media.Color? FontColor { get; private set; }

        public System.Windows.Media.Color? HoverFontColor => null;

        public bool IsItalic => false;

        public bool IsBold => false;

        public bool IsHighlighted => false;

        /// <summary>
        /// The displayed text is the enum name of the current state.
        /// </summary>
        public string TextData => State.ToString();

        public string ImageSource => null;

        public int ImageWidth => 0;

        public int ImageHeight => 0;

        public int LeftMargin => 0;

        public int TopMargin => 0;

        public MouseHoverBehaviours MouseHoverBehaviour => MouseHoverBehaviours.NoHighlightIcon;
        public object CommandParameter { get; set; }

        public UpdateMarkerViewModel()
        {
            // Setting the state through the property initializes FontColor. Without it, FontColor
            // would stay null until the first State change.
            State = UpdateMarkerState.UpToDate;
        }

        public string ToolTip { get; set; }

        public void HandleMouseClick()
        {
            MouseHandled?.Invoke(this, EventArgs.Empty);
        }

        public UpdateMarkerState State
        {
            get => state;
            set
            {
                state = value;

                // The color is recomputed on every set, even when the value is unchanged.
                UpdateColorState();
            }
        }

        private void UpdateColorState()
        {
            switch (State)
            {
                case UpdateMarkerState.OutOfDate:
                    FontColor = outOfDateMarkerColor;
                    break;
                case UpdateMarkerState.UpToDate:
                    FontColor = upToDateMarkerColor;
                    break;
                case UpdateMarkerState.ReadOnly:
                    FontColor = readOnlyMarkerColor;
                    break;
                default:
                    // Only OutOfDate, UpToDate and ReadOnly have colors. Any other value throws,
                    // and because State was already stored, it keeps the new value while FontColor
                    // keeps the old one.
                    throw new ArgumentOutOfRangeException(nameof(State), State, null);
            }
        }
    }
}
