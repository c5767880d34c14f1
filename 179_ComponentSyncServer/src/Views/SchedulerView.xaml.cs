using System.Windows.Controls;

namespace ComponentSync.Server.Views;

/// <summary>
/// View for the scheduler dialog: the schedule's trigger, first run, interval, days and how it runs.
/// </summary>
public partial class SchedulerView : UserControl
{
	/// <inheritdoc cref="SchedulerView"/>
	public SchedulerView()
	{
		this.InitializeComponent();
	}
}
