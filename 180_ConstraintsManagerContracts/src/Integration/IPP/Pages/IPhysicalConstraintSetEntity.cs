/*
 * Physical constraint set values as strings: width, diff pair and diff pair gap each as minimum,
 * preferred and maximum, then via style, polygon connect, same-net clearance and neck-down.
 */
namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

public interface IPhysicalConstraintSetEntity : IConstraintSetEntity
{
    string MinWidth();
    string PrefWidth();
    string MaxWidth();

    string MinDiffPair();
    string PrefDiffPair();
    string MaxDiffPair();

    string MinDiffPairGap();
    string PrefDiffPairGap();
    string MaxDiffPairGap();

    string ViaStyle();

    string PolygonConnect();
    string SameNetClearance();
    string NeckDown();
}
