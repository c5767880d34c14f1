using Basic;

namespace Melnotro.Edp.Interfaces.SchematicInterfaces
{

    public interface ISchematicComponent
    {
        /// <summary>
        /// The Graphical Bounding Box of the Component in the global coordinate system
        /// </summary>
        TCoordRect GraphicalBoundingBox { get; }

#pragma warning disable CA1716 // Identifiers should not match keywords
        /// <summary>
        /// Call after a component has been imported from user input; forceUpdate reprocesses even
        /// when nothing appears changed, and the owner container check can be skipped.
        /// </summary>
        void PostProcess_Import_FromUser(bool forceUpdate, bool skipOwnerContainerCheck = false);
#pragma warning restore CA1716 // Identifiers should not match keywords
    }
}
