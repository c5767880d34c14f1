/*
 * Reads the "PCB.PasteMask.Percentage" internal client option and returns false when the option
 * does not exist.
 */
using System;

namespace Melnotro.ConstraintsManager.UI.Utils
{
    public class DXPHelper
    {
        public static Boolean IsPad_PasteMask_Percentage()
        {
            System.String strOptKey;
            strOptKey = $"PCB.PasteMask.Percentage";
            var options = DXP.GlobalVars.Client.GetInternalOptions();
            return options.OptionExists(strOptKey) && options.ReadBoolean(strOptKey);
        }
    }
}
