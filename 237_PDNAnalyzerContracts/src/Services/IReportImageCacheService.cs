/*
 * A disposable contract for storing report bitmaps. Each image is added with a clear type and can
 * be tied to a user-defined source or a probe. Every add returns a description, which is later
 * used to look the image up, delete it or find it by file path. Stored images can be written into
 * a named report directory for a document, and images outside a given list of used paths can be
 * handled in one call.
 */
using System;
using System.Drawing;

using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Reporting;

namespace PDNAnalyzer.Contracts.Services
{
    public interface IReportImageCacheService : IDisposable
    {
        IImageDescription AddImage(Bitmap bitmap, ReportImageClearType clearType);

        IImageDescription AddImage(Bitmap bitmap, ReportImageClearType clearType, UserDefinedImageSource sourceType, object source, string name);

        IImageDescription AddProbeImage(Bitmap bitmap, ReportImageClearType clearType, IProbeDescription probeDescription, object source, string name, string description);

        IImageDescription[] GetImagesForSource(UserDefinedImageSource sourceType, object source);

        void DeleteImages(params IImageDescription[] imageDescriptions);

        IImageDescription GetImageDescriptionByFilePath(string fullFilePath);

        void SaveImagesToReport(IPDNADocument document, string reportDirectoryName);

        void DeleteUnusedImages(string[] usedImagesPaths);
    }
}
