using System.Windows.Controls;

namespace Melnotro.License.FrameViews.Views.Licensing.Parts
{
	/// <summary>
	/// Interaction logic for LicensesListView.xaml
	/// </summary>
	public partial class LicensesListView : UserControl
	{
		public LicensesListView()
		{
			InitializeComponent();
		}
	}
}
