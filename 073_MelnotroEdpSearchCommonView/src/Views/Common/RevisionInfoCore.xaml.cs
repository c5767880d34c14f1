/*
 * Code-behind for the revision info core user control; its constructor only loads the XAML
 * content.
 */
using System.Windows.Controls;

namespace Melnotro.Edp.Search.Common.View.Views.Common
{
    /// <summary>
    /// Interaction logic for RevisionInfoCore.xaml
    /// </summary>
    public partial class RevisionInfoCore : UserControl
    {
        public RevisionInfoCore()
        {
            InitializeComponent();
        }
    }
}
