/*
 * Loads a screenshot file from the image description's full path into a bitmap for display,
 * alongside an optional caption.
 */
using System.IO;
using System.Windows.Media.Imaging;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.UI.Infrastructure.ViewModels;

namespace PDNAnalyzer.UI.ViewModels.ViewModelItems
{
    public class ScreenshotViewModel : ViewModelBase
    {
        public ScreenshotViewModel(IImageDescription imageDescription, string description = null)
        {
            Model = imageDescription;
            Path = imageDescription.FullFilePath;
            Image = new BitmapImage();
            Description = description;
            {
                //  Create source.
                using (var stream = File.OpenRead(Path))
                {
                    Image.BeginInit();
                    // OnLoad makes EndInit read the whole stream into memory. The image therefore
                    // stays usable after the using block closes the file, and the file is not left
                    // locked.
                    Image.CacheOption = BitmapCacheOption.OnLoad;
                    Image.StreamSource = stream;
                    Image.EndInit();
                }
            }
        }

        public string Path { get; }
        public BitmapImage Image { get; }
        public IImageDescription Model { get; }
        public string Description { get; }
    }
}
