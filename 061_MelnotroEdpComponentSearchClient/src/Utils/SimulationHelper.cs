/*
 * Recognises simulation model library files by extension and works out the folder for SPICE
 * models. The extension list is built once from cLibraryTypeName for four simulation library
 * types, each prefixed with a dot. A model path from the simulation preferences is returned as is
 * when absolute; a relative one is placed under the extension's Library folder.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using Melnotro.Edp.ComponentSearch.Interfaces;
using System.Linq;
using Melnotro.Edp.Interfaces;
using rt_basic;
using Rt_EDMS;
using Rt_EDesignData;
using Melnotro.Edp.Search.Common.X2;
using Melnotro.WhereUsed.Interfaces;
using Rt_AdvSim;
using RT_IntegratedLibrary;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;
internal static class SimulationHelper
{
    private static readonly IReadOnlyList<string> SimulationLibPatterns =
    [
        "." + Rt_AdvSim.Consts.cLibraryTypeName[TLibraryType.eLibraryType_Simulation],
        "." + Rt_AdvSim.Consts.cLibraryTypeName[TLibraryType.eLibraryType_SPICESubCircuitModel],
        "." + Rt_AdvSim.Consts.cLibraryTypeName[TLibraryType.eLibraryType_PSpiceLib],
        "." + Rt_AdvSim.Consts.cLibraryTypeName[TLibraryType.eLibraryType_XSpiceLib]
    ];

    public static bool IsSimulationLibraryFileType(string path)
    {
        // Suffix match that ignores case. A null path throws, because the lambda always runs
        // against the four patterns.
        return SimulationLibPatterns.Any(p =>
            path.EndsWith(p, StringComparison.InvariantCultureIgnoreCase));
    }

    public static ISimSupportPreferences GetSimPreferences()
    {
        // Null when the simulation server is absent or does not implement the preferences
        // interface.
        return EDP.Utils.GetSimSupportServer() as ISimSupportPreferences;
    }

    public static string GetSimPreferencesModelPath()
    {
        var path = GetSimPreferences()?.GetSPICEModelPath() ?? string.Empty;
        // An empty or missing setting is not rooted, so it resolves to the Library folder itself.
        // A path with invalid characters is returned unchanged and never combined. For example,
        // "Models" becomes <extensions>\<extension>\Library\Models.
        if (path.IndexOfAny(Path.GetInvalidPathChars()) == -1 && !Path.IsPathRooted(path))
        {
            string extensionName = EDP.GlobalVars.ProductFeatures.GetSimulationFeatures().MixedSimExtensionName();
            path = Path.Combine(Path.Combine(DXP.GlobalVars.ClientApi.SpecialFolder_MelnotroExtensions(), extensionName),
                "Library", path);
        }

        return path;
    }
}
