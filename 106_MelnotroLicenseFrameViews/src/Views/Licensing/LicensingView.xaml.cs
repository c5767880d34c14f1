using System.Windows.Controls;

namespace Melnotro.License.FrameViews.Views.Licensing
{
	/// <summary>
	/// Interaction logic for LicensingView.xaml
	/// </summary>
	public partial class LicensingView : UserControl
	{
		public LicensingView()
		{
			InitializeComponent();
		}
	}
}
