/*
 * Describes a net or xSignal as its class's constraints see it: selection, probes and TDR data,
 * and a violation flag per kind. For each kind (impedance, delay, crosstalk, insertion and return
 * losses) it tells whether the net has a custom constraint and which constraint is in force.
 * Results can be read for the whole net, per net item, or per transmission line element.
 */
using SIAnalyzer.Contracts.DataModel.Enums;
using System.Collections.Generic;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// A net (or xSignal) of a class with the constraints it is checked against: the class's assigned
/// specifications or its own custom constraints, the violations of its result, probes and TDR curves.
/// </summary>
public interface INetConstraintsWrapperDataModel : ITreeElement, INetCommonDataModel
{
    bool IsSelected { get; }

    /// <summary>The wrapped net's kind (a net or an xSignal).</summary>
    new NetElementType ElementType { get; }

    IEnumerable<IProbe> Probes { get; }

    /// <summary>
    /// The underlying net data; ReportViewModel keys its losses charts by it and feeds them
    /// GetAllInsertionLossesResults and GetAllReturnLossesResults.
    /// </summary>
    INetCommonDataModel WrappedObject { get; }

    INetworkClassDataModel ParentClass { get; }

    IReadOnlyList<ISimSpecificationDataModel> AssignedSpecifications { get; }

    IEnumerable<ITdrData> TdrData { get; }

    bool HasAnyViolation { get; }

    bool HasImpedanceViolation { get; }

    bool HasDelayViolation { get; }

    bool HasCrosstalkViolation { get; }

    bool HasInsertionLossesViolation { get; }

    bool HasReturnLossesViolation { get; }

    bool GetHasCustomImpedanceConstraint();

    IImpedanceSpecificationDataModel GetActualImpedanceConstraint();

    (double Min, double Max, ImpedanceViolation? Violation) GetImpedanceForNetItem(INetItemDataModel netItem);

    (double Min, double Max, ImpedanceViolation? Violation) GetImpedanceForTransmissionLineElement(ITransmissionLineElement lineItem);

    bool GetHasCustomDelayConstraint();

    /// <summary>
    /// Unlike impedance and losses, the delay constraint comes back as a plain number rather than a
    /// specification object.
    /// </summary>
    double GetActualDelayConstraint();

    (NetItemDelayResult Delay, bool Violation) GetDelayForNetItem(INetItemDataModel netItem);

    (double ZeroLengthDelay, double Delay, bool Violation) GetDelayForTransmissionLineElement(ITransmissionLineElement lineItem);

    bool GetHasCustomCrosstalkConstraint();

    double GetActualCrosstalkConstraint();

    bool GetHasCustomInsertionLossesConstraint();

    ILossesSpecificationDataModel GetActualInsertionLossesConstraint();

    /// <summary>
    /// Losses are offered three ways: the main checked result, one per net item, or the full list.
    /// </summary>
    ILossesCheckedResult GetMainInsertionLossesCheckedResult();

    ILossesCheckedResult GetInsertionLossesCheckedResultForNetItem(INetItemDataModel netItem);

    IReadOnlyList<ILossesCheckedResult> GetAllInsertionLossesResults();

    bool GetHasCustomReturnLossesConstraint();

    ILossesSpecificationDataModel GetActualReturnLossesConstraint();

    ILossesCheckedResult GetMainReturnLossesCheckedResult();

    ILossesCheckedResult GetReturnLossesCheckedResultForNetItem(INetItemDataModel netItem);

    IReadOnlyList<ILossesCheckedResult> GetAllReturnLossesResults();

    bool GetIsDependentOnNetIds(HashSet<string> netIds);
}
