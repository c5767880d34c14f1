using System.Collections.Generic;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// An element of the analyzer's tree (a net class or a net) that screenshots are attached to.
/// </summary>
public interface ITreeElement
{
    string Id { get; }

    IEnumerable<IPcbScreenshotImage> Images { get; }
}
