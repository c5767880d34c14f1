using Basic;

namespace Melnotro.Edp.Interfaces.SchematicInterfaces
{
    /// <summary>
    /// The ISchematicCustomTextRectObject interface represents the functionality of the objects
    /// which have a speed custom text rectangle.
    /// </summary>
    public interface ISchematicCustomTextRectObject
    {
        /// <summary>
        /// Retrieves the coordinate of the user defined rectangle which
        /// encloses the list of custom text string.
        /// Note: currently this is supported only for design item id parameter.
        /// </summary>
        TCoordRect TextRect { get; }
    }
}
