/*
 * Gathers the result of a simulation for one net or a net pair: line, coupled-line, pin and via
 * sections, nodes and an S-parameter result. The constructor numbers every section list from 0 and
 * flags entries of the second lists as negative. The lookup methods dispatch a result section key
 * on ElementType to the matching list at ElementIndex. Coupled lines choose side 1 or 2 by
 * IsNegativeDiffLine. Via lookups read one sub-section when the key is a ResultSectionKeyViaSub,
 * and otherwise the whole via. GenerateTdrInputSParamFile writes the single-ended or differential
 * (0,0) response as comma-separated text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;
using SIAnalyzer.Engine.Keysight.SectionKeys;

namespace SIAnalyzer.Engine.Keysight.DataModel;

public class SimulationResult : ISimulationResult
{
    /// <summary>
    /// A sub-section key reads its own sub-section. For a whole via the bottom layer comes from the
    /// first sub-section and the top layer from the last, so the via spans from first bottom to
    /// last top.
    /// </summary>
    private static string GetViaBottomLayerByKey(IViaSection via, IResultSectionKey resultSection)
        => resultSection is ResultSectionKeyViaSub vsKey
            ? via.ViaSubSections[vsKey.ViaSubSectionNumber].ViaSubSectionModel.SubSectionBottomLayer
            : via.ViaSubSections[0].ViaSubSectionModel.SubSectionBottomLayer;

    private static string GetViaTopLayerByKey(IViaSection via, IResultSectionKey resultSection)
        => resultSection is ResultSectionKeyViaSub vsKey
            ? via.ViaSubSections[vsKey.ViaSubSectionNumber].ViaSubSectionModel.SubSectionTopLayer
            : via.ViaSubSections.Last().ViaSubSectionModel.SubSectionTopLayer;

    /// <summary>
    /// For a whole via, radius and point are taken from the first sub-section; an empty sub-section
    /// list makes index 0 throw.
    /// </summary>
    private static double GetViaRadiusByKey(IViaSection via, IResultSectionKey resultSection)
        => resultSection is ResultSectionKeyViaSub vsKey
            ? via.ViaSubSections[vsKey.ViaSubSectionNumber].ViaSubSectionModel.Radius
            : via.ViaSubSections[0].ViaSubSectionModel.Radius;

    private static IPoint GetViaPointByKey(IViaSection via, IResultSectionKey resultSection)
        => resultSection is ResultSectionKeyViaSub vsKey
            ? via.ViaSubSections[vsKey.ViaSubSectionNumber].ViaSubSectionModel.Point
            : via.ViaSubSections[0].ViaSubSectionModel.Point;

    /// <summary>
    /// Each list is numbered independently from 0, so a section's index equals its list position,
    /// which is what ElementIndex lookups rely on. A null id gets a fresh Guid.
    /// </summary>
    [JsonConstructor]
    public SimulationResult(List<CoupledLineSection> coupledLineSections, List<LineSection> lineSections, List<LineSection> lineSections2, List<Node> nodes, List<PinSection> pinSections, List<PinSection> pinSections2, List<ViaSection> viaSections, List<ViaSection> viaSections2, string netName, string netName2, SParamResult sParamResult, Guid? id)
    {
        for (var i = 0; i < coupledLineSections.Count; i++)
        {
            coupledLineSections[i].SetIndex(i);
        }
        CoupledLineSections = coupledLineSections;
        for (var i = 0; i < lineSections.Count; i++)
        {
            lineSections[i].SetIndex(i);
        }
        LineSections = lineSections;
        for (var i = 0; i < lineSections2.Count; i++)
        {
            lineSections2[i].SetIndex(i);
            // Entries of the second line list are flagged as negative so that they report the
            // second element type.
            lineSections2[i].SetIsNegativeLine(true);
        }
        LineSections2 = lineSections2;
        Nodes = nodes;

        for (var i = 0; i < pinSections.Count; i++)
        {
            pinSections[i].SetIndex(i);
        }
        PinSections = pinSections;

        for (var i = 0; i < pinSections2.Count; i++)
        {
            pinSections2[i].SetIndex(i);
            pinSections2[i].SetIsNegativeLine(true);
        }
        PinSections2 = pinSections2;

        for (var i = 0; i < viaSections.Count; i++)
        {
            viaSections[i].SetIndex(i);
        }
        ViaSections = viaSections;

        for (var i = 0; i < viaSections2.Count; i++)
        {
            viaSections2[i].SetIndex(i);
            viaSections2[i].SetIsNegativeLine(true);
        }
        ViaSections2 = viaSections2;

        NetName = netName;
        NetName2 = netName2;
        SParamResult = sParamResult;
        Id = id ?? Guid.NewGuid();
    }

    public IReadOnlyList<ICoupledLineSection> CoupledLineSections { get; }
    public IReadOnlyList<ILineSection> LineSections { get; }
    public IReadOnlyList<ILineSection> LineSections2 { get; }
    public IReadOnlyList<INode> Nodes { get; }
    public IReadOnlyList<IPinSection> PinSections { get; }
    public IReadOnlyList<IPinSection> PinSections2 { get; }
    public IReadOnlyList<IViaSection> ViaSections { get; }
    public IReadOnlyList<IViaSection> ViaSections2 { get; }
    public string NetName { get; }
    public string NetName2 { get; }
    /// <summary>
    /// Settable, unlike the other properties, so the S-parameter result can be replaced after
    /// construction.
    /// </summary>
    public ISParamResult SParamResult { get; set; }
    public Guid Id { get; }

    /// <summary>
    /// Only the two pin element types are accepted; any other type throws ArgumentException.
    /// </summary>
    public IPinSection GetPinSectionByKey(IResultSectionKey sectionKey)
        => sectionKey.ElementType switch
           {
               ElementType.PinSection => PinSections[sectionKey.ElementIndex],
               ElementType.PinSection2 => PinSections2[sectionKey.ElementIndex],
               _ => throw new ArgumentException()
           };

    public IViaSection GetViaSectionByKey(IResultSectionKey sectionKey)
        => sectionKey.ElementType switch
           {
               ElementType.ViaSection => ViaSections[sectionKey.ElementIndex],
               ElementType.ViaSection2 => ViaSections2[sectionKey.ElementIndex],
               _ => throw new ArgumentException()
           };

    /// <summary>
    /// Lines and coupled lines return their polylines, while pins and vias return a single point. A
    /// coupled-line key must be a ResultSectionKeyCoupled or the cast throws. Node and other
    /// element types give null.
    /// </summary>
    public IReadOnlyList<IPoint> GetSectionVertices(IResultSectionKey resultSection)
    {
        var sectionType = resultSection.ElementType;
        switch (sectionType)
        {
            case ElementType.LineSection:
                return LineSections[resultSection.ElementIndex].LineSectionModel.Vertices;
            case ElementType.LineSection2:
                return LineSections2[resultSection.ElementIndex].LineSectionModel.Vertices;
            case ElementType.CoupledLineSection:
            {
                var rsType = (ResultSectionKeyCoupled)resultSection;
                var section = CoupledLineSections[rsType.ElementIndex];
                return rsType.IsNegativeDiffLine ? section.CoupledLineSectionModel.Vertices2 : section.CoupledLineSectionModel.Vertices1;
            }
            case ElementType.PinSection:
                return new List<IPoint> { PinSections[resultSection.ElementIndex].Point };
            case ElementType.PinSection2:
                return new List<IPoint> { PinSections2[resultSection.ElementIndex].Point };
            case ElementType.ViaSection:
            {
                var viaSection = ViaSections[resultSection.ElementIndex];
                return new List<IPoint> { GetViaPointByKey(viaSection, resultSection) };
            }
            case ElementType.ViaSection2:
            {
                var viaSection = ViaSections2[resultSection.ElementIndex];
                return new List<IPoint> { GetViaPointByKey(viaSection, resultSection) };
            }
            default:
                return null;
        }
    }

    /// <summary>
    /// A via's width is its diameter, e.g. radius 0.1 gives 0.2. Pins and other element types give
    /// 0.0.
    /// </summary>
    public double GetSectionWidth(IResultSectionKey resultSection)
    {
        var sectionType = resultSection.ElementType;
        switch (sectionType)
        {
            case ElementType.LineSection:
                return LineSections[resultSection.ElementIndex].LineSectionModel.Width;
            case ElementType.LineSection2:
                return LineSections2[resultSection.ElementIndex].LineSectionModel.Width;
            case ElementType.CoupledLineSection:
            {
                var rsType = (ResultSectionKeyCoupled)resultSection;
                var section = CoupledLineSections[rsType.ElementIndex];
                return rsType.IsNegativeDiffLine ? section.CoupledLineSectionModel.Width2 : section.CoupledLineSectionModel.Width1;
            }
            case ElementType.ViaSection:
                return GetViaRadiusByKey(ViaSections[resultSection.ElementIndex], resultSection) * 2.0;
            case ElementType.ViaSection2:
                return GetViaRadiusByKey(ViaSections2[resultSection.ElementIndex], resultSection) * 2.0;
            default:
                return 0.0;
        }
    }

    /// <summary>
    /// For vias this reports the bottom layer, which GetViaSectionBottomLayerName relies on.
    /// </summary>
    public string GetSectionLayerName(IResultSectionKey resultSection)
    {
        var sectionType = resultSection.ElementType;
        switch (sectionType)
        {
            case ElementType.LineSection:
                return LineSections[resultSection.ElementIndex].LineSectionModel.LayerName;
            case ElementType.LineSection2:
                return LineSections2[resultSection.ElementIndex].LineSectionModel.LayerName;
            case ElementType.CoupledLineSection:
            {
                var rsType = (ResultSectionKeyCoupled)resultSection;
                var section = CoupledLineSections[rsType.ElementIndex];
                return rsType.IsNegativeDiffLine ? section.CoupledLineSectionModel.LayerName2 : section.CoupledLineSectionModel.LayerName1;
            }
            case ElementType.PinSection:
                return PinSections[resultSection.ElementIndex].LayerName;
            case ElementType.PinSection2:
                return PinSections2[resultSection.ElementIndex].LayerName;
            case ElementType.ViaSection:
                return GetViaBottomLayerByKey(ViaSections[resultSection.ElementIndex], resultSection);
            case ElementType.ViaSection2:
                return GetViaBottomLayerByKey(ViaSections2[resultSection.ElementIndex], resultSection);
            default:
                return null;
        }
    }

    /// <summary>
    /// For non-via keys this returns the section's ordinary layer name rather than null.
    /// </summary>
    public string GetViaSectionBottomLayerName(IResultSectionKey resultSection)
    {
        return GetSectionLayerName(resultSection);
    }

    /// <summary>
    /// Only via keys have a top layer; every other element type gives null.
    /// </summary>
    public string GetViaSectionTopLayerName(IResultSectionKey resultSection)
    {
        var sectionType = resultSection.ElementType;
        switch (sectionType)
        {
            case ElementType.ViaSection:
                return GetViaTopLayerByKey(ViaSections[resultSection.ElementIndex], resultSection);
            case ElementType.ViaSection2:
                return GetViaTopLayerByKey(ViaSections2[resultSection.ElementIndex], resultSection);
            default:
                return null;
        }
    }

    /// <summary>
    /// Any element type other than ViaSection falls to ViaSections2. The keys are created lazily as
    /// the sequence is enumerated.
    /// </summary>
    public IEnumerable<IResultSectionKey> GetViaSubSectionKeys(IResultSectionKey viaSectionKey)
        => (viaSectionKey.ElementType == ElementType.ViaSection
           ? ViaSections[viaSectionKey.ElementIndex]
           : ViaSections2[viaSectionKey.ElementIndex]).ViaSubSections.Select(vs =>
        {
            return new ResultSectionKeyViaSub(vs, this);
        });

    /// <summary>
    /// Lines and coupled-line sides count as valid only with a positive length, so zero-length
    /// sections are excluded.
    /// </summary>
    public bool GetIsValidSection(IResultSectionKey resultSection)
    {
        switch (resultSection.ElementType)
        {
            case ElementType.LineSection:
                return LineSections[resultSection.ElementIndex].LineSectionModel.Length > 0.0;
            case ElementType.LineSection2:
                return LineSections2[resultSection.ElementIndex].LineSectionModel.Length > 0.0;
            case ElementType.CoupledLineSection:
            {
                var rsType = (ResultSectionKeyCoupled)resultSection;
                var coupledSection = CoupledLineSections[rsType.ElementIndex];
                return rsType.IsNegativeDiffLine ? coupledSection.CoupledLineSectionModel.LineLength2 > 0.0 : coupledSection.CoupledLineSectionModel.LineLength1 > 0.0;
            }
            default:
                // all other sections, in particular via and pin sections, are point-like and therefore always valid
                return true;
        }
    }

    /// <summary>
    /// An empty or null NetName2 selects single-ended S(0,0); otherwise the differential value of
    /// the pair is used.
    /// </summary>
    public void GenerateTdrInputSParamFile(string fileName)
    {
        var lines = string.IsNullOrEmpty(NetName2)
            ? SParamResult.GetSParamsWithFrequency(0, 0)
            : SParamResult.GetSParamsDiffWithFrequency(0, 0);

        // Each row is "frequency,real,imaginary", e.g. (1000, 0.5-0.2i) becomes "1000,0.5,-0.2".
        // Invariant culture keeps '.' as the decimal separator.
        File.WriteAllLines(fileName,
                           from lineData in lines
                           select string.Join(",", YieldLine(lineData)));
    }

    internal static IEnumerable<string> YieldLine((double freqMhz, ComplexNumber s) lineData)
    {
        yield return lineData.freqMhz.ToString(CultureInfo.InvariantCulture);
        yield return lineData.s.Real.ToString(CultureInfo.InvariantCulture);
        yield return lineData.s.Imaginary.ToString(CultureInfo.InvariantCulture);
    }
}
