/*
 * Code-behind for a user control whose list sends its mouse-wheel events to
 * ViewHelper.ScrollListViewHost. The helper receives the sender and event arguments unchanged, so
 * any scrolling behavior comes from it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views
{
    public partial class ObjectVisibilityView : UserControl
    {
        public ObjectVisibilityView()
        {
            InitializeComponent();
        }

        private void OnLayersPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ViewHelper.ScrollListViewHost(sender, e);
        }
    }
}
