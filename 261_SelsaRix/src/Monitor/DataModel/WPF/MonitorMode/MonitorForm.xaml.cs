/*
 * Code-behind for the monitor window that builds a MonitorFormModel around itself, makes it the
 * DataContext, and forwards tab and balloon-tip requests to it.
 */
using System.Windows;
using System.Windows.Forms;

namespace SelsaRix.Monitor.DataModel.WPF.MonitorMode
{
    public partial class MonitorForm : Window
    {
        private readonly MonitorFormModel monitorModel;

        public Window WpfForm => this;

        public MonitorForm()
        {
            InitializeComponent();

            monitorModel = new MonitorFormModel(this);

            this.DataContext = monitorModel;
        }

        public void SetTabIndex(int newIndex)
        {
            monitorModel.SetTabIndex(newIndex);
        }

        public void ShowBalloonTip(string tipText, string url)
        {
            monitorModel.ShowBalloonTip(tipText, url, "[SelsaRix]", ToolTipIcon.Info);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Setting Topmost on and then off raises the window above others on load without
            // pinning it there.
            this.Topmost = true;
            this.Topmost = false;
            this.Activate();
        }
    }
}
