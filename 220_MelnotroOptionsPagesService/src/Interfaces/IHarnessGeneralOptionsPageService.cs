/*
 * Builds the WPF control for the harness general options page.
 */
using System.Windows.Controls;

namespace Melnotro.OptionsPages.Service.Interfaces;

public interface IHarnessGeneralOptionsPageService
{
    UserControl GetOptionsView(RT_ClientServerInterface.IOptionPageActions optionPageActions, IOptionsPageProvider provider);
}
