/*
 * Gives each schematic a working manager when IsInStateThatSupportsScrapCompile reports true,
 * otherwise the single shared no-op manager.
 */
namespace Melnotro.Sch.Core.DesignUtils.ConnectionsArrays
{
    using Melnotro.Sch.Core.Design;

    public static class ConnectionsArraysManagerFactory
    {
        private static readonly ConnectionsArraysManagerEmpty EmptyManager = new();

        public static IConnectionsArraysManager CreateManager(SchematicData schematic)
        {
            return schematic.IsInStateThatSupportsScrapCompile(out _)
                ? new ConnectionsArraysManager(schematic)
                : EmptyManager;
        }
    }
}
