/*
 * Describes a report image by type, source kind and source id, with a fresh GUID per instance. The
 * file path is set after construction.
 */
using System;

using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Reporting;

namespace SIAnalyzer.DataModel.Reporting;

public class ImageDescription : IImageDescription
{
    public ImageDescription(ImageType imageType, ImageSourceType sourceType, string sourceId)
    {
        ImageType = imageType;
        SourceType = sourceType;
        SourceId = sourceId;
        Id = Guid.NewGuid();
    }

    public Guid Id { get; }
    public ImageType ImageType { get; }
    public ImageSourceType SourceType { get; }
    public string SourceId { get; }
    public string FullFilePath { get; set; }
}
