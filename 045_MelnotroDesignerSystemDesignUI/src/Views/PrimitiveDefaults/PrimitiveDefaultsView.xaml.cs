/*
 * View code-behind that loads its markup and exposes its DataContext as the defaults view model.
 */
using Melnotro.Designer.SystemDesign.UI;
using Melnotro.Designer.SystemDesign.UI.ViewModels.PrimitiveDefaults;
using System.Windows.Controls;

namespace Melnotro.Designer.SystemDesign.UI.Views.PrimitiveDefaults
{
	/// <summary>
	/// Логика взаимодействия для PrimitiveDefaultsView.xaml
	/// </summary>
	public partial class PrimitiveDefaultsView : UserControl
	{
		public PrimitiveDefaultsView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Cast on each access; throws InvalidCastException if the DataContext is of another type
		/// and gives null if it is unset.
		/// </summary>
		public PrimitivesDefaultsViewModel ViewModel => (PrimitivesDefaultsViewModel)this.DataContext;
	}
}
