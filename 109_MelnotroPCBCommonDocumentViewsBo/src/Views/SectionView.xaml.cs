/*
 * Code-behind for a user control whose content comes from its XAML markup.
 */
using System.Windows.Controls;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views
{
    public partial class SectionView : UserControl
    {
        public SectionView()
        {
            InitializeComponent();
        }
    }
}
