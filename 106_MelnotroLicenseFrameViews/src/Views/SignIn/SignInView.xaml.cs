using System.Windows.Controls;

namespace Melnotro.License.FrameViews.Views.SignIn
{
	/// <summary>
	/// Interaction logic for SignInView.xaml
	/// </summary>
	public partial class SignInView : UserControl
	{
		public SignInView()
		{
			InitializeComponent();
		}
	}
}
