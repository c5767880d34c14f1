/*
 * Declares forward and reverse calculations on a config with electric parameters, and a support
 * check.
 */
namespace Melnotro.ImpedanceCalculator;

public interface IImpedanceCalculator
{
    void CalculateForward(TLConfig tlconfig, TLElectricParameters electricParameters);

    void CalculateReverse(TLConfig tlconfig, TLElectricParameters electricParameters);

    bool IsConfigSupported(TLConfig tlconfig);
}
