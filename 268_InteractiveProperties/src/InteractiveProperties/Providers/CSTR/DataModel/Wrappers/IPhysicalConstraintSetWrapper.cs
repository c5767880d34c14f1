/*
 * Physical constraint set view adding width, diff pair, gap, via style, polygon connect, same-net
 * clearance and neck-down values as strings.
 */
namespace InteractiveProperties.Providers.CSTR.DataModel.Wrappers
{
    /// <summary>
    /// PhysicalDataObject.ConstraintSets creates these, and its RemoveConstraintSet needs
    /// GetSourceObject to return an IPhysicalConstraintSetEntity.
    /// </summary>
    public interface IPhysicalConstraintSetWrapper : IConstraintSetWrapper
    {
        string MinWidth { get; }

        string PrefWidth { get; }

        string MaxWidth { get; }

        string MinDiffPair { get; }

        string PrefDiffPair { get; }

        string MaxDiffPair { get; }

        string MinDiffPairGap { get; }

        string PrefDiffPairGap { get; }

        string MaxDiffPairGap { get; }

        string ViaStyle { get; }

        string PolygonConnect { get; }

        string SameNetClearance { get; }

        string NeckDown { get; }
    }
}
