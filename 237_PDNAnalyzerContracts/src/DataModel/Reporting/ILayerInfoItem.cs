/*
 * One layer stack row for IAnalyzeFullReport.LayersInfo. Number and thickness are text, and the
 * type is given both as a LayerType and as TypeName text.
 */
using System;
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel.Reporting;

public interface ILayerInfoItem
{
    string Number { get; }

    string Name { get; }

    string Material { get; }

    string TypeName { get; }

    LayerType Type { get; }

    string Thickness { get; }
}
