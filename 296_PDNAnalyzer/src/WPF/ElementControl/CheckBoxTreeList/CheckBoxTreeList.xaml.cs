/*
 * Code-behind for the check box tree list view; it only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.WPF.ElementControl.CheckBoxTreeList
{
    public partial class CheckBoxTreeList : UserControl
    {
        public CheckBoxTreeList()
        {
            InitializeComponent();
        }
    }
}
