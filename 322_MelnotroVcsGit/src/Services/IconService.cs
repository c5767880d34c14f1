/*
 * Resolves image files under the host's system folder. A document gets the image named after its
 * extension, with a fallback to a generic text image on request. Any name is searched across the
 * location subfolders in enum order.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;
using DXP;

namespace Melnotro.Vcs.Git.Services;

/// <summary>
/// Finds the host's images by name in its system folder and the folders the locations name
/// (Buttons, DocImages, Plugins, Help); a document's icon is the image named after its extension.
/// </summary>
public class IconService : IIconService
{
    private static readonly string[] ImageExtensions = { ".png", ".bmp", ".ico", ".gif" };

    public BitmapImage GetImageFromFileName(string fileName, bool checkForTextFiles)
    {
        var extension = Path.GetExtension(fileName)?.TrimStart('.');
        if (string.IsNullOrEmpty(extension))
            return null;

        // Trace: a.SchDoc tries SchDoc.png, .bmp, .ico and .gif under the DocImages folder. With
        // no hit and checkForTextFiles set, Text with each of those extensions is tried there
        // next.
        var imagePath = FindFileImage(extension, new[] { ImageLocations.IlDocImages });
        if (imagePath == null && checkForTextFiles)
            imagePath = FindFileImage("Text", new[] { ImageLocations.IlDocImages });
        return imagePath == null ? null : new BitmapImage(new Uri(imagePath));
    }

    public string FindFileImage(string fileName, ImageLocations[] locations = null)
    {
        var root = GlobalVars.ClientAPI?.SpecialFolder_MelnotroSystem();
        if (string.IsNullOrEmpty(root))
            return null;

        locations ??= (ImageLocations[])Enum.GetValues(typeof(ImageLocations));
        // A name that already has an extension is tried only as given.
        var names = Path.HasExtension(fileName) ? new[] { fileName } : ImageExtensions.Select(e => fileName + e).ToArray();
        foreach (var location in locations)
        {
            // A location's folder is its enum name minus the first two characters, so IlDocImages
            // gives DocImages; IlRoot means the system folder itself.
            var folder = location == ImageLocations.IlRoot ? root : Path.Combine(root, location.ToString().Substring(2));
            var found = names.Select(n => Path.Combine(folder, n)).FirstOrDefault(File.Exists);
            if (found != null)
                return found;
        }

        return null;
    }
}
