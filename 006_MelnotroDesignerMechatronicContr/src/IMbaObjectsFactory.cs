/*
 * Creates an empty Mba design and the two part kinds it holds.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public interface IMbaObjectsFactory
    {
        IMbaDesignData CreateEmptyDesign();
        IMbaPartBody CreateBodyPart();
        IMbaPartPcb CreatePcbPart();
    }
}
