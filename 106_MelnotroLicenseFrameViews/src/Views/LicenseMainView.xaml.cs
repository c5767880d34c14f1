/*
 * The given view model becomes the DataContext and, when not null, its LoadData runs immediately,
 * so loading starts at construction.
 */
using System.Windows.Controls;
using Melnotro.License.FrameViews.Infrastructure.ViewModels;

namespace Melnotro.License.FrameViews.Views
{
	/// <summary>
	/// Interaction logic for LicenseMainView.xaml
	/// </summary>
	public partial class LicenseMainView : UserControl
	{
		public IMainViewModel ViewModel => (IMainViewModel)this.DataContext;

		public LicenseMainView(IMainViewModel viewModel)
		{
			InitializeComponent();

			this.DataContext = viewModel;

			if (viewModel != null)
			{
				viewModel.LoadData();
			}
		}
	}
}
