using System.Drawing;
using System.Drawing.Imaging;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Reporting;
using SIAnalyzer.Contracts.Services;
using SIAnalyzer.DataModel.Reporting;

namespace SIAnalyzer.Services;

/// <summary>
/// The report's images (no file of this part held it; written from its callers): each bitmap added
/// is written once as a PNG file in a cache folder of its own; images of a source (a net, a class)
/// are found by their source kind and id; an image saved to a report is copied into the report's
/// Images folder (the working directory's HTMLReport/&lt;report&gt;/Images).
/// </summary>
internal class ReportImageCacheService : IReportImageCacheService
{
    private readonly string cacheFolder = Path.Combine(Path.GetTempPath(), "SIAnalyzer", "ReportImages", Guid.NewGuid().ToString("N"));
    private readonly List<IImageDescription> images = [];

    public IImageDescription AddImage(Bitmap bitmap, ImageType imageType, ImageSourceType sourceType, string sourceId)
    {
        var image = new ImageDescription(imageType, sourceType, sourceId);
        Directory.CreateDirectory(cacheFolder);
        image.FullFilePath = Path.Combine(cacheFolder, image.Id.ToString("N") + ".png");
        bitmap.Save(image.FullFilePath, ImageFormat.Png);
        images.Add(image);
        return image;
    }

    public IImageDescription[] GetImagesBySource(ImageSourceType sourceType, string sourceId)
    {
        return images.Where(image => image.SourceType == sourceType && image.SourceId == sourceId).ToArray();
    }

    public void DeleteImages(params IImageDescription[] imageDescriptions)
    {
        foreach (var image in imageDescriptions)
        {
            images.RemoveAll(kept => kept.Id == image.Id);
            if (File.Exists(image.FullFilePath))
            {
                File.Delete(image.FullFilePath);
            }
        }
    }

    public IImageDescription GetImageDescriptionByFilePath(string fullFilePath)
    {
        return images.FirstOrDefault(image => string.Equals(image.FullFilePath, fullFilePath, StringComparison.OrdinalIgnoreCase));
    }

    public string SaveImageToReport(ISIADocument document, string reportDirectoryName, IImageDescription imageDescription)
    {
        var folder = Path.Combine(document.WorkingDirectory, "HTMLReport", reportDirectoryName, "Images");
        Directory.CreateDirectory(folder);
        var target = Path.Combine(folder, Path.GetFileName(imageDescription.FullFilePath));
        File.Copy(imageDescription.FullFilePath, target, true);
        return target;
    }

    public void Dispose()
    {
        images.Clear();
        if (Directory.Exists(cacheFolder))
        {
            Directory.Delete(cacheFolder, true);
        }
    }
}
