using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM.PartExtraData;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation;

/// <summary>
/// The checks of a catalog: the ActiveBOM's own and the health checks its part extra data
/// provider knows.
/// </summary>
internal sealed class BomChecksProvider : IBomChecksProvider
{
    private readonly IActiveBomCatalog catalog;

    public BomChecksProvider(IActiveBomCatalog catalog)
    {
        this.catalog = catalog;
    }

    public IEnumerable<IBomCheck> GetAllChecks() =>
        BomChecks.All.Concat(catalog.PartExtraDataProvider.GetExtraChecks().OfType<IBomCheck>()).ToList();

    public IBomCheck GetCheck(string checkId) =>
        GetAllChecks().FirstOrDefault(check => string.Equals(check.Id, checkId, StringComparison.OrdinalIgnoreCase));

    public IPartExtraDataProvider GetHealthCheckProvider(string providerId) =>
        catalog.PartExtraDataProvider.GetHealthCheckProvider(providerId);
}
