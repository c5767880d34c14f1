/*
 * Code-behind that only loads this control's XAML-defined content through InitializeComponent and
 * adds no event handlers, state or properties of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using DevExpress.Xpf.Grid;

namespace Melnotro.Edp.ComponentSearch.View.Views
{
    /// <summary>
    /// Interaction logic for ComponentSearchControl.xaml
    /// </summary>
    public partial class ComponentSearchControl : UserControl
    {
        public ComponentSearchControl()
        {
            InitializeComponent();
        }
    }
}
