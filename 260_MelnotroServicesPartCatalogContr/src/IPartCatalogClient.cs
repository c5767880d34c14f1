namespace Melnotro.Services.PartCatalog.Contracts
{
    /// <summary>
    /// The whole part catalog client: every group of calls the service offers.
    /// </summary>
    public interface IPartCatalogClient :
        IPartCatalogPartChoicesClient,
        IPartCatalogPartExtraDataClient,
        IPartCatalogCapabilitiesClient,
        IPartCatalogPermissionsClient,
        IPartCatalogManufacturerPartsClient,
        IPartCatalogPartSourcesClient,
        IPartCatalogComponentsClient,
        IPartCatalogLifecyclesClient,
        IPartCatalogAppLicensesClient,
        IPartCatalogPartHealthCheckClient,
        IPartCatalogIdMappingsClient,
        IPartCatalogCustomPartClient
    {
    }
}
