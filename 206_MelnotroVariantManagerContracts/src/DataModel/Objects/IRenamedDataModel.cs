/*
 * Rename tracking: OriginalName keeps the earlier name, and ApplyRename acts on the rename.
 */
namespace Melnotro.VariantManager.Contracts.DataModel.Objects
{
    public interface IRenamedDataModel
    {
        string OriginalName { get; }
        
        void ApplyRename();
    }
}
