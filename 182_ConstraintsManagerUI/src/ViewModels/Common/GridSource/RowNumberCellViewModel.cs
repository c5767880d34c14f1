/*
 * Shows a row's number in a centred cell with a fixed background and takes no input.
 */
using System.Windows.Media;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource
{
    public class RowNumberCellViewModel : GridCellSourceViewModel
    {
        /// <summary>
        /// Read once, on first use of the type, and kept as a Color value; a later change to the
        /// brush resource does not affect it.
        /// </summary>
        private static readonly Color backgroundColor = Melnotro.Controls.Wpf.Helpers.ResourceHelper.GetSolidBrushByKey("TablePanelBackgroundBrush").Color;

        public RowNumberCellViewModel(object sourceObject) : base(sourceObject)
        {
        }

        /// <summary>
        /// Until this is called the cell shows 0.
        /// </summary>
        public void RegisterRowNumber(int number)
        {
            this.rowNumber = number;
        }

        public override string TextData => rowNumber.ToString();


        public override object GetValue() => null;
        /// <summary>
        /// Returns false so the cell does not take over mouse input.
        /// </summary>
        public override bool IsMouseCapturing => false;
        public override void SetValue(object value) { }

        public override Color? BackgroundColor => backgroundColor;

        public override FastGridBlockPosition Position => FastGridBlockPosition.Center;

        private int rowNumber;
    }
}
