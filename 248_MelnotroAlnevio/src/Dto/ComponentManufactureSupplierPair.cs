/*
 * Pairs one supplier component with one manufacturer component; either may be null.
 */
namespace Melnotro.Alnevio.Dto
{
    public class ComponentManufactureSupplierPair
    {
        public MelnotroSupplierComponent SupplierComponent { get; set; }
        public MelnotroManufacturerComponent ManufacturerComponent { get; set; }
    }
}
