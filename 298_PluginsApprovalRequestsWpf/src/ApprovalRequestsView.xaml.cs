/*
 * Code-behind for the approval requests control; its constructor only loads the XAML markup
 * through InitializeComponent.
 */
using System.CodeDom.Compiler;
using System.Windows.Controls;

namespace Plugins.ApprovalRequests.Wpf
{
    /// <summary>
    /// Interaction logic for ApprovalRequestsView.xaml
    /// </summary>
    public partial class ApprovalRequestsView : UserControl
    {
        public ApprovalRequestsView()
        {
            InitializeComponent();
        }
    }
}
