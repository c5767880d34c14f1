namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// Builds a custom or user simulation specification.
/// </summary>
public interface ISimSpecificationDataModelBuilder
{
    void SetId(string id);

    void SetImpedanceConstraint(double impedanceZ0Target, double lowerTolerance, double upperTolerance);

    void SetDelayConstraint(double maxDelaySpec);

    void SetInsertionLossesSpecification(double allowableLoss, double targetFrequency);

    void SetReturnLossesSpecification(double allowableLoss, double targetFrequency);

    ISimSpecificationDataModel Build(string name);
}
