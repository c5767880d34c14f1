/*
 * Code-behind that loads the loading indicator's XAML.
 */
using System.Windows.Controls;

namespace CollaborativeEditing.LoadingIndicator
{
	public partial class LoadingIndicatorView : UserControl
	{
		public LoadingIndicatorView()
		{
			this.InitializeComponent();
		}
	}
}
