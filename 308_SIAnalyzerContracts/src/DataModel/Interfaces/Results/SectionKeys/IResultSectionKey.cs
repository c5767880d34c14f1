using System;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;

/// <summary>
/// Names one section of one simulation result: its kind, its index and the result's id.
/// </summary>
public interface IResultSectionKey
{
    ElementType ElementType { get; }

    int ElementIndex { get; }

    Guid SimResultId { get; }

    bool IsLinear();

    bool IsPin();

    bool IsVia();
}
