/*
 * Creates the task list view model, binds it as DataContext and hands it the embedded browser
 * control's view model.
 */
using System.Windows.Controls;
using Workflow.ViewModels;

namespace Workflow.Views
{
    public partial class TasklistControl : UserControl
    {
        public TasklistControl()
        {
            ViewModel = new TasklistViewModel();

            InitializeComponent();            

            DataContext = ViewModel;
            // BrowserControl is only available after InitializeComponent has loaded the XAML.
            ViewModel.BrowserViewModel = BrowserControl.ViewModel;
        }

        public TasklistViewModel ViewModel { get; }
    }
}
