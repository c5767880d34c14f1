using Melnotro.Controls.Wpf;
using Melnotro.Vcs.Git.Contracts.Interfaces.Views;

namespace Melnotro.Vcs.Git.UI.Views
{
    /// <summary>
    /// Lists the conflicted files of a merge; the Bootstrapper registers it as IMergeView.
    /// </summary>
    public partial class MergeView : Window, IMergeView
    {
        public MergeView()
        {
            InitializeComponent();
        }
    }
}
