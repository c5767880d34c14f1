using System.Windows.Controls;

namespace Melnotro.Edp.Search.Common.View.Views.Common
{
    /// <summary>
    /// Interaction logic for RevisionInfo.xaml
    /// </summary>
    public partial class RevisionInfo : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; revision display is defined there.
        /// </summary>
        public RevisionInfo()
        {
            InitializeComponent();
        }
    }
}
