
namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// Brings a loaded stackup into the form its stackup technology expects.
/// </summary>
public interface IStackupImporter
{
    void ImportStackup(IStackupDataTransactionContext stackupDataTransactionContext);
}
