/*
 * Sends debug text to the workspace output panel, or to the console when no workspace was
 * available at the moment the class was first used.
 */
using DXP;

namespace ExportProject
{
    using System;

    internal class Output
    {
        private static readonly IDXPWorkSpace Workspace = GlobalVars.DXPWorkSpace;

        public static void DebugMessage(string message)
        {
            if (Workspace == null)
            {
                Console.WriteLine(message);
                return;
            }

            Workspace.DM_AddOutputLine(new System.Text.StringBuilder(message), false, false);
        }
    }
}
