/*
 * Code-behind for a single result table cell view; it only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.WPF.ElementControl.ResultTableComponent
{
    public partial class ResultTableComponentCell : UserControl
    {
        public ResultTableComponentCell()
        {
            InitializeComponent();
        }
    }
}
