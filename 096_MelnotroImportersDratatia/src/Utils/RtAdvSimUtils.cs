/*
 * Two simulation-side helpers. One is a lazily cached lookup of the "SIM" server module. The other
 * folds SPICE netlist continuation lines, which begin with '+', into the line before them,
 * stripping ';' comments from each folded piece.
 */
using Rt_AdvSim;
using System.Collections.Generic;
using System;

namespace Melnotro.Importers.Dratatia.Utils
{
    class RtAdvSimUtils
    {
        private static Rt_AdvSim.ISimSupportServerModule simSupportServer;

        /// <summary>
        /// The first call starts the "SIM" server and caches the module; later calls return the
        /// cached one. It throws if the module is missing or lacks this interface.
        /// </summary>
        internal static ISimSupportServerModule GetSimSupportServer()
        {
            if (simSupportServer == null)
            {
                DXP.GlobalVars.Client.StartServer("SIM");
                simSupportServer = DXP.GlobalVars.Client.GetServerModuleByName("SIM") as ISimSupportServerModule;
                if (simSupportServer == null)
                {
                    throw new InvalidOperationException("Cannot initialize SimSupportServer module");
                }
            }
            return simSupportServer;
        }

        public static void MakeLogicalLines(List<string> spiceText)
        {
            string text;
            int i = 0;
            // i stays put after a merge, so several '+' lines chain onto one line. For example,
            // ["R1 1 2", "+ 10k ; load"] becomes ["R1 1 2 10k"].
            while (i < spiceText.Count - 1)
            {
                text = spiceText[i + 1].Trim();
                RemovePSpiceInlineComment(ref text);
                if (!string.IsNullOrEmpty(text) && text[0] == '+')
                {
                    text = text.Substring(1);
                    spiceText[i] = spiceText[i] + " " + text.Trim();
                    spiceText.RemoveAt(i + 1);
                }
                else
                {
                    i++;
                }
            }
        }

        private static void RemovePSpiceInlineComment(ref string aSpiceLine)
        {
            // A missing ';' makes num 0, which leaves the line unchanged.
            int num = aSpiceLine.IndexOf(';') + 1;
            if (num != 0)
            {
                aSpiceLine = aSpiceLine.Remove(num - 1, aSpiceLine.Length - num + 1);
            }
        }
    }
}
