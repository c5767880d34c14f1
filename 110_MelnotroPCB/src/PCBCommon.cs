/*
 * Defines the key names and a feature check for custom thermal relief, plus helpers that read and
 * write named values in a PCB parameter list. Coordinates are saved as mil strings with up to four
 * decimals. They are read back through Utility.String2Unit in the given display unit. Cardinals
 * are written as invariant-culture decimal text and read back with Utility.Str2Cardinal.
 */
using System;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces;
using RT_ParameterList;
using RT_PCB;
using System.Globalization;
using Melnotro.Pcb.Common;
using Melnotro.Pcb.DataModel.Common;

namespace Melnotro.Pcb
{
    public static class PcbCustomReliefDefs
    {
        /// <summary>
        /// Accomplish a customized relief to a padstack by a few:
        /// Same layer layer stack
        /// Sort layer
        /// self defined pad for a layer or layers
        /// </summary>
        public const string cCustomRelief = "CR";
        public const string cParameter = "Param";
        /// <summary>
        /// index to the collection of CustomReliefList
        /// </summary>
        public const string cIndex = "Index";
        /// <summary>
        /// Only one self defined pad can associated to one layer.
        /// </summary>
        public const string cLayer = "Layer";
        /// <summary>
        /// 1 or more LayerToRelief item describe one LayerToRelief
        /// </summary>
        public const string cLayerToRelief = "LayerToRelief";

        /// <summary>
        /// custom relief supported?
        /// </summary>
        /// <returns></returns>
        public static bool SupportCustomRelief()
        {
            // The result comes straight from the ProductFeatures flag and is not cached.
            return Melnotro.Pcb.DataModel.ProductFeatures.PCB.CustomThermalRelief;
        }
    }

    public static class PcbParam
    {
        public const Char cParamDelimiter = '.';

        public static Boolean GetState_ParameterCoord(
            TUnit displayUnit,
            IParameterList parameters,
            String name,
            ref Int32 value
        )
        {
            String valueS = null;
            TUnit unitStr = 0;

            // The short-circuit keeps a null list from being passed on. In that case found stays
            // false and value is untouched.
            Boolean found = (parameters != null) && GetState_Parameter(parameters, name, ref valueS);
            Int32 parsedValue;
            // A name that is found but whose text does not parse still returns true with value
            // unchanged. So true means the name exists, not that value was updated.
            if (found && Utility.String2Unit(displayUnit, valueS, out parsedValue, out unitStr))
            {
                value = parsedValue;
            }

            return found;
        }

        public static void SetState_ParameterCoord(IParameterList parameters, String name, Int32 value)
        {
            // The Int32 coordinate is converted to mils and written with four decimals. For
            // example, a value that RealToMils turns into 12.5 is formatted as "12.5000", passed
            // through TrimZeroes and given the "mil" suffix.
            String str = RealToMilStrForSave(value, 4);
            ((IWideParameterList)parameters).SetState_Parameter(name, str);
        }

        private static String RealToMilStrForSave(Double n, Int32 decimalDigits)
        {
            return Utility.TrimZeroes(DelphiStr(RT_PCBProcs.RealToMils(n), 1, decimalDigits)) + "mil";
        }

        private static String DelphiStr(Double value, Int32 width, Int32 decimalDigits)
        {
            // The text is fixed-point in the invariant culture, so the decimal separator is '.'
            // whatever the locale. With width 1, as RealToMilStrForSave passes, the padding branch
            // is never reached because the text always has at least one character.
            String resultStr = value.ToString("F" + decimalDigits.ToString(), System.Globalization.CultureInfo.InvariantCulture);

            if (resultStr.Length >= width)
            {
                return resultStr;
            }

            return resultStr.PadLeft(width);
        }

        public static Boolean GetState_ParameterCardinal(IWideParameterList parameters, String name, ref UInt32 value)
        {
            String valueS = null;
            Boolean success = false;

            if (parameters != null)
            {
                success = parameters.GetState_Parameter(name, out valueS);
            }

            // True is returned only when both the lookup and the Str2Cardinal conversion succeed.
            if (success)
            {
                success = Utility.Str2Cardinal(valueS, ref value);
            }

            return success;
        }

        public static void SetState_ParameterCardinal(IWideParameterList parameters, String name, UInt32 value)
        {
            // The invariant culture keeps the written digits free of locale-specific formatting.
            String str = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            parameters.SetState_Parameter(name, str);
        }

        public static Boolean GetState_Parameter(IParameterList p, String name, ref String value)
        {
            Boolean found = false;

            if (p == null)
            {
                return found;
            }

            // Once p is known to be non-null, the explicit cast throws InvalidCastException if the
            // list does not implement IWideParameterList.
            found = ((IWideParameterList)p)?.GetState_Parameter(name, out value) ?? false;

            return found;
        }
    }
}
