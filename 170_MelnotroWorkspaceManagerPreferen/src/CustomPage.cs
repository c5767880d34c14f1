/*
 * Holds a named page size whose width and height each carry their own measure unit, and converts
 * between those values and text such as "12.00 in". WidthStr and HeightStr format a value with two
 * decimals in the invariant culture, followed by a space and the unit suffix. TrySetWidthStr and
 * TrySetHeightStr parse text back through TryStrToMeasureValue, which takes the unit from a suffix
 * or falls back to cUnitMM.
 */
using System;
using System.Globalization;

using Rt_Util;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Preferences
{
    internal class CustomPage : ICustomPage
	{
        public String Title { get; set; }
		public double Width { get; set; }
        public TMeasureUnit WidthUnit { get; set; }
        public double Height { get; set; }
        public TMeasureUnit HeightUnit { get; set; }

        public String WidthStr 
		{ 
			get
			{
                // MeasureUnitSuffixes is indexed by the enum's numeric value, so a unit outside
                // the array's six entries throws here.
                return Width.ToString("F2", CultureInfo.InvariantCulture) + " " + MeasureUnitSuffixes[(int)WidthUnit];
            }
		}
        public String HeightStr
        {
            get
            {
                return Height.ToString("F2", CultureInfo.InvariantCulture) + " " + MeasureUnitSuffixes[(int)HeightUnit];
            }
        }

        public CustomPage() { }
        /// <summary>
        /// Copies the five stored values through the interface getters; the string forms are
        /// computed from them on each read.
        /// </summary>
        public CustomPage(ICustomPage source)
		{
			Title = source.GetTitle();
			Width = source.GetWidth();
			WidthUnit = source.GetWidthUnit();
			Height = source.GetHeight();
            HeightUnit = source.GetHeightUnit();
		}

        private const TMeasureUnit TMeasureUnitLow = TMeasureUnit.cUnitMil;
        private const TMeasureUnit TMeasureUnitHigh = TMeasureUnit.cUnitM;

		/// <summary>
		/// The unit suffix is removed before parsing, so "2 in" leaves "2 ", which parses to 2.
		/// With no suffix the whole text is parsed and aDefaultUnit is used. NumberStyles.Any also
		/// accepts signs, thousands separators and exponents.
		/// </summary>
		static private bool TryStrToMeasureValue(String aStr, TMeasureUnit aDefaultUnit, out double aValue, out TMeasureUnit aUnit)
		{
			if (!TryExtractMeasureUnit(ref aStr, out aUnit))
				aUnit = aDefaultUnit;
			return double.TryParse(aStr.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out aValue);
		}

		/// <summary>
		/// Removes only the first suffix found anywhere in the string by a plain IndexOf. The scan
		/// order therefore decides the unit when one suffix contains another, as "m" does in "mm"
		/// and "cm". On no match it returns false with aUnit left at TMeasureUnitLow.
		/// </summary>
		static private bool TryExtractMeasureUnit(ref String aStr, out TMeasureUnit aUnit)
		{
			aUnit = TMeasureUnitLow;
			for (var aCandidate = TMeasureUnitLow; aCandidate <= TMeasureUnitHigh; ++aCandidate)
			{
				var aSubstr = MeasureUnitSuffixes[(int)aCandidate];
				int aIndex = aStr.IndexOf(aSubstr);
				if (aIndex >= 0)
				{
					aStr = aStr.Remove(aIndex, aSubstr.Length);
					aUnit = aCandidate;
					return true;
				}
			}
			return false;
		}

        public double GetHeight()
        {
            return Height;
        }
        public String GetHeightStr()
        {
            return HeightStr;
        }
        public TMeasureUnit GetHeightUnit()
        {
            return HeightUnit;
        }
        public String GetTitle()
        {
            return Title;
        }
        public double GetWidth()
        {
            return Width;
        }
        public String GetWidthStr()
        {
            return WidthStr;
        }
        public TMeasureUnit GetWidthUnit()
        {
            return WidthUnit;
        }
        public void SetHeight(double argValue)
        {
            Height = argValue;
        }
        public void SetHeightUnit(TMeasureUnit argValue)
        {
            HeightUnit = argValue;
        }
        public void SetTitle(String argValue)
        {
            Title = argValue;
        }
        public void SetWidth(double argValue)
        {
            Width = argValue;
        }
        public void SetWidthUnit(TMeasureUnit argValue)
        {
            WidthUnit = argValue;
        }
        public bool TrySetHeightStr(String argValue)
        {
            // On a failed parse both Height and HeightUnit are kept. Empty text fails because an
            // empty string does not parse.
            if (TryStrToMeasureValue(argValue, TMeasureUnit.cUnitMM, out double doubleVal, out TMeasureUnit tMeasureUnitVal))
            { 
                Height = doubleVal; 
                HeightUnit = tMeasureUnitVal;
                return true;
            }
            return false;
        }
        public bool TrySetWidthStr(String argValue)
        {
            if (TryStrToMeasureValue(argValue, TMeasureUnit.cUnitMM, out double doubleVal, out TMeasureUnit tMeasureUnitVal))
            { 
                Width = doubleVal; 
                WidthUnit = tMeasureUnitVal;
                return true;
            }
            return false;
        }

        static readonly private String[] MeasureUnitSuffixes = { "mil", "mm", "in", "cm", "dxp", "m" };
    }
}
