/*
 * Lets an object hand out the BOM manager it owns.
 */
namespace Melnotro.BOM
{
    public interface IBomManagerOwner
    {
        IBomManager GetBomManager();
    }
}
