/*
 * Chooses how multi-part indexes become labels, based on the schematic server's part naming
 * preference. A value of 0 selects the alphabetic converter, and any other value selects the
 * numeric one. Throws if the server does not expose preferences.
 */
using System;
using Melnotro.Edp.UI.Classes.IndexToStringConverters;
using SCH;
using SCHInterfaces;

namespace Melnotro.Edp.UI.Utils
{
    public static class MultiPartIndexToStringConverterFactory
    {
        public static IIndexToStringConverter Create()
        {
            int partIndexingMethod = (GlobalVars.SchServer as IPreferences ?? throw new Exception("Cannot get SCH preferences")).Get_MultiPartNamingMethod();
            if (partIndexingMethod == 0)
                return new AlphaIndexToStringConverter();
            else
                return new NumericIndexToStringConverter();
        }
    }
}
