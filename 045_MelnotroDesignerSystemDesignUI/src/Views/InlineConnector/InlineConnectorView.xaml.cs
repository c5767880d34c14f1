using System.Windows.Controls;

namespace Melnotro.Designer.SystemDesign.UI.Views.InlineConnector
{
	/// <summary>
	/// Логика взаимодействия для InlineConnectorView.xaml
	/// </summary>
	public partial class InlineConnectorView : UserControl
	{
		/// <summary>
		/// The markup declares no content, so this loads an empty control.
		/// </summary>
		public InlineConnectorView()
		{
			this.InitializeComponent();
		}
	}

}
