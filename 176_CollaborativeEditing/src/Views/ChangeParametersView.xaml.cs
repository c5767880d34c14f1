/*
 * Code-behind that only loads the view's markup in the constructor.
 */
using System.Windows.Controls;

namespace CollaborativeEditing.Views
{
    public partial class ChangeParametersView : UserControl
    {
        public ChangeParametersView()
        {
            InitializeComponent();
        }
    }
}
