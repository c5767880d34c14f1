/*
 * Code-behind for the multiboard assembly tree user control; the constructor only loads its
 * markup, and there is no other logic.
 */
using System.Windows.Controls;
using Melnotro.OptionsPages.Service.Interfaces;

namespace Melnotro.OptionsPages.Service.Views.MultiboardAssembly
{
    /// <summary>
    ///     Interaction logic for MultiboardAssemblyTreeControl.xaml
    /// </summary>
    public partial class MultiboardAssemblyTreeControl : UserControl
    {
        public MultiboardAssemblyTreeControl()
        {
            InitializeComponent();
        }
    }
}
