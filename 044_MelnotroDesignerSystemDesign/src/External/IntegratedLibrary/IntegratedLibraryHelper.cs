using RT_Library;
using Rt_Schematic;

namespace Melnotro.Designer.SystemDesign.External.IntegratedLibrary
{
    /// <summary>
    /// Schematic components loaded from the libraries through the schematic server.
    /// </summary>
    internal static class IntegratedLibraryHelper
    {
        /// <summary>
        /// The component a command's parameters name: LibReference=...|LibraryPath=... (null when
        /// the library has no such component).
        /// </summary>
        internal static ISch_Component LoadComponent(string parameters)
        {
            string libReference = string.Empty;
            string libraryPath = string.Empty;
            global::DXP.Utils.GetParamterValue(parameters, "LibReference", ref libReference);
            global::DXP.Utils.GetParamterValue(parameters, "LibraryPath", ref libraryPath);
            return global::SCH.GlobalVars.SchServer.LoadComponentFromLibrary(libReference, libraryPath);
        }

        internal static ISch_Component LoadComponent(TLibIdentifierKind libIdentifierKind, string libIdentifier, string designItemId)
            => global::SCH.GlobalVars.SchServer.LoadComponent(libIdentifierKind, libIdentifier, designItemId);
    }
}
