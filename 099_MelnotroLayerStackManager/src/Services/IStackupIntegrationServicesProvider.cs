
namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// What the program that opens a stackup document hands in: where the document data comes from,
/// and the editor that keeps the program's own objects in step with the stackup.
/// </summary>
public interface IStackupIntegrationServicesProvider
{
    IStackupDocumentDataProvider DataProvider { get; }

    IStackupIntegrationEditor IntegrationEditor { get; }
}
