/*
 * Provides hand-set nets, impedances, results and a line element for the view-model tests. Each
 * exposes only what those view models read. A TestNet answers impedance and delay queries for any
 * element with tuples fixed by the test, and reports its constraint and result as given. A
 * TestImpedance can serve as a constraint or as a measured value. A TestResult supplies the
 * impedance of a net's longest section. Every other member throws NotSupportedException, so any
 * unexpected read fails the test at once.
 */
using System;
using System.Collections.Generic;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;

namespace Melnotro.Tests.SIAnalyzerUIViewModels
{
    /// <summary>
    /// A net of a test: its name, impedance constraint and result, and the impedance and delay its result gives a
    /// transmission-line element; the members the view models under test do not read throw.
    /// </summary>
    internal sealed class TestNet : INetConstraintsWrapperDataModel
    {
        public TestNet(string name) => Name = name;

        public string Name { get; }
        /// <summary>
        /// The id is the name itself, so two nets with the same name share an id.
        /// </summary>
        public string Id => Name;
        /// <summary>
        /// Returned by GetImpedanceForTransmissionLineElement for whatever element is passed, so
        /// every line element of the net reports the same range and violation.
        /// </summary>
        public (double Min, double Max, ImpedanceViolation? Violation) ElementImpedance { get; set; }
        /// <summary>
        /// Likewise returned by GetDelayForTransmissionLineElement for any element: zero-length
        /// delay, delay and violation flag.
        /// </summary>
        public (double ZeroLengthDelay, double Delay, bool Violation) ElementDelay { get; set; }
        /// <summary>
        /// Returned unchanged by GetActualImpedanceConstraint; the net never reports a custom
        /// constraint of its own.
        /// </summary>
        public IImpedanceSpecificationDataModel ImpedanceConstraint { get; set; }
        /// <summary>
        /// Read by the heat-map settings for the impedance of the net's longest section.
        /// </summary>
        public IProcessedResult ProcessedResult { get; set; }

        public IEnumerable<ITdrData> TdrData => throw new NotSupportedException();
        /// <summary>
        /// The net is never a differential pair and has no partner net.
        /// </summary>
        public bool IsDifferentialPair => false;
        public INetCommonDataModel DiffPairNet => null;
        public (double Min, double Max, ImpedanceViolation? Violation) GetImpedanceForTransmissionLineElement(ITransmissionLineElement lineItem) => ElementImpedance;
        public (double ZeroLengthDelay, double Delay, bool Violation) GetDelayForTransmissionLineElement(ITransmissionLineElement lineItem) => ElementDelay;

