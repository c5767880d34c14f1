/*
 * Extends the calculator with adding configs, saving a solution and cleanup.
 */
namespace Melnotro.ImpedanceCalculator;

public interface IAdvancedImpedanceCalculator : IImpedanceCalculator
{
    void AddConfig(string projectPrefix, TLConfig tlconfig);

    void SaveSolution(string solutionFullPathName);

    void Cleanup();
}
