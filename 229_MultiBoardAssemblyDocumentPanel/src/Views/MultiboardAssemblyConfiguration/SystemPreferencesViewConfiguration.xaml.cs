/*
 * A user control in the IView lifecycle: Release drops its data context, and Reload forwards to
 * the FormPanelViewModel expected there.
 */
using System.Windows.Controls;
using Melnotro.Designer.MultiBoardAssembly.Contracts;
using MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration;

namespace MultiBoardAssembly.DocumentPanel.Views.MultiboardAssemblyConfiguration
{
    public partial class SystemPreferencesViewConfiguration : UserControl, IView
    {
        public SystemPreferencesViewConfiguration()
        {
            InitializeComponent();
        }

        public void Release()
        {
            DataContext = null;
        }

        /// <summary>
        /// After Release the DataContext is null, so calling Reload then throws.
        /// </summary>
        public void Reload()
        {
            ((FormPanelViewModel)DataContext).Reload();
        }
    }
}
