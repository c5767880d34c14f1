/*
 * Carries one result table cell to the view: its formatted text, a sort prefix for headers, and a
 * font weight and background chosen from the cell's color tags. Init has to run before use. It
 * binds the cell and the three callbacks supplied by the owning table view model, and the mouse
 * methods only forward the cell to them. Until Init runs, the callbacks do nothing.
 */
using PDNAnalyzer.WPF.ViewModel;
using PDNAnalyzer.WPF.ViewModel.ResultTables;
using System;
using System.Windows;
using System.Windows.Media;

namespace PDNAnalyzer.WPF.ElementControl.ResultTableComponent
{
    public class ResultTableComponentCellViewModel : ViewModelBase
    {
        // data

        private string text = "";
        public string Text
        {
            get => text;
            set => SetProperty(ref text, value);
        }

        private string prefix;
        public string Prefix
        {
            get => prefix;
            set => SetProperty(ref prefix, value);
        }

        private FontWeight fontWeight;
        /// <summary>
        /// FontWeight and BackgroundBrush change only in Init and raise no notification, so the
        /// view keeps whatever it read first.
        /// </summary>
        public FontWeight FontWeight => fontWeight;

        private Brush backgroundBrush;
        public Brush BackgroundBrush => backgroundBrush;

        public ResultTable.Cell Cell { get; private set; }

        // slots

        private Action<ResultTable.Cell> onClickAction = (cell) =>
        {
            return;
        };

        private Action<ResultTable.Cell, bool> onHeaderClickAction = (cell, shiftPressed) =>
        {
            return;
        };

        private Action<ResultTable.Cell> onDoubleClickAction = (cell) =>
        {
            return;
        };

        private ResultTableComponentViewModel parentDataContext;

        public ResultTableComponentCellViewModel()
        {

        }

        public void Init(ResultTableComponentViewModel parentDataContext, ResultTable.Cell cell, Action<ResultTable.Cell> onClickAction, Action<ResultTable.Cell, bool> onHeaderClickAction, Action<ResultTable.Cell> onDoubleClickAction)
        {
            this.parentDataContext = parentDataContext;
            Cell = cell;
            // Text is taken in the WPF formatting context of the cell.
            Text = cell.GetValue(ResultTable.FormatingContext.WPF);

            var colors =ResultTable.ColorTag.ExtractColors(cell.GetTags<ResultTable.ColorTag>());
            // Only the first extracted color counts. If it is Red, the cell is bold on an opaque
            // fill; otherwise it has normal weight on a fully transparent brush (alpha 0), so a
            // cell whose first color is of another type looks plain.
            if (0 == colors.Count || colors[0] != ViewModel.ResultTables.ResultTable.ColorTag.ColorType.Red)
            {
                this.fontWeight = FontWeights.Normal;
                this.backgroundBrush = new SolidColorBrush(Color.FromArgb(0x00, 0xff, 0xff, 0xff));
            } else
            {
                this.fontWeight = FontWeights.Bold;
                this.backgroundBrush = new SolidColorBrush(Color.FromArgb(0xff, 0xc8, 0x00, 0x00));
            }


            // Header sort arrows are added later by the table view model's UpdateHeader; every
            // cell starts without one.
            Prefix = "";
            this.onClickAction = onClickAction;
            this.onHeaderClickAction = onHeaderClickAction;
            this.onDoubleClickAction = onDoubleClickAction;
            OnPropertyChanged(nameof(Text));
        }

        public void OnContentCellMouseDown()
        {
            onClickAction(Cell);
        }

        public void OnHeaderCellMouseDown(bool shiftPressed)
        {
            onHeaderClickAction(Cell, shiftPressed);
        }

        public void OnLineDoubleClick()
        {
            onDoubleClickAction(Cell);
        }
    }


}
