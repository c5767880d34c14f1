/*
 * Manufacturer part with ContentVaultItemGuid, a CertifyLevel and CertifyLevelName added as extra
 * fields.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.Dto
{
    public class MelnotroManufacturerPart : ManufacturerPart
    {
        public string ContentVaultItemGuid { get; set; }

        public CertifyLevel CertifyLevel { get; set; }

        public string CertifyLevelName { get; set; }
    }
}
