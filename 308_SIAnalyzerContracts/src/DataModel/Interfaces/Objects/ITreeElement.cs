using System.Collections.Generic;
using SIAnalyzer.Contracts.DataModel.Enums;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// An element of the analyzer's trees (a class or a net): its kind, selection, assigned
/// specifications and screenshots.
/// </summary>
public interface ITreeElement : ITreeElementCore
{
    NetElementType ElementType { get; }

    bool IsSelected { get; }

    IReadOnlyList<ISimSpecificationDataModel> AssignedSpecifications { get; }

    IEnumerable<IPcbScreenshotImage> Images { get; }
}
