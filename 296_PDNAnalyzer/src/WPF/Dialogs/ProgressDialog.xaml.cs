/*
 * Code-behind for a progress window; the constructor only loads the layout defined in XAML.
 */
using System.Windows;

namespace PDNAnalyzer.WPF.Dialogs
{
    /// <summary>
    /// ProgressDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ProgressDialog : Window
    {
        public ProgressDialog()
        {
            InitializeComponent();
        }
    }
}
