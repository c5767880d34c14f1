using Melnotro.Designer.MultiBoardAssembly.Contracts;
using System.Windows.Controls;

namespace MultiBoardAssembly.DocumentPanel.Views
{
    public partial class MultiboardAssemblyGeneralConfigurationControl : UserControl, IView
    {
        /// <summary>
        /// Exposes the view through IView so its owner can release or reload it.
        /// </summary>
        public MultiboardAssemblyGeneralConfigurationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forwards only when DataContext is of the cast type; otherwise nothing happens.
        /// </summary>
        public void Release()
        {
            (DataContext as MultiboardAssemblyGeneralConfigurationControl)?.Release();
        }

        public void Reload()
        {
            (DataContext as MultiboardAssemblyGeneralConfigurationControl)?.Reload();
        }
    }
}
