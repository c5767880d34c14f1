/*
 * Holds a shared string identifier so callers reference one constant instead of repeating the
 * literal.
 */
namespace MultiBoardAssembly.DocumentPanel.Common
{
    public static class RscFileConstants
    {
        public const string MbaTreeViewGenericItemContextMenu = "MNMBATreeViewGenericItem";
    }
}
