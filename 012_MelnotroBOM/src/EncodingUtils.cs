/*
 * Exposes the shared default text encoding taken from DXP.Utils.
 */
using System.Text;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;

namespace Melnotro.BOM
{
    public static class EncodingUtils
    {
        public static Encoding Default => DXP.Utils.EncodingDefault;
    }
}
