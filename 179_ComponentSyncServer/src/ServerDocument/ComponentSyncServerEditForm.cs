/*
 * Hosts the WPF MainView inside a WinForms editor form through an ElementHost that fills the form.
 * The view model lives only as the MainView's DataContext. Disposal detaches the WPF child before
 * the base form disposes its controls.
 */
using ComponentSync.Server.ViewModels;
using ComponentSync.Server.Views;
using DXP;
using System.Windows.Forms.Integration;

namespace ComponentSync.Server.ServerDocument
{
	public class ComponentSyncServerEditForm : ServerEditorForm
	{
		private readonly ElementHost wpfHost;

		public ComponentSyncServerEditForm()
		{
			wpfHost = new ElementHost
			{
				Child = new MainView(),
				Dock = System.Windows.Forms.DockStyle.Fill
			};

			Controls.Add(wpfHost);
		}

		public MainViewModel MainViewModel
		{
			get => ((MainView)wpfHost.Child).DataContext as MainViewModel;
			set => ((MainView)wpfHost.Child).DataContext = value;
		}

		protected override void Dispose(bool disposing)
		{
			wpfHost.Child = null;
			base.Dispose(disposing);
		}
	}
}
