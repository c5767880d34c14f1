/*
 * Code-behind for the import dialog content, a UserControl exposed as IImportToVcsView for the
 * container.
 */
using System.Windows.Controls;
using Melnotro.VersionControl.Contracts.Interfaces.Views;

namespace Melnotro.VersionControl.Wpf.Views
{
    public partial class ImportToVcsView : UserControl, IImportToVcsView
    {
        #region  ---Constructors and desctructors---

        public ImportToVcsView()
        {
            InitializeComponent();
        }

        #endregion
    }


}
