namespace Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData
{
    /// <summary>
    /// A component by its item GUID, narrowed to some of its revisions when RevisionGuids is given.
    /// </summary>
    public class ComponentGetDetails
    {
        public string ComponentGuid { get; set; }

        public string[] RevisionGuids { get; set; }
    }
}
