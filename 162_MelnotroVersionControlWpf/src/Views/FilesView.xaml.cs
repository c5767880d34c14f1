/*
 * Code-behind for the files grid that replaces the grid's own sort of the File column with an
 * alphanumeric comparison; other columns keep the default sort because the handler leaves them
 * unhandled.
 */
using System;
using System.Windows.Controls;
using Melnotro.Dxp.Classes;
using DevExpress.Xpf.Grid;

namespace Melnotro.VersionControl.Wpf.Views
{
    public partial class FilesView : StorageExplorerFrameBase
    {
        public FilesView()
        {
            InitializeComponent();
        }
        AlphaNumericComparator comparator = new AlphaNumericComparator(StringComparison.CurrentCulture, false);
        private void GridControl_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if(e.Column.FieldName == "File")
            {
                string str1 = e.Value1.ToString();
                string str2 = e.Value2.ToString();
                e.Result = comparator.Compare(str1, str2);
                // Setting Handled makes the grid use e.Result instead of its own comparison.
                e.Handled = true;
            }
        }
    }
}
