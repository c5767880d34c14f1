using System;
using SIAnalyzer.Contracts.DataModel.Enums;

namespace SIAnalyzer.Contracts.DataModel.Reporting;

/// <summary>
/// A report image kept in the image cache, and what it shows.
/// </summary>
public interface IImageDescription
{
    Guid Id { get; }

    ImageType ImageType { get; }

    ImageSourceType SourceType { get; }

    string SourceId { get; }

    string FullFilePath { get; set; }
}
