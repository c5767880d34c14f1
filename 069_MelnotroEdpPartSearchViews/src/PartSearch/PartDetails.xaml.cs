using System.Windows.Controls;

namespace Melnotro.Edp.PartSearch.Views.PartSearch
{
	/// <summary>
	/// Interaction logic for PartDetails.xaml
	/// </summary>
	public partial class PartDetails : UserControl
	{
		/// <summary>
		/// Layout is in XAML only.
		/// </summary>
		public PartDetails()
		{
			InitializeComponent();
		}
	}
}