        public bool IsSelected => throw new NotSupportedException();
        public IEnumerable<IProbe> Probes => throw new NotSupportedException();
        public INetCommonDataModel WrappedObject => throw new NotSupportedException();
        public INetworkClassDataModel ParentClass => throw new NotSupportedException();
        public IReadOnlyList<ISimSpecificationDataModel> AssignedSpecifications => throw new NotSupportedException();
        public bool HasAnyViolation => throw new NotSupportedException();
        public bool HasImpedanceViolation => throw new NotSupportedException();
        public bool HasDelayViolation => throw new NotSupportedException();
        public bool HasCrosstalkViolation => throw new NotSupportedException();
        public bool HasInsertionLossesViolation => throw new NotSupportedException();
        public bool HasReturnLossesViolation => throw new NotSupportedException();
        public NetElementType ElementType => throw new NotSupportedException();
        public IEnumerable<IPcbScreenshotImage> Images => throw new NotSupportedException();
        public IReadOnlyList<INetItemDataModel> Items => throw new NotSupportedException();
        public IReadOnlyList<INetItemDataModel> ItemsTransmissionLine => throw new NotSupportedException();
        public IReadOnlyList<ITransmissionLineElement> TransmissionLine => throw new NotSupportedException();
        public bool GetHasCustomImpedanceConstraint() => throw new NotSupportedException();
        public IImpedanceSpecificationDataModel GetActualImpedanceConstraint() => ImpedanceConstraint;
        public (double Min, double Max, ImpedanceViolation? Violation) GetImpedanceForNetItem(INetItemDataModel netItem) => throw new NotSupportedException();
        public bool GetHasCustomDelayConstraint() => throw new NotSupportedException();
        public double GetActualDelayConstraint() => throw new NotSupportedException();
        public (NetItemDelayResult Delay, bool Violation) GetDelayForNetItem(INetItemDataModel netItem) => throw new NotSupportedException();
        public bool GetHasCustomCrosstalkConstraint() => throw new NotSupportedException();
        public double GetActualCrosstalkConstraint() => throw new NotSupportedException();
        public bool GetHasCustomInsertionLossesConstraint() => throw new NotSupportedException();
        public ILossesSpecificationDataModel GetActualInsertionLossesConstraint() => throw new NotSupportedException();
        public ILossesCheckedResult GetMainInsertionLossesCheckedResult() => throw new NotSupportedException();
        public ILossesCheckedResult GetInsertionLossesCheckedResultForNetItem(INetItemDataModel netItem) => throw new NotSupportedException();
        public IReadOnlyList<ILossesCheckedResult> GetAllInsertionLossesResults() => throw new NotSupportedException();
        public bool GetHasCustomReturnLossesConstraint() => throw new NotSupportedException();
        public ILossesSpecificationDataModel GetActualReturnLossesConstraint() => throw new NotSupportedException();
        public ILossesCheckedResult GetMainReturnLossesCheckedResult() => throw new NotSupportedException();
        public ILossesCheckedResult GetReturnLossesCheckedResultForNetItem(INetItemDataModel netItem) => throw new NotSupportedException();
        public IReadOnlyList<ILossesCheckedResult> GetAllReturnLossesResults() => throw new NotSupportedException();
        public bool GetIsDependentOnNetIds(HashSet<string> netIds) => throw new NotSupportedException();
    }

    /// <summary>
    /// One type serves as both constraint and result. A constraint sets LowerBoundary and
    /// UpperBoundary, a result sets Impedance, and both tolerances stay 0. Clone returns the same
    /// instance, so a clone sees later changes.
    /// </summary>
    internal sealed class TestImpedance : IImpedanceSpecificationDataModel, IImpedanceResult
    {
        public double Z0Target { get; set; }
        public double LowerTolerance => 0;
        public double UpperTolerance => 0;
        public double LowerBoundary { get; set; }
        public double UpperBoundary { get; set; }
        public double Impedance { get; set; }
        public IImpedanceSpecificationDataModel Clone() => this;
    }

    /// <summary>A net's result giving the impedance of its longest section.</summary>
    internal sealed class TestResult : IProcessedResult
    {
        /// <summary>
        /// The only settable member; IsOutdated false and MaxDelaySec 0 mark the result as current
        /// with no delay.
        /// </summary>
        public IImpedanceResult ImpedanceOfLongestSection { get; set; }
        public bool IsOutdated => false;
        public double MaxDelaySec => 0;
        public IReadOnlyList<INetItemDataModel> NetItemsTransmissionLineWithCalculatedResult => throw new NotSupportedException();
        public IReadOnlyList<ITransmissionLineElement> TransmissionLineWithCalculatedResult => throw new NotSupportedException();
        public double MaxCrosstalk => throw new NotSupportedException();
        public IEnumerable<ILossesResult> InsertionLossesResults => throw new NotSupportedException();
        public IEnumerable<ILossesResult> ReturnLossesResults => throw new NotSupportedException();
        public (double Min, double Max)? GetImpedanceForNetItem(INetItemDataModel netItem) => throw new NotSupportedException();
        public (double Min, double Max)? GetImpedanceForTransmissionLineElement(ITransmissionLineElement lineItem) => throw new NotSupportedException();
        public NetItemDelayResult? GetDelayForNetItem(INetItemDataModel netItem) => throw new NotSupportedException();
    }

    /// <summary>
    /// A fixed element named T1 on net N1, layer 1. HasResults is settable so a test can take its
    /// results away.
    /// </summary>
    internal sealed class TestElement : ITransmissionLineElement
    {
        public string NetId => "N1";
        public bool HasResults { get; set; }
        public string Name => "T1";
        public string LayerName => "Top Layer";
        public int LayerIndex => 1;
        public NetItemType ItemType => NetItemType.NetLineItem;
    }
}
