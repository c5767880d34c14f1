using System.Windows.Controls;

namespace Melnotro.Designer.SystemDesign.UI.Views.SplitEntries
{
	/// <summary>
	/// Логика взаимодействия для SplitEntriesView.xaml
	/// </summary>
	public partial class SplitEntriesView : UserControl
	{
		/// <summary>
		/// The grid and its table view are declared in the markup.
		/// </summary>
		public SplitEntriesView()
		{
			InitializeComponent();
		}
	}
}
