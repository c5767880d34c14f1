using RT_Workspace;
using Rt_Util;

namespace GalroZo.Source_Code.Adapters
{
    /// <summary>
    /// Draws a schematic library symbol through the SCHLIB model editor, the way the footprint
    /// thumbnail is drawn through the PCBLIB one.
    /// </summary>
    internal static class SchSymbolDrawer
    {
        /// <summary>
        /// Returns filePath once the symbol is drawn there, or null when the library is unknown.
        /// </summary>
        public static string Draw(string filePath, string libraryReference, string libraryPath)
        {
            if (string.IsNullOrEmpty(libraryPath))
            {
                return null;
            }

            var modelEditor = EDP.Utils.LoadModelTypeManager().ModelTypeFromName("SCHLIB").Editor();
            modelEditor.DrawModelToMetaFile(filePath, libraryReference, libraryPath, TPaintColorMode.ePaintColorMode_FullColor, TPaintScaleMode.ePaintScaleMode_AutoScale);
            return filePath;
        }
    }
}
