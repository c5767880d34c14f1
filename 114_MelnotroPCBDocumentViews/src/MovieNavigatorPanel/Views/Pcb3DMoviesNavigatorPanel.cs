using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Melnotro.PCB.DocumentViews.Common;
using Melnotro.PCB.DocumentViews.ViewModels;

namespace Melnotro.PCB.DocumentViews.MovieNavigatorPanel.Views
{
    /// <summary>
    /// The 3D movies panel (code only; the first commit held no layout): the current movie's key
    /// frames, the frame selected, enabled as the host says.
    /// </summary>
    public class Pcb3DMoviesNavigatorPanel : PcbPanelBase
    {
        public Pcb3DMoviesNavigatorPanel(Pcb3DMoviesNavigatorPanelViewModel viewModel)
        {
            DataContext = viewModel;
            var frames = new ListBox();
            frames.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("CurrentMovie.Frames"));
            frames.SetBinding(Selector.SelectedItemProperty, new Binding("SelectedKeyFrame"));
            SetBinding(IsEnabledProperty, new Binding("ControlsEnabled"));
            Content = frames;
        }
    }
}
