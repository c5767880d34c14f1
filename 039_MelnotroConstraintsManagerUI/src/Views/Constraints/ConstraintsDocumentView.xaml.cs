/*
 * Code-behind for the constraints grid view that turns Shift plus mouse wheel into horizontal
 * scrolling of the grid's scroll viewer.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.ConstraintsManager.UI.Views.Controls.Grids;
using DevExpress.Xpf.Grid;

namespace Melnotro.ConstraintsManager.UI.Views.Constraints
{
    /// <summary>
    /// Interaction logic for ConstraintsDocumentView.xaml
    /// </summary>
    public partial class ConstraintsDocumentView
    {
        public ConstraintsDocumentView()
        {
            InitializeComponent();
        }

        private void OnGridPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
            {
                ScrollViewer viewer = (sender as GridControlEx)?.View?.ScrollContentPresenter?.TemplatedParent as ScrollViewer;
                if (viewer != null)
                {
                    // A positive delta scrolls left and a negative one scrolls right, one step per
                    // delta unit, so a standard notch of 120 calls LineLeft or LineRight 120
                    // times.
                    var delta = e.Delta > 0 ? new Action(viewer.LineLeft) : viewer.LineRight;
                    for (int i = 0; i < Math.Abs(e.Delta); i++)
                    {
                        delta();
                    }
                }

                // The event is marked handled whenever Shift is held, even if no scroll viewer was
                // found.
                e.Handled = true;
            }
        }
    }
}
