using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static Melnotro.Simulation.Common.DocumentViews.Helpers.SmokeUtils;

namespace SimView.Helpers
{
    /// <summary>
    /// Reaches the DocumentViews companion library through reflection, so a missing assembly, type
    /// or method yields empty results instead of a compile-time dependency.
    /// </summary>
    public static class SimulationDashboardImports
    {
        /// <summary>
        /// Gets smoke parameters.
        /// </summary>
        /// <param name="calculateValues">A boolean value.</param>
        /// <param name="collectNetNames">A boolean value.</param>
        /// <returns>A list of smoke parameters.</returns>
        public static List<SmokeParameterInfo> GetSmokeParameters(bool calculateValues, bool collectNetNames)
        {
            // A missing export is treated as "no parameters" rather than an error.
            if (GetSmokeParametersPtr is not null)
            {
                // The export returns untyped objects; each one is converted by CastFromObject
                // before being handed to callers.
                SmokeParameterInfo[] smokeParameters =
                    GetSmokeParametersPtr(calculateValues, collectNetNames).Select(SmokeParameterInfo.CastFromObject)
                    .ToArray();
                return smokeParameters.ToList();
            }

            return new List<SmokeParameterInfo>();
        }

        /// <summary>
        /// Gets the ground net name.
        /// </summary>
        /// <returns>The ground net name, or an empty string.</returns>
        public static string GetGroundNetName()
        {
            // Returns an empty string both when the export is absent and when it returns null.
            return GetGroundNetNamePtr?.Invoke() ?? string.Empty;
        }

        #region Imports
        private delegate string GetGroundNetNameDelegate();
       
        /// <summary>
        /// Must match the exported method's signature exactly for CreateDelegate to bind.
        /// </summary>
        private delegate object[] GetSmokeParametersDelegate(bool calculateValues, bool collectNetNames);

        /// <summary>
        /// Evaluated once, on first use of the class; if the file is not present, this stays null
        /// and every member of this class returns its empty result.
        /// </summary>
        private static Type? DocumentViewsExportFunctionsType { get; } = LoadExportFunctionsType();

        private static Type? LoadExportFunctionsType()
        {
            try
            {
                return Assembly.LoadFrom(DXP.Utils.MelnotroSystemPath + "DocumentViews\\Melnotro.Simulation.Common.DocumentViews.dll")
                    .GetType("Melnotro.Simulation.Common.DocumentViews.ExportFunctions");
            }
            catch (System.IO.FileNotFoundException)
            {
                return null;
            }
        }

        /// <summary>
        /// Stays null when the export type or method is absent, or CreateDelegate will throw if the
        /// method's signature does not match the delegate exactly.
        /// </summary>
        private static GetSmokeParametersDelegate? GetSmokeParametersPtr { get; } =
            (GetSmokeParametersDelegate?)DocumentViewsExportFunctionsType?.GetMethod("GetSmokeParameters")?.CreateDelegate(typeof(GetSmokeParametersDelegate));

        private static GetGroundNetNameDelegate? GetGroundNetNamePtr { get; } =
            (GetGroundNetNameDelegate?)DocumentViewsExportFunctionsType?.GetMethod("GetGroundNetName")?.CreateDelegate(typeof(GetGroundNetNameDelegate));
        #endregion
    }
}
