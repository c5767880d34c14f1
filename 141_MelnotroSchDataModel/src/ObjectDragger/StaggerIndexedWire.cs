
/*
 * Positional record bundling a wire, its stagger vertex indices, a hot spot array reference and a
 * T-junction flag; equality compares the members.
 */
namespace Melnotro.Sch.DataModel.ObjectDragger;

public record StaggerIndexedWire(SCHInterfaces.IWire WireToBeChanged, int VertexToBeKeptConstIndex,
    int VertexToBeChangedIndex, int VertexToBeChanged1Index, int VertexAtHotSpotIndex, SCHInterfaces.IHotSpotArray HotSpotArray,
    int HotSpotIndex, bool IsTJunction);
