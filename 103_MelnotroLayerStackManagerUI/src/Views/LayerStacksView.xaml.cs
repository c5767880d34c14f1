using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Views;
using System.Windows;

namespace Melnotro.LayerStackManager.UI.Views
{
	/// <summary>
	/// Interaction logic for LayerStacksView.xaml
	/// </summary>
	public partial class LayerStacksView : DIView
	{
		/// <summary>
		/// The view holds only the substack combo box; its content comes from data binding.
		/// </summary>
		public LayerStacksView()
		{
			InitializeComponent();
		}
	}
}
