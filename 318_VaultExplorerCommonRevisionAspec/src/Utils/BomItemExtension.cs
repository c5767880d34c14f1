/*
 * Builds the display name for a BOM item with no vault revision: "Unmanaged - " plus its design
 * item id, or an empty string for null.
 */
using SystemBom.Parser;
using System.Runtime.CompilerServices;

namespace VaultExplorer.Common.RevisionAspects.Utils
{
    public static class BomItemExtension
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string PrepareUnmanagedRevisionName(this IBomItem bom)
        {
            return bom != null ? "Unmanaged - " + bom.DesignItemId : string.Empty;
        }
    }
}
