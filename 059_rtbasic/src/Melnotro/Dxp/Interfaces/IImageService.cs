namespace Melnotro.Dxp.Interfaces
{
    /// <summary>
    /// Provides methods that return paths of images to user.
    /// </summary>
    public interface IImageService
    {
        /// <summary>
        /// Gets the icon path for the given project.
        /// </summary>
        /// <param name="fileName">Am absolute filename of a project.</param>
        /// <param name="size">Size of the icon as ImageSize enum.</param>
        /// <param name="isManagedProj">Is project a server or a client project.</param>
        /// <param name="isActiveConnection">Is server connection active.</param>
        /// <returns>The absolute path of the icon file, or Null if not found.</returns>
        string GetIconPathFromProjectFileName(string fileName, ImageSize size, bool isManagedProj,
                                              bool isActiveConnection);

        /// <summary>
        /// Gets the icon path for the given document.
        /// </summary>
        /// <param name="documentKind">Kind of the doc as defined in the DM API.</param>
        /// <param name="size">Size of the icon as ImageSize enum.</param>
        /// <returns>The absolute path of the icon file, or Null if not found.</returns>
        string GetIconPathFromDocumentKind(string documentKind, ImageSize size);

        /// <summary>The path of the host's image of that name (in the given folder, or the host's own when none); empty when there is none.</summary>
        string FindImageByName(string imageName, string folder);
    }

    /// <summary>
    /// Size of an icon file.
    /// </summary>
    public enum ImageSize
    {
        /// <summary>
        /// Members take the values 0 and 1 from declaration order, so inserting or reordering them
        /// changes any integer form that is stored or passed on.
        /// </summary>
        x16,
        x32,
        // Another version's name of the larger icon.
        Medium = x32
    }
}
