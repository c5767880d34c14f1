using System;
using System.Collections.Generic;
using Rt_Schematic;
using VaultExplorer.Common.RevisionAspects.Classes;

namespace VaultExplorer.Common.RevisionAspects.Utils
{
    /// <summary>
    /// The revision aspects' helpers: the host's schematic server, the letters that name a
    /// component's parts and the preview a file's extension takes.
    /// </summary>
    public static class Helpers
    {
        public static ISch_ServerInterface SchServer => SCH.GlobalVars.SchServer;

        /// <summary>The host's simulation support server (null until it runs).</summary>
        public static Rt_AdvSim.ISimSupportServerModule SimSupportServer => DXP.GlobalVars.Client?.GetServerModuleByName("Sim") as Rt_AdvSim.ISimSupportServerModule;

        /// <summary>
        /// The letter of a part by its index from 0: A to Z, then AA, AB ... as columns are named.
        /// </summary>
        public static string IndexToLetter(int index)
        {
            var letters = string.Empty;
            for (var n = index + 1; n > 0; n = (n - 1) / 26)
            {
                letters = (char)('A' + (n - 1) % 26) + letters;
            }

            return letters;
        }

        private static readonly Dictionary<string, PreviewType> PreviewTypes = new Dictionary<string, PreviewType>(StringComparer.OrdinalIgnoreCase)
        {
            [".SchLib"] = PreviewType.SchLib,
            [".PcbLib"] = PreviewType.PcbLib,
            [".SchDoc"] = PreviewType.SchDoc,
            [".SimModel"] = PreviewType.SimModel,
            [".png"] = PreviewType.Image,
            [".jpg"] = PreviewType.Image,
            [".jpeg"] = PreviewType.Image,
            [".bmp"] = PreviewType.Image,
            [".gif"] = PreviewType.Image,
            [".htm"] = PreviewType.Html,
            [".html"] = PreviewType.Html,
            [".rtf"] = PreviewType.Rtf,
            [".step"] = PreviewType.Model3D,
            [".stp"] = PreviewType.Model3D,
            [".x_t"] = PreviewType.Model3D,
            [".x_b"] = PreviewType.Model3D,
            [".sldprt"] = PreviewType.Model3D,
            [".stackup"] = PreviewType.LayerStack,
            [".lsx"] = PreviewType.LayerStack,
            [".stackupx"] = PreviewType.LayerStack,
            [".stackupext"] = PreviewType.LayerStack,
        };

        /// <summary>The preview of a file by its extension (with the dot, any case); Other when none fits.</summary>
        public static PreviewType GetPreviewType(this string extension)
        {
            return extension != null && PreviewTypes.TryGetValue(extension, out var type) ? type : PreviewType.Other;
        }
    }
}
