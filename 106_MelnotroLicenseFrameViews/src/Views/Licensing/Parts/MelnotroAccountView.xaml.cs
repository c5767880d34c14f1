using System.Windows.Controls;

namespace Melnotro.License.FrameViews.Views.Licensing.Parts
{
	/// <summary>
	/// Interaction logic for MelnotroAccountView.xaml
	/// </summary>
	public partial class MelnotroAccountView : UserControl
	{
		public MelnotroAccountView()
		{
			InitializeComponent();
		}
	}
}
