/*
 * Gives one simulation result: the net name or names, its coupled, line, pin and via sections and
 * nodes, and the S-parameter result, which is the only settable member. Members ending in 2 hold
 * the second net's sections. Section details such as vertices, width, layers, validity and via
 * sub-sections are looked up by IResultSectionKey rather than by walking the lists.
 */
using System;
using System.Collections.Generic;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// The simulation engine's result for a net (or both nets of a differential pair): its sections,
/// nodes and S-parameters.
/// </summary>
public interface ISimulationResult
{
    Guid Id { get; }

    string NetName { get; }

    string NetName2 { get; }

    IReadOnlyList<ICoupledLineSection> CoupledLineSections { get; }

    IReadOnlyList<ILineSection> LineSections { get; }

    IReadOnlyList<ILineSection> LineSections2 { get; }

    IReadOnlyList<INode> Nodes { get; }

    IReadOnlyList<IPinSection> PinSections { get; }

    IReadOnlyList<IPinSection> PinSections2 { get; }

    IReadOnlyList<IViaSection> ViaSections { get; }

    IReadOnlyList<IViaSection> ViaSections2 { get; }

    ISParamResult SParamResult { get; set; }

    IPinSection GetPinSectionByKey(IResultSectionKey sectionKey);

    IViaSection GetViaSectionByKey(IResultSectionKey sectionKey);

    IReadOnlyList<IPoint> GetSectionVertices(IResultSectionKey resultSection);

    double GetSectionWidth(IResultSectionKey resultSection);

    string GetSectionLayerName(IResultSectionKey resultSection);

    string GetViaSectionBottomLayerName(IResultSectionKey resultSection);

    string GetViaSectionTopLayerName(IResultSectionKey resultSection);

    IEnumerable<IResultSectionKey> GetViaSubSectionKeys(IResultSectionKey viaSectionKey);

    bool GetIsValidSection(IResultSectionKey resultSection);

    /// <summary>
    /// Writes an S-parameter file for TDR input to the given path.
    /// </summary>
    void GenerateTdrInputSParamFile(string fileName);
}
