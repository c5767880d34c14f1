/*
 * Differential pair electrical set values, each returned as a string: impedance bounds, diff pair
 * and diff pair gap each as minimum, preferred and maximum, maximum uncoupled length and
 * tolerance.
 */
namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

public interface IElectricalDiffPairsConstraintSetEntity : IConstraintSetEntity
{
    string MinImpedance();
    string MaxImpedance();

    string MinDiffPair();
    string PrefDiffPair();
    string MaxDiffPair();

    string MinDiffPairGap();
    string PrefDiffPairGap();
    string MaxDiffPairGap();

    string MaxUncoupledLength();
    string Tolerance();
}
