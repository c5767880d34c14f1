/*
 * Code-behind for the add-project dialog content, a UserControl exposed as IAddProjectToVcsView so
 * the container can supply it.
 */
using System.Windows.Controls;
using Melnotro.VersionControl.Contracts.Interfaces.Views;

namespace Melnotro.VersionControl.Wpf.Views
{
    public partial class AddProjectToVcsView : UserControl, IAddProjectToVcsView
    {
        #region  ---Constructors and desctructors---

        public AddProjectToVcsView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
