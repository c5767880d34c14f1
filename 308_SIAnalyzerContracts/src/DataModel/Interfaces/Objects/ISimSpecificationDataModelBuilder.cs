/*
 * Collects a simulation specification's id and constraints through setter calls, then Build(name)
 * returns the specification. Impedance and both losses kinds can each be given as plain numbers or
 * as an existing specification model. Losses can also be given as a boundary table with a target
 * frequency and the allowableLossByLowerBoundary flag.
 */
namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// Builds a custom or user simulation specification.
/// </summary>
public interface ISimSpecificationDataModelBuilder
{
    void SetId(string id);

    void SetImpedanceConstraint(double impedanceZ0Target, double lowerTolerance, double upperTolerance);

    void SetImpedanceConstraint(IImpedanceSpecificationDataModel impedanceSpec);

    void SetDelayConstraint(double maxDelaySpec);

    void SetInsertionLossesSpecification(double allowableLoss, double targetFrequency);

    void SetInsertionLossesSpecification(ILossesSpecificationDataModel insertionLossesSpec);

    void SetInsertionLossesSpecification(LossesBoundary[] lossesBoundaries, double targetFrequency, bool allowableLossByLowerBoundary);

    void SetReturnLossesSpecification(double allowableLoss, double targetFrequency);

    void SetReturnLossesSpecification(ILossesSpecificationDataModel returnLossesSpec);

    void SetReturnLossesSpecification(LossesBoundary[] lossesBoundaries, double targetFrequency, bool allowableLossByLowerBoundary);

    ISimSpecificationDataModel Build(string name);
}
