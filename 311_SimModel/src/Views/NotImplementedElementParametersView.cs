using System.Windows.Controls;

namespace SimModel.Views
{
    /// <summary>
    /// The panel the main view shows above the element parameters (its data context the model
    /// editor). It is in no file of the tree and nothing tells what it lists: written from its one
    /// use in MainView.xaml, it shows nothing.
    /// </summary>
    public class NotImplementedElementParametersView : UserControl
    {
    }
}
