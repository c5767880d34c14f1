using Melnotro.Designer.MultiBoardAssembly.Contracts;
using MultiBoardAssembly.DocumentPanel.ViewModels;
using System.Windows.Controls;

namespace MultiBoardAssembly.DocumentPanel.Views
{
    public partial class MultiboardAssemblyViewConfigurationControl : UserControl, IView
    {
        /// <summary>
        /// Exposes the view through IView so its owner can release or reload it.
        /// </summary>
        public MultiboardAssemblyViewConfigurationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Release lets go of the view model; Reload reloads it while there is one.
        /// </summary>
        public void Release()
        {
            DataContext = null;
        }

        public void Reload()
        {
            (DataContext as MultiboardViewModelBase)?.Reload();
        }
    }
}
