using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel.Reporting.HtmlExport;

namespace PDNAnalyzer.Services
{
    /// <summary>
    /// The report's images (no file of this part held it; written from its callers): each bitmap
    /// added is written once as a PNG file in a cache folder of its own and described by where it
    /// sits in a report ("images/&lt;id&gt;.png"); a report's images are copied into its folder
    /// (the working directory's HTMLReport/&lt;report&gt;) at those paths. Images of a source
    /// (a network, a probe) are found by their source kind and source.
    /// </summary>
    internal class ReportImageCacheService : IReportImageCacheService
    {
        private readonly string cacheFolder = Path.Combine(Path.GetTempPath(), "PDNAnalyzer", "ReportImages", Guid.NewGuid().ToString("N"));
        private readonly List<ImageDescription> images = new List<ImageDescription>();

        public IImageDescription AddImage(Bitmap bitmap, ReportImageClearType clearType)
        {
            return Add(bitmap, new ImageDescription { ClearType = clearType });
        }

        public IImageDescription AddImage(Bitmap bitmap, ReportImageClearType clearType, UserDefinedImageSource sourceType, object source, string name)
        {
            return Add(bitmap, new ImageDescription { ClearType = clearType, SourceType = sourceType, Source = source, CustomName = name });
        }

        public IImageDescription AddProbeImage(Bitmap bitmap, ReportImageClearType clearType, IProbeDescription probeDescription, object source, string name, string description)
        {
            return Add(bitmap, new ImageDescription(description) { ClearType = clearType, SourceType = UserDefinedImageSource.Probe, Source = source, CustomName = name });
        }

        private IImageDescription Add(Bitmap bitmap, ImageDescription image)
        {
            Directory.CreateDirectory(cacheFolder);
            var fileName = image.Id.ToString("N") + ".png";
            image.FullFilePath = Path.Combine(cacheFolder, fileName);
            image.ReportRelativeFilePath = "images/" + fileName;
            bitmap.Save(image.FullFilePath, ImageFormat.Png);
            images.Add(image);
            return image;
        }

        public IImageDescription[] GetImagesForSource(UserDefinedImageSource sourceType, object source)
        {
            return images.Where(image => image.SourceType == sourceType && Equals(image.Source, source)).ToArray<IImageDescription>();
        }

        public void DeleteImages(params IImageDescription[] imageDescriptions)
        {
            foreach (var image in imageDescriptions)
            {
                images.RemoveAll(kept => kept.Id == image.Id);
                if (File.Exists(image.FullFilePath))
                    File.Delete(image.FullFilePath);
            }
        }

        public IImageDescription GetImageDescriptionByFilePath(string fullFilePath)
        {
            return images.FirstOrDefault(image => string.Equals(image.FullFilePath, fullFilePath, StringComparison.OrdinalIgnoreCase));
        }

        public void SaveImagesToReport(IPDNADocument document, string reportDirectoryName)
        {
            var reportFolder = Path.Combine(document.WorkingDirectory, "HTMLReport", reportDirectoryName);
            foreach (var image in images.Where(image => File.Exists(image.FullFilePath)))
            {
                var target = Path.Combine(reportFolder, image.ReportRelativeFilePath);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(image.FullFilePath, target, true);
            }
        }

        /// <summary>The images a report no longer uses (the user's own ones stay) are deleted.</summary>
        public void DeleteUnusedImages(string[] usedImagesPaths)
        {
            DeleteImages(images.Where(image => image.ClearType != ReportImageClearType.UserDefined && !usedImagesPaths.Contains(image.FullFilePath)).ToArray<IImageDescription>());
        }

        public void Dispose()
        {
            images.Clear();
            if (Directory.Exists(cacheFolder))
                Directory.Delete(cacheFolder, true);
        }
    }
}
