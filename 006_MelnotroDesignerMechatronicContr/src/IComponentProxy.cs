/*
 * Exposes a component's display name and one boolean about its 3D model.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public interface IComponentProxy
    {
        bool GetIsUses3dModelFromAdLibrary();
        string GetDisplayName();
    }
}
