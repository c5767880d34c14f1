/*
 * Code-behind that only loads the view's markup.
 */
using System.Windows.Controls;

namespace Melnotro.Designer.SystemDesign.UI.Views.HitTestResolver
{
	public partial class HitTestResolverView
	{
		public HitTestResolverView()
		{
			InitializeComponent();
		}
	}
}
