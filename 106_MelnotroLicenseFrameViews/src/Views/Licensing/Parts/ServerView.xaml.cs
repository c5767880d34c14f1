using System.Windows.Controls;

namespace Melnotro.License.FrameViews.Views.Licensing.Parts
{
	/// <summary>
	/// Interaction logic for ServerView.xaml
	/// </summary>
	public partial class ServerView : UserControl
	{
		public ServerView()
		{
			InitializeComponent();
		}
	}
}
