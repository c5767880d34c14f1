/*
 * Builds the WPF control for a primitive defaults options page.
 */
using System.Windows.Controls;

namespace Melnotro.OptionsPages.Service.Interfaces;

public interface IPrimitiveDefaultsOptionsPageService
{
    UserControl GetOptionsView(RT_ClientServerInterface.IOptionPageActions optionPageActions, IOptionsPageProvider provider);
}
