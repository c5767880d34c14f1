/*
 * Contract to open the settings UI and return a bool result.
 */
namespace Melnotro.Designer.Mechatronic.Contracts;

public interface ISettingsUiService : IApplicationSpecific
{
    bool ShowSettingsUi();
}
