using System;
using System.Drawing;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Reporting;

namespace SIAnalyzer.Contracts.Services;

/// <summary>
/// Used for generation and management of a report image cache.
/// </summary>
public interface IReportImageCacheService : IDisposable
{
    /// <summary>
    /// Saves the image to the cache.
    /// </summary>
    IImageDescription AddImage(Bitmap bitmap, ImageType imageType, ImageSourceType sourceType, string sourceId);

    /// <summary>
    /// Gets the image descriptions by the source.
    /// </summary>
    IImageDescription[] GetImagesBySource(ImageSourceType sourceType, string sourceId);

    /// <summary>
    /// Deletes the images from the cache.
    /// </summary>
    void DeleteImages(params IImageDescription[] imageDescriptions);

    /// <summary>
    /// Gets the image description by the path to the image file.
    /// </summary>
    IImageDescription GetImageDescriptionByFilePath(string fullFilePath);

    /// <summary>
    /// Saves the image to the report directory.
    /// </summary>
    string SaveImageToReport(ISIADocument document, string reportDirectoryName, IImageDescription imageDescription);
}
