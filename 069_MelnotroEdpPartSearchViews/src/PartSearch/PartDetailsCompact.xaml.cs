using System.Windows.Controls;

namespace Melnotro.Edp.PartSearch.Views.PartSearch
{
	/// <summary>
	/// Interaction logic for PartDetailsCompact.xaml
	/// </summary>
	public partial class PartDetailsCompact : UserControl
	{
		/// <summary>
		/// Layout is in XAML only.
		/// </summary>
		public PartDetailsCompact()
		{
			InitializeComponent();
		}
	}
}
