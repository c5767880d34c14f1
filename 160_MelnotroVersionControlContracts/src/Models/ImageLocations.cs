/*
 * Image location categories: root, buttons, document images, plugins and help.
 */
namespace Melnotro.VersionControl.Contracts.Models
{
    public enum ImageLocations
    {
        IlRoot,
        IlButtons,
        IlDocImages,
        IlPlugins,
        IlHelp,
    }
}
