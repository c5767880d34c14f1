using System.Windows.Controls;

namespace PDNAnalyzer.UI.View;

/// <summary>
/// Interaction logic for CommonNetsParameters.xaml
/// </summary>
public partial class CommonNetsParameters : UserControl
{
		/// <summary>
		/// The control has no code-behind logic and relies only on its XAML content.
		/// </summary>
		public CommonNetsParameters()
		{
			InitializeComponent();
		}
}
