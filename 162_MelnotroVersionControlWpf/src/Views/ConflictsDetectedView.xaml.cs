/*
 * Code-behind for the conflicts dialog content, a UserControl exposed as IConflictsDetectedView so
 * the container can hand it out.
 */
using System.Windows.Controls;
using Melnotro.VersionControl.Contracts.Interfaces.Views;

namespace Melnotro.VersionControl.Wpf.Views
{
    public partial class ConflictsDetectedView : UserControl, IConflictsDetectedView
    {
        #region  ---Constructors and desctructors---

        public ConflictsDetectedView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
