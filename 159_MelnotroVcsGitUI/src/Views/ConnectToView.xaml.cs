using Melnotro.Controls.Wpf;
using Melnotro.Vcs.Git.Contracts.Interfaces.Views;

namespace Melnotro.Vcs.Git.UI.Views
{
	/// <summary>
	/// Interaction logic for ConnectToView.xaml
	/// </summary>
	public partial class ConnectToView : Window, IConnectToView
    {
		/// <summary>
		/// This only loads the XAML. The Bootstrapper registers it as the transient IConnectToView.
		/// </summary>
		public ConnectToView()
		{
			this.InitializeComponent();
		}
	}
}
