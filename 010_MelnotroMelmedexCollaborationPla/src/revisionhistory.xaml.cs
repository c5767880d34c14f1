/*
 * User control for revision history whose code-behind only loads its XAML markup in the
 * constructor.
 */
using System.Windows.Controls;

namespace Melnotro.Melmedex.Collaboration.Platform.WpfViews
{
    /// <summary>
    /// Interaction logic for RevisionHistory.xaml
    /// </summary>
    public partial class RevisionHistory : UserControl
    {
        public RevisionHistory()
        {
            InitializeComponent();
        }
    }
}
