using System;
using System.Globalization;

namespace SDKImporter.SMB
{
    /// <summary>
    /// An SMB file's coordinate or length in the host's schematic units, scaled as the LAF and PRF
    /// loaders scale theirs (so symbols of all three share one size).
    /// </summary>
    internal static class SMBToMelnotro
    {
        public static int Convert(string value)
        {
            return System.Convert.ToInt32(global::EDP.Utils.MilsToCoord(System.Convert.ToDouble(value, CultureInfo.InvariantCulture) * SDKImporter.LAF.LAFLoader.MMsInInch * 2));
        }
    }
}
