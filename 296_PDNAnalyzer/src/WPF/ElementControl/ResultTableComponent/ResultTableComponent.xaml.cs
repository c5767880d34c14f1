/*
 * Hosts a result table list and routes mouse events from its templates to the cell view models
 * bound to them. The constructor gives the control a fresh ResultTableComponentViewModel as
 * DataContext, whose Init has to be called with this control and a table before rows and columns
 * exist. Each handler reads the sender's DataContext, so it relies on the templates binding a cell
 * view model, or for rows an array of them, to the clicked element.
 */
using Melnotro.UX;
using PDNAnalyzer.WPF.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PDNAnalyzer.WPF.ElementControl.ResultTableComponent
{
    public partial class ResultTableComponent : UserControl
    {
        public ResultTableComponent()
        {
            InitializeComponent();

            DataContext = new ResultTableComponentViewModel();
        }

        private void ContentCellMouseDown(object sender, MouseButtonEventArgs e)
        {
            ((ResultTableComponentCellViewModel)((FrameworkElement)sender).DataContext).OnContentCellMouseDown();
        }

        private void CellMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A row's DataContext is its whole cell array; the first cell stands for the line,
            // which is what the table uses to find it.
            var rVM = ((ResultTableComponentCellViewModel[])((FrameworkElement)sender).DataContext)[0];
            rVM.OnLineDoubleClick();
        }

        private void HeaderCellMouseDown(object sender, MouseButtonEventArgs e)
        {
            var dataContext = ((FrameworkElement)sender).DataContext;
            // Either shift key turns the header click into incremental sorting.
            bool shiftPressed = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            ((ResultTableComponentCellViewModel)dataContext).OnHeaderCellMouseDown(shiftPressed);
        }
    }
}
