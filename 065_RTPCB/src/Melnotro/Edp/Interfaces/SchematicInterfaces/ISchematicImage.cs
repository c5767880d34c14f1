using System.Drawing;

namespace Melnotro.Edp.Interfaces.SchematicInterfaces
{
    /// <summary>
    /// Interface with which objects, e.g., SchComponent and SchImage/ImagePrimitived, 
    /// hold actual image set by user as custom image, this interface wraps the images
    /// holding object
    /// </summary>
    public interface ISchematicImage
    {
        /// <summary>
        /// Returns null when no custom image has been set.
        /// </summary>
        Image? GetImage();
    }
}
