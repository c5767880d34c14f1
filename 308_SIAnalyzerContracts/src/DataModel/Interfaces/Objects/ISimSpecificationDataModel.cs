using SIAnalyzer.Contracts.DataModel.Enums;
using System;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// A simulation specification (impedance, delay and losses constraints) assigned to classes and nets.
/// </summary>
public interface ISimSpecificationDataModel
{
    string Id { get; }

    string Name { get; }

    double MaxDelaySpecification { get; }

    bool IsSyncRequired { get; set; }

    DateTime TimeStamp { get; }

    SpecType SpecificationType { get; }

    bool IsHidden { get; }

    IImpedanceSpecificationDataModel ImpedanceSpecification { get; }

    ILossesSpecificationDataModel InsertionLossesSpecification { get; }

    ILossesSpecificationDataModel ReturnLossesSpecification { get; }
}
