/*
 * Plain holder that VaultStackupImporter fills to identify the revision a stackup was loaded from.
 */
namespace Melnotro.LayerStackManager.Module.VaultIntegration
{
    internal class VaultDocumentReference
    {
        public string VaultGuid { get; set; }
        public string ItemGuid { get; set; }
        public string RevisionGuid { get; set; }
        public string DisplayName { get; set; }
    }
}
