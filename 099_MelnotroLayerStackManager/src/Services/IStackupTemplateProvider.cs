
namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// The templates a new stackup can start from.
/// </summary>
public interface IStackupTemplateProvider
{
    IEnumerable<IStackupTemplate> GetStackupTemplates();
}
