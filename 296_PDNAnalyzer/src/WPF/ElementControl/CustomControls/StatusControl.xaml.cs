/*
 * Code-behind for the status control; it only loads its markup.
 */
using PDNAnalyzer.WPF.ViewModel.ResultTables;
using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.WPF.ElementControl.CustomControls
{
    public partial class StatusControl : UserControl
    {
        public StatusControl()
        {
            InitializeComponent();
        }
    }
}
