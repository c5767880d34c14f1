/*
 * Computes a characteristic impedance and a section length for one result section, from a single
 * line section, one line of a coupled pair, or a via sub-section, and stores both with a key
 * identifying the section. Each constructor takes its L and C values from that object's solver
 * result and builds the matching key type. The JSON constructor restores already-computed values
 * unchanged.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;
using SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;
using SIAnalyzer.Engine.Keysight.SectionKeys;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing;

/// <summary>
/// Holds the calculated impedance of a line section
/// </summary>
internal class ImpedanceResult : IImpedanceResultInternal
{
    /// <summary>
    /// Used for deserialization: the stored impedance, length and key are taken as they are, with
    /// nothing recomputed.
    /// </summary>
    [JsonConstructor]
    public ImpedanceResult(double impedance, double length, IResultSectionKey resultSectionKey)
    {
        Impedance = impedance;
        Length = length;
        ResultSectionKey = resultSectionKey;
    }

    public ImpedanceResult(ILineSection lineSection, ISimulationResult simResult)
    {
        // With C equal to zero the division is skipped and Impedance stays at its default of 0.
        // Example: L = 250e-9 and C = 100e-12 give sqrt(2500) = 50.
        if (lineSection.LineSectionResult.C != 0)
            Impedance = Math.Sqrt(lineSection.LineSectionResult.L / lineSection.LineSectionResult.C);
        Length = lineSection.LineSectionModel.Length;
        ResultSectionKey = new ResultSectionKeyBase(lineSection, simResult);
    }

    public ImpedanceResult(ICoupledLineSection coupledLineSection, bool isNegative, ISimulationResult simResult)
    {
        var rlgc = coupledLineSection.CoupledLineSectionResult.Rlgc2;
        // Odd-mode L and C are the differences of the 0 and 1 matrix terms, and doubling the
        // odd-mode impedance gives the pair's differential impedance. Example: dL = 200e-9 and dC
        // = 80e-12 give 2 * sqrt(2500) = 100.
        var dL = rlgc.L0 - rlgc.L1;
        var dC = rlgc.C0 - rlgc.C1;
        Impedance = 2 * Math.Sqrt(dL / dC);
        // The negative line of the pair takes LineLength2 and the positive line takes LineLength1.
        Length = isNegative ? coupledLineSection.CoupledLineSectionModel.LineLength2 : coupledLineSection.CoupledLineSectionModel.LineLength1;
        ResultSectionKey = new ResultSectionKeyCoupled(coupledLineSection, isNegative, simResult);
    }

    public ImpedanceResult(IViaSubSection viaSubSection, IReadOnlyList<ILayerDataModel> layersInfo, ISimulationResult simResult)
    {
        Impedance = Math.Sqrt(viaSubSection.ViaSectionResult.L / viaSubSection.ViaSectionResult.C);
        // The via length depends on the layer stack, so the layer list must describe the stack the
        // via passes through.
        Length = viaSubSection.GetLength(layersInfo);
        ResultSectionKey = new ResultSectionKeyViaSub(viaSubSection, simResult);
    }

    public double Impedance { get; }

    public double Length { get; }

    public IResultSectionKey ResultSectionKey { get; }
}
