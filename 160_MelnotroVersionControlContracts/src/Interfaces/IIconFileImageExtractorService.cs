using System.Windows.Media;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>The host's icons: an icon file found by its name, a file's icon by its kind.</summary>
    public interface IIconFileImageExtractorService
    {
        /// <summary>The path of the named icon file.</summary>
        string FindFileImage(string imageName);

        ImageSource GetImageFromFileName(string fileName, bool largeIcon);
    }
}
