/*
 * Gives a view model a readable and writable IUiService property.
 */
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
	public interface IWithIUiService
	{
		IUiService IUiService { get; set; }
	}
}
