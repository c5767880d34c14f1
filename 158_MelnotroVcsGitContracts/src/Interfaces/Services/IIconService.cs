/*
 * Looks up file images, either as a BitmapImage or as a path string, optionally limited to the
 * listed locations.
 */
using System.Windows.Media.Imaging;

namespace Melnotro.Vcs.Git.Contracts.Interfaces.Services
{
    public interface IIconService
    {
        BitmapImage GetImageFromFileName(string fileName, bool checkForTextFiles);
        string FindFileImage(string fileName, ImageLocations[] locations = null);
    }

    /// <summary>
    /// The members take the values 0 through 4 in declaration order.
    /// </summary>
    public enum ImageLocations
    {
        IlRoot,
        IlButtons,
        IlDocImages,
        IlPlugins,
        IlHelp
    }
}
