/*
 * An empty subclass that reuses the common BoM layout unchanged under its own name.
 */
namespace SelsaRix.GarmeTia.Models.BoMStructure
{
    public class InventorBoMStructure : CommonBoMStructure
    {
    }
}
