/*
 * Code-behind for the component folder details grid. Its only logic relabels the Comment parameter
 * row in the DisplayName column.
 */
using Melnotro.Controls.Wpf;

using DevExpress.Xpf.Grid;

using System.Windows;
using System.Windows.Controls;

namespace Plugins.FolderProperties.Wpf.Views
{
    public partial class ComponentsFolderDetailsView : UserControl
    {
        public ComponentsFolderDetailsView()
        {
            InitializeComponent();
        }

        void CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column?.FieldName == "DisplayName")
            {
                // Only the shown text changes; the bound value stays Comment, which the view model
                // matches by name.
                if (e.Value?.ToString() == "Comment")
                {
                    e.DisplayText = "Name/Comment";
                }
            }
        }
    }
}
