/*
 * An Mba child carrying a title and 3D body model data.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public interface IMbaPartBody : IMbaObject
    {
        string Title { get; set; }
        Board3dBodyModelData ModelData { get; set; }
    }
}
