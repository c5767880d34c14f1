// Class:MiscUtils
// Desc:  Module defines a class with:  utility methods.

using System;  // for system types
using System.Collections.Generic; // for list

namespace SimView
{

    /// <summary>
    /// Collects static helpers for a plotting view: a percentage counter shown in a status bar
    /// field, grid layout for linear and log axes, engineering-notation parsing and formatting,
    /// token extraction from key/value text, color adjustment, conversion of complex samples to
    /// magnitude, phase or group delay, and digital-wave slot placement. The progress functions
    /// share four static fields, so ProgressBar_Init must run before updates and ProgressBar_Finish
    /// pops the status it pushed. Grid code leans on OrderOfMagnitude and the Consts.Step table,
    /// and label code runs through ValToEngRefPrec and GetOrderInfo. GetPrecision round-trips
    /// AxisValToEng output through EngToVal, and phase helpers unwrap each sample against the
    /// previous one.
    /// </summary>
    public static class MiscUtils
    {
	/// <summary>
	/// Running sum of all increments since the last ProgressBar_Init.
	/// </summary>
	private static long currentProgressBarCount;
	/// <summary>
	/// Expected total; when it is zero, every update reports 100%.
	/// </summary>
	private static long totalProgressBarCount;
	/// <summary>
	/// Last percentage written, so the status bar is only rewritten when the rounded percentage
	/// changes.
	/// </summary>
	private static long oldPercent;
	/// <summary>
	/// False until Init and again after Finish, so updates outside that window are ignored.
	/// </summary>
	private static bool progressBarActive;

	public static void ProgressBar_Init(string initialString, long totalCount)
        {
		// Saves the current status bar state so that ProgressBar_Finish can restore it with the
		// matching pop.
		DXP.Utils.StatusBarPushStatus();
		totalProgressBarCount = totalCount;
		currentProgressBarCount = 0;
		oldPercent = 0;
		progressBarActive = true;
	}

	public static void ProgressBar_Finish()
        {
		// Restores the status saved by Init; any later UpdateByNumber call returns at once.
		DXP.Utils.StatusBarPopStatus();
		progressBarActive = false;
	}

	public static void ProgressBar_UpdateByNumber(long amountToIncrement)
        {
		long  newPercent;

		if (!progressBarActive) { return; }
		// Example: total 200, one increment of 3 gives 100*3/200 = 1.5, which Math.Round turns
		// into 2 (half to even).
		currentProgressBarCount += amountToIncrement;
		if (totalProgressBarCount==0) { newPercent=100; }   // in this case we never know, we're just done
		else newPercent = (long) Math.Round(100.0 * currentProgressBarCount / (1.0 *totalProgressBarCount));
		if (newPercent>100) { newPercent=100; }  // this may happen if totalCount is estimated wrongly
		if (newPercent != oldPercent) {
		    // Writes the text, such as "2%", into status bar field 3.
		    DXP.Utils.StatusBarSetState(3, newPercent + "%");
		    oldPercent = newPercent;
		}
	}


        /// <summary>
        /// Computes start, step and count of a linear grid covering minVal..maxVal. It scales both
        /// ends by their shared order of magnitude, picks the first Consts.Step entry at or just
        /// below the raw step, then adds divisions from 4 up to at most 12 until the top gridline
        /// reaches maxVal. The divisions argument only sets the raw step, with a floor of 4.
        /// </summary>
        public static void GetGridParameters(double minVal, double maxVal, int divisions, ref double gridMin, ref double gridDivSize, ref int gridDivisions, bool forceEvenDivisions)
        {
            double multiplier ;
	    double divSize;
	    int k;
	    double dtMin;
	    int i;

	    // Example: minVal = maxVal = 250 gives Logg10 2.398, RoundDown 2, minus 1, so a step of
	    // 10; 250 is already a multiple, so gridMin = 250 - 10*2 = 230 and the grid runs 230..270.
	    if (minVal == maxVal)
	    {
		// special case: if our graph extends from a to a, we have to adjust our grid parameters
		// until zero it is is near the middle of the grid and not beneith the x-axis
		// we do this by forcing it to 4 divisions, 
		gridDivisions = 4;
		// Any exception in this block falls back to a step of 1 centred on minVal.
		try
                {
		    if (minVal == 0)
			gridDivSize = 1.0;
		    else 
			gridDivSize = InverseLog10(RoundDown(Logg10(Math.Abs(minVal))) - 1);
		    double remainder, y ; 
		    // Fraction of minVal beyond the nearest whole step; subtracting it snaps y onto a step
		    // multiple.
		    remainder = (minVal/gridDivSize - (int)Math.Round(minVal / gridDivSize )) ;
		    y = minVal - (remainder * gridDivSize );
		    // Half of the four divisions lie below y, so the value sits on the middle gridline.
		    gridMin = y - (gridDivSize * (gridDivisions / 2));
		}
		catch (Exception)
                {
		    gridDivSize = 1;
		    gridMin = minVal - (gridDivSize * (gridDivisions / 2));
		}
		return ;
	    }

	    // Normalizes both ends by the larger order of magnitude so that the step search works on a
	    // small, fixed range of numbers.
	    multiplier = Math.Max(OrderOfMagnitude(minVal), OrderOfMagnitude(maxVal));
	    // OrderOfMagnitude returns 0 for values below every table entry; then no scaling is done.
	    if (multiplier > 0)
	    {
		minVal /= multiplier;
		maxVal /= multiplier;
	    }

	    divisions = Math.Max(divisions, 4);

	    i = 0;
	    // Runs at most two passes: the second happens only when the raw step exceeded every table
	    // entry and the scale was shifted by 1000.
	    do
	    {
		divSize = (maxVal - minVal) / divisions;
		// A raw step this small fits no table entry, so the values are scaled up by 1000 and the
		// multiplier down by 1000.
		if (divSize < Consts.Step[8] / 1000.0)
		{
		    multiplier /= 1000.0;	  // scaled value is too low; shift 
		    minVal *= 1000.0;	      // comma and try again
		    maxVal *= 1000.0;
		    divSize *= 1000.0;
		}
		// Takes the first of the nine entries the step does not exceed, with a small relative
		// tolerance so that a step a hair above an entry still uses it; k ends at 9 when none fit.
		for (k = 0; k <= 8; k++)
		    if (divSize < 1.000076923076923 * Consts.Step[k])
			break;

		// Only the bounds are rescaled here; divSize is recomputed from them at the top of the
		// next pass.
		if (k >= 9)
		{
		    multiplier *= 1000.0;
		    minVal /= 1000.0;
		    maxVal /= 1000.0;
		}
		else
		    divSize = Consts.Step[k];	   // the final result: Valid step size

		i = i + 1;
	    }
	    while ((k >= 9) && (i != 2));
        

	    // Undoes the normalization to get the step in real units.
	    gridDivSize = divSize * multiplier;

	    // Starting at 4, which is even, means the following check leaves the count at 4;
	    // forceEvenDivisions matters in the growth loop below.
	    gridDivisions = 4;
	    if (forceEvenDivisions && ((gridDivisions % 2) != 0))
		gridDivisions = gridDivisions + 1;

            // dtMin is a slack factor between 0.999 and 1. Example: scaled range 2..8 gives 1 -
            // 0.75*0.001 = 0.99925.
            if (maxVal != 0)
	      dtMin = Math.Max(0.999, 1 - Math.Abs((maxVal - minVal) / maxVal)*0.001);
            else
	      dtMin = 0.999;
            
	    dtMin = Math.Min(dtMin, 1);

	    // Multiplying a negative minimum by dtMin moves it toward zero, and dividing a positive
	    // one by dtMin moves it up, so a minimum lying just under a step boundary snaps to that
	    // boundary instead of adding a division.
	    if (minVal < 0)
		gridMin = RoundedDownDouble(dtMin * minVal / divSize) * divSize * multiplier;
	    else
		gridMin = RoundedDownDouble(minVal / divSize / dtMin) * divSize * multiplier;

	    // Adds divisions until the top gridline reaches dtMin times the real maximum; the cap of
	    // 12 holds for both step sizes because counting starts at 4.
	    while (true)
	    {
		if (!((gridMin + gridDivSize * gridDivisions < dtMin * (maxVal * multiplier)) && (gridDivisions < 12)))
			break;

		if (forceEvenDivisions)
		    gridDivisions = gridDivisions + 2;
		else
		    gridDivisions = gridDivisions + 1;
	    }
        return ;
        }


        /// <summary>
        /// Works on log-axis exponents: both ends are floored at -16, the same floor as LoggY, an
        /// empty range is opened up, the range is widened by 10% about its centre and split into
        /// two divisions. Example: 3..3 becomes 2..4, then 1.9..4.1 with a step of 1.1.
        /// </summary>
        public static void GetLogGridParameters(double minVal, double maxVal, int logScaleBase, ref double gridMin, ref double gridDivSize, ref int gridDivisions)
        {
            if (minVal < -16.0)	    
		  minVal = -16.0;

            if (maxVal < -16.0)	    
		  maxVal = -16.0;

	    if (minVal == maxVal)
	    {
		// One power of ten at or below the value's size; for 0 this is 1, giving -1..1.
		double aux = MagnitudeMultiplier(minVal);
	   	minVal = Math.Max(minVal - aux, -16);
		maxVal = minVal + 2 * aux;
	    }

	    double rangeVal = maxVal - minVal;
	    minVal = ((maxVal + minVal) / 2.0) - (rangeVal / 2.0 * 1.1);
	    maxVal = minVal + (rangeVal * 1.1);
            // The widened minimum can drop below -16 again, so it is clamped; the step is then
            // taken from the clamped start.
            gridMin = Math.Max(minVal, -16);

	    gridDivisions = 2;
	    gridDivSize = (maxVal - gridMin) / gridDivisions;
        }


        /// <summary>
        /// Returns the x where the line through (x1, y1) with this slope reaches y; a flat line
        /// never reaches another y, so x1 is returned instead of dividing by zero.
        /// </summary>
        public static int GetXIntersect(int x1, int y1, int y, double slope)
        {
	    if (slope == 0)	   
		return x1;
	    else 
		return RoundDouble(x1 + (y - y1) / slope);

	}

	/// <summary>
	/// Rounds through RoundDouble, so results beyond the int range saturate.
	/// </summary>
	public static int GetYIntersect(int x1, int y1, int x, double slope)
	{
	    return RoundDouble(y1 + slope * (x - x1));
	}


	/// <summary>
	/// Inclusive test; the two bounds may come in either order.
	/// </summary>
	public static bool IntIsBetween(int argVal, int argVal1, int argVal2)
	{
	    int lowVal = Math.Min(argVal1, argVal2);
	    int highVal = Math.Max(argVal1, argVal2);
	    if ((argVal >= lowVal) && (argVal <= highVal)) { return true; }
	    return false;
	}

	public static bool IsBetween(double argVal, double argVal1, double argVal2)
	{
	    double lowVal = Math.Min(argVal1, argVal2);
	    double highVal = Math.Max(argVal1, argVal2);
	    if ((argVal >= lowVal) && (argVal <= highVal)) { return true; }
	    return false;
	}

	/// <summary>
	/// Checks the upper bound first, so if argMin exceeds argMax a value above argMax returns
	/// argMax.
	/// </summary>
	public static double DoubleInRange(double argValue, double argMin, double argMax)
	{
	    if (argValue > argMax)
		return argMax;
	    else if (argValue < argMin)
		return argMin;
	    else
		return argValue;
	}

	public static int TruncateDouble(double argDouble)
	{
            // Saturates at ±2147483647 instead of overflowing the cast.
            if (argDouble < -2.147483647E+9)
			return -2147483647;
	    else if (argDouble > 2.147483647E+9)
		return Int32.MaxValue;
	    else
		return (int) Math.Truncate(argDouble);
	}

	/// <summary>
	/// The key helpers drop the first token (the key) and parse what follows. Example: "Width, 12"
	/// yields the token "Width", then "12".
	/// </summary>
	public static int ExtractIntegerAfterKey(string argString)
	{
	    GetNextTokenFromString(ref argString, null);
	    return StringUtils.StrToInt(GetNextTokenFromString(ref argString, null));
	}

	public static double ExtractDoubleAfterKey(string argString)
	{
	    GetNextTokenFromString(ref argString, null);
	    double result = 0.0;
	    // The success flag is ignored; the result keeps whatever ConvertStringToReal left in it,
	    // starting from 0.0.
	    ConvertStringToReal(GetNextTokenFromString(ref argString, null), ref result);
	    return result;
	}

	public static string ExtractStringAfterKey(string argString)
	{
	    // Only the key is removed; the rest of the line, with any spaces and quotes inside it, is
	    // returned trimmed.
	    GetNextTokenFromString(ref argString, null);
	    string result = argString;
	    result = StringUtils.Trim(result);
	    return result;
	}

	public static bool ExtractBooleanAfterKey(string argString)
	{
	    GetNextTokenFromString(ref argString, null);
	    // Case-insensitive substring test, so any occurrence of TRUE in the remainder gives true.
	    return (StringUtils.Pos("TRUE", argString.ToUpper(), 1) != 0);
	}

	public static string BooleanString(bool argBoolean)
	{
            if (argBoolean)
			return "TRUE";
	    else
		return "FALSE";
	}

    public static string DoubleString(double argDouble)
    {
        // Fifteen significant digits in exponent form, using the current culture's decimal
        // separator.
        return argDouble.ToString("E14");
    }

	/// <summary>
	/// Replaces everything after the last '.' with argExtension and uppercases the name. Example:
	/// "wave.dat" with "CSV" gives "WAVE.CSV". A name without a dot gets the extension appended
	/// directly, so "wave" gives "WAVECSV".
	/// </summary>
	public static string GetNewExtensionFileName(string argDataFileName, string argExtension)
	{
	    string uppercaseDataFileName = argDataFileName.ToUpper();
	    int loc = uppercaseDataFileName.Length;
	    while (loc > 1 && StringUtils.DIndex(uppercaseDataFileName, loc) != '.')
	    {
		--loc;
	    }
	    if (loc > 0 && StringUtils.DIndex(uppercaseDataFileName, loc) != '.')
		loc = uppercaseDataFileName.Length;
	    return StringUtils.Copy(uppercaseDataFileName, 1, loc) + argExtension;
	}

	/// <summary>
	/// Opens the client's common color dialog seeded with the current color. The parameter string
	/// is passed by ref, and the dialog's reply is read from it. The color is changed and true
	/// returned only when result is TRUE and a Color value is present; otherwise color is left as
	/// it was.
	/// </summary>
	public static bool SelectAColor(ref int color)
	{
            string colorText = "" ;
	    Utils.Str(color, ref colorText);

	    string parameter = "Dialog = Color | Color = " + colorText;

	    DXP.Utils.MessageRouterSendCommandToModule("RunCommonDialog Client", ref parameter, DXP.GlobalVars.Client?.GetCurrentView());

            string result = "" ;
	    if (DXP.Utils.GetParamterValue(parameter, "result", ref result) && (result.ToUpper() == "TRUE")
	        && DXP.Utils.GetParamterValue(parameter, "Color", ref result))   // returns color
	    {
                int code = 0;
                // The parse status code is not checked.
                Utils.Val(result, ref color, ref code);
                return (true);
	    }
	    else
		return(false);
	}
        
	/// <summary>
	/// Returns the shift that centres floor..ceiling on zero; a zero step yields 0. Example: floor
	/// -1, ceiling 3 gives -1. Shifts below 1e-5 of a step are treated as 0.
	/// </summary>
	public static double GetYOffset(double yFloor, double yCeiling, double yDivSize)
	{
	    if (yDivSize == 0)
		return 0;

	    double yOffset = -(yFloor + yCeiling) / 2;
	    if (AbsDouble(yOffset) < 0.00001 * yDivSize)
		yOffset = 0;

	    return yOffset;
	}


	public static double GetFitYOffset(double yFloor, double yMin, double yMax, double yDivSize, int yDivisions)
	{
	    if (yDivSize == 0)
		return 0;

	    // Centres the span covered by the divisions. Example: floor 0, step 2, 5 divisions gives
	    // -5.
	    return -(yFloor + yDivSize * yDivisions / 2);
	}


	public static int InRange(int position, int min, int max)
	{
	    if (position > max)
		return max;
	    if (position < min)
		return min;
	    return position;
	}


	public static UInt32 GetColor(int argIndex, UInt32 argBackgroundColor)
	{
	    // The palette index wraps modulo 15; a negative index leaves a negative remainder in C#.
	    return BasicClasses.SimViewColorManager().Signal((argIndex % 15), argBackgroundColor);

	}

	/// <summary>
	/// Colors are packed with red in the low byte. UInt32.MaxValue passes through unchanged as a
	/// marker. Each channel goes through a square-root curve: 64 becomes 128, and 0 is first raised
	/// to 1 so that black becomes 16,16,16.
	/// </summary>
	public static UInt32 LightenColor(UInt32 argColor)
	{
	    if (argColor == UInt32.MaxValue)
		return argColor;

	    UInt32 red = Math.Max(1, ((argColor & 255)));
	    UInt32 green = Math.Max(1, ((argColor & 65280) >> 8));
	    UInt32 blue = Math.Max(1, ((argColor & 16711680) >> 16));

	    UInt32 redDblt = (UInt32)Math.Round(Math.Sqrt(red / 255.0) * 255.0);
	    UInt32 greenDblt = (UInt32)Math.Round(Math.Sqrt(green / 255.0) * 255.0);
	    UInt32 blueDblt = (UInt32)Math.Round(Math.Sqrt(blue / 255.0) * 255.0);

	    return redDblt + (greenDblt << 8) + (blueDblt << 16);
	}

	/// <summary>
	/// Square curve per channel: 128 becomes 64. Channels are capped at 254 first, so white 255
	/// becomes 253 and still darkens.
	/// </summary>
	public static UInt32 DarkenColor(UInt32 argColor)   
	{
	    if (argColor == UInt32.MaxValue)
		return argColor;

	    UInt32 red = Math.Min(254, ((argColor & 255)));
	    UInt32 green = Math.Min(254, ((argColor & 65280) >> 8));
	    UInt32 blue = Math.Min(254, ((argColor & 16711680) >> 16));

	    UInt32 redDblt = (UInt32)Math.Round(Math.Pow(red / 255.0, 2) * 255.0);
	    UInt32 greenDblt = (UInt32)Math.Round(Math.Pow(green / 255.0, 2) * 255.0);
	    UInt32 blueDblt = (UInt32)Math.Round(Math.Pow(blue / 255.0, 2) * 255.0);

	    return redDblt + (greenDblt << 8) + (blueDblt << 16);
	}


	public static int InvertColor(int argColor)                 // make the color the opposite
	{
	    // Bits above the blue byte are dropped from the result.
	    int red = argColor & 255;
	    int green = (argColor & 65280) >> 8;
	    int blue = (argColor & 16711680) >> 16;

	    red = 255 - red;
	    green = 255 - green;
	    blue = 255 - blue;

	    return (red | (green << 8) | (blue << 16));
	}


	public static bool Inside(int x, int y, int left, int top, int right, int bottom)
	{
	    // All four edges count as inside.
	    return ((x >= left && x <= right) && !(y < top || y > bottom));
	}


        public static rt_basic.TRect GetRect(int x1, int y1, int x2, int y2)
	{
            // Orders the corners so that left is at most right and top is at most bottom.
            return TRectHelper.Create(
            Math.Min(x1, x2),
            Math.Min(y1, y2),
            Math.Max(x1, x2),
            Math.Max(y1, y2));
	}


	public static string AppendUnit(string valStr, string unitStr)
	{
	    // Adds a space only after a trailing digit in a value longer than one character: "12" with
	    // "V" gives "12 V", "1.5k" gives "1.5kV", and "5" gives "5V".
	    if ((valStr.Length > 1) && char.IsDigit(StringUtils.DIndex(valStr, valStr.Length)))
		return valStr + " " + unitStr;
	    else
		return valStr + unitStr;
	}

	/// <summary>
	/// Returns the next trimmed token and shortens s to start at the token after it. Example: "a,
	/// 'b c' d" yields "a" and leaves "'b c' d"; the next call yields "b c" and leaves "d".
	/// </summary>
	public static string GetNextTokenFromString(ref string s, DXP.TSysCharSet delimiter = null)
        {
            // Default delimiters are NUL, quote, comma, space, LF, CR and tab; the quote also
            // opens a quoted token.
            if (delimiter == null)
            {
                DXP.TSysCharSet sysCharSet = new DXP.TSysCharSet();
                sysCharSet.Add('\0');
                sysCharSet.Add('\'');
                sysCharSet.Add(',');
                sysCharSet.Add(' ');
                sysCharSet.Add('\n');
                sysCharSet.Add('\r');
                sysCharSet.Add('\t');
                delimiter = sysCharSet;
            }

            int tokenBegin;
            int tokenEnd;
            bool skipNextChar;
            FindToken(s, delimiter, out tokenBegin, out tokenEnd, out skipNextChar);

            // With nothing but delimiters left, s is emptied so that repeated calls end.
            if (tokenBegin == -1)
            {
                s = string.Empty;
                return string.Empty;
            }

            int startPos = tokenEnd;
            // Steps past the closing quote of a quoted token.
            if (skipNextChar)
            {
                ++startPos;
            }

            // Skips the delimiters that follow but stops on a quote, so a quoted token comes next.
            int newStart = IndexOfChar(s, startPos, x => !delimiter.Contains(x) || x == '\'');
            if (newStart == -1)
            {
                newStart = s.Length;
            }

            string token = s.Substring(tokenBegin, tokenEnd - tokenBegin);
            s = s.Substring(newStart);

            return token.Trim();
	}
	
	/// <summary>
	/// Finds the bounds of the first token. For a quoted token the quotes are excluded, and an
	/// unterminated quote runs to the end of the string.
	/// </summary>
	private static void FindToken(string s, DXP.TSysCharSet delimiter, out int tokenBegin, out int tokenEnd, out bool skipNextChar) 
	{
	   tokenEnd = -1;
	   skipNextChar = false;
	
	   tokenBegin = IndexOfChar(s, 0, x => !delimiter.Contains(x) || x == '\'');
	   if (tokenBegin == -1)
	   {
	       return;
	   }
	
	   if (s[tokenBegin] == '\'')
	   {
	       tokenBegin += 1;
	       tokenEnd = IndexOfChar(s, tokenBegin, x => x == '\'');
	       if (tokenEnd != -1)
	       {
	           skipNextChar = true;
	       }
	   }
	   else
	   {
	       tokenEnd = IndexOfChar(s, tokenBegin, x => delimiter.Contains(x));
	   }
	
	   if (tokenEnd == -1)
	   {
	       tokenEnd = s.Length;
	   }
	}

	/// <summary>
	/// Linear scan from startIndex; returns -1 when nothing matches or startIndex is past the end.
	/// </summary>
	static int IndexOfChar(string s, int startIndex, Predicate<char> predicate)
	{
	    for (int i = startIndex; i < s.Length; i++)
	    {
	        if (predicate(s[i]))
	        {
	            return i;
	        }
	    }
	
	    return -1;
	}

        /// <summary>
        /// Parses with Val and, when Val reports a nonzero status, retries with TryStrToFloat after
        /// setting the thread's decimal separator to a comma, then puts back the original culture.
        /// The return value is true in every path.
        /// </summary>
        public static bool ConvertStringToReal(string s, ref double n)
        {
	    int result = 0;

	    s = StringUtils.Trim(s.ToUpper()) ;
	    int index = StringUtils.Pos("E", s, 1);
	    if (index != 0)
	    {
	        // Reads up to ten characters after the first E as the exponent.
	        string exponentAsString = StringUtils.Trim(StringUtils.Copy(s, index + 1, 10));
	        double exponent = 0.0;

		Utils.Val(exponentAsString, ref exponent, ref result);
                if (Math.Abs(exponent) > 50)       // exponent out of range in certain locales!
                    n = 0;
	    }

	    Utils.Val(s, ref n, ref result);
	    if (result != 0)    // may happen with exponent out of range in some locales
	    {
		var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
		var customCulture = new System.Globalization.CultureInfo(culture.Name);
                customCulture.NumberFormat.NumberDecimalSeparator = "," ;
                System.Threading.Thread.CurrentThread.CurrentCulture = customCulture ;
                StringUtils.TryStrToFloat(s, ref n);
		System.Threading.Thread.CurrentThread.CurrentCulture = culture ;
	    }
	    return true;
        }


        /// <summary>
        /// Returns the neighbouring Step-table size above or below divSize. It normalizes by
        /// OrderOfMagnitude, finds the first entry the value does not clearly exceed (shifting by
        /// 1000 each time all nine are passed), moves one index, and crosses into the next
        /// thousand-group at either end. The result is clamped to 1e-24..1e51; a divSize below the
        /// order table gives order 0 and so 1e-24.
        /// </summary>
        public static double GetNextDivSize(double divSize, bool up)
        {
            double order;
	    int j;
	    int i;
	    double val;

	    val = divSize;
	    order = OrderOfMagnitude(val);

	    if (order > 0)
		val = val / order;

	    j = 1;
	    i = 0;
	    while (true)
	    {
		if (i == 9)
	        {
		  val = val / 1000;
		  j = j * 1000;
		  i = 0;
	        }

		if (0.999 * val > Consts.Step[i])
		    i = i + 1;
		else
		    break;
	    }

	    if (up)
		i = i + 1;
	    else
		i = i - 1;

            if (i < 0)               // can happen if order is .00123 or smaller
                val = Consts.Step[8] / 1000;
	    else if (i >= 9)
                val = Consts.Step[0] * 1000;
	    else
                val = Consts.Step[i];

	    return Math.Max(Math.Min(val * order * j, 1E+51), 1E-24);
        }

	public static double MinDivisionSize(double argRange, double argMaxZoomFactor)
	{
	    try
	    {
		// Example: range 1000 with a maximum zoom of 10 gives 1000/120 ≈ 8.33, and the next table
		// step above it is returned.
		double divideBy = Math.Abs(argRange) / (12 * argMaxZoomFactor);
		return Math.Max(1E-24, GetNextDivSize(divideBy, true));
	    }
	    catch(Exception )
	    {
		return 1E-24;
	    }
	}

	private static double EngToVal(string str)
	{
	   double result;
	   // Discards the success flag.
	   EngToVal(str, out result);
	   return result;
	}
// return true if conversion succeeded, value returned in "value"
	public static bool EngToVal(string str, out double value)
	{
	    // A trailing letter is stripped and scales the number. Case matters only for M (mega) and
	    // m (milli): "4.7k" gives 4700, "10M" gives 1e7 and "10m" gives 0.01. F and f both mean
	    // 1e-15. Any other letter is stripped with a scale of 1, so "5V" gives 5.
	    double unit = 1;	    
	    value = 0; // reget compiler to shutup

	    int len = str.Length;
	    if (len == 0)	   
		return false;

	    char ch = str[len-1];
	    if (char.IsLetter(ch)) {
        
		str = str.Remove(len -1);
		switch (ch) {
		   case 'T' :
		   case 't' :
			unit = 1e12;
			break;
		   case 'G' :
		   case 'g' :
			unit = 1e9;
			break;
		   case 'M' :		// note that 'm' is eng for 1/1000
			unit = 1e6;
			break;
		   case 'K' :
		   case 'k' :
			unit = 1e3;
			break;
		   case 'm' :
			unit = 1e-3;
			break;
		   case 'U' :
		   case 'u':
			unit = 1e-6;
			break;
		   case 'N' :  
		   case 'n' :
			unit = 1e-9;
			break;
		   case 'P' :    
		   case 'p' :
			unit = 1e-12;
			break;
		   case 'F':				// F means farad
		   case 'f' :			// f means femto
			unit = 1e-15;
			break;
		}
	    }

            if (!StringUtils.TryStrToFloat(str, ref value))
		return false;

            value = value * unit ;
	    return true;
	}

	public static string ValToEng(double val)
	{
	    // Uses the value as its own reference, with three digits after the point.
	    return ValToEngRefPrec(val, val, 3);
	}

	/// <summary>
	/// Formats an axis label. Linear axes use the larger end as reference, so every label shares
	/// one unit prefix; log axes use the label's own value. Labels tiny relative to the range
	/// (below 1e-4 of it) are printed as zero with the reference's unit, which hides leftover
	/// rounding residue near zero.
	/// </summary>
	public static string AxisValToEng(double argVal, double argMinVal, double argMaxVal, BasicTypes.TScaleMode argScaleMode, int argPrecision, int argBase)
	{
	    double refVal;
	    double rangeVal = argMaxVal - argMinVal;
	    switch(argScaleMode)
	    {
	    case BasicTypes.TScaleMode.eLinear : 
		refVal = Math.Max(AbsDouble(argMinVal), AbsDouble(argMaxVal));
		break;
	    case BasicTypes.TScaleMode.eLog : 
		refVal = argVal;
		break;
	    default : 
		refVal = argVal;
		break;
	    }

	    if ((argScaleMode == BasicTypes.TScaleMode.eLinear) && (Math.Abs(refVal) < Consts.OrderVal[0] * 1000) && (AbsDouble(rangeVal) > 0.0) && (AbsDouble(argVal / rangeVal) < 0.0001))
	    {
		double divisionValue = 0;
		string unitStr = "";
		GetOrderInfo(refVal, ref divisionValue, ref unitStr);
		// Builds " 0" plus the separator and argPrecision zeros, followed by the unit.
		string returnStr = " 0"+WaveMathFunctions.GetDecimalSeparator();
		for (int i = 1; i <= argPrecision; i++)
		  returnStr += "0" ;
		return returnStr + unitStr ;
	    }
	    else
		return ValToEngRefPrec(GetAxisValue(argVal, argScaleMode, argBase), GetAxisValue(refVal, argScaleMode, argBase), argPrecision);
	}

	/// <summary>
	/// Ranges below about 1e-21, including zero and negatives, are replaced by 1.
	/// </summary>
	public static double GetValidRange(double val)
	{
	   if (val < 9.999999682655225E-22)
		return 1;
	   else
		return val;
	}

	public static int GetValidDivisions(int val)
	{
	   return Math.Max(val, 1);
	}

	public static double GetValidDivSize(double val)
	{
	   return Math.Max(val, 1E-24);
	}

	public static string ValToEngPrec(double val, int maxPrecision)
	{
	    return ValToEngRefPrec(val, val, maxPrecision);
	}

	/// <summary>
	/// Returns a power of ten tied to the size of |val|: 3 gives 1, 250 gives 100, 0.5 gives 0.1,
	/// and an exact 0.1 gives 0.01. Zero gives 1.
	/// </summary>
	public static double MagnitudeMultiplier(double val)
	{
	   double exponent = 0;

	    val = Math.Abs(val);

	    if (val == 0)
		exponent = 0;
	    else if (val >= 1)
	    {
		exponent = -1;       // due to 1 operation below
		while (val >= 1)
		{
		  val = val / 10.0;
		  exponent ++;
		}
	    }
	    else
		while (val <= 1)
		{
		  exponent -- ;
		  val = val * 10.0;
		}

	    return Math.Pow(10, exponent);
	}

	/// <summary>
	/// Returns the first OrderVal entry not above |val|, scanning from index 0, or 0 when none
	/// qualifies.
	/// </summary>
	public static double OrderOfMagnitude(double val)
	{

	    if (val < 0)
		val = -val;

	    for (int i = 0; i <= 25; i++)		// orderVal is double[26]
		if (val >= Consts.OrderVal[i])
		    return Consts.OrderVal[i];

	    return 0;
	}


	/// <summary>
	/// Non-positive input gives 1 instead of negative infinity or NaN.
	/// </summary>
	public static double Logg10(double x)
	{
	    double result;
	    if (x > 0)
      		result = Math.Log10(x);
	    else
		result = 1;

	    return result;
	}

	public static double LoggN(double x, int  @base)
	{
	    double result;
	    if (x > 0)
      		result = Math.Log(x, @base);
	    else
		result= 1;

	    return result;
	}

	/// <summary>
	/// Non-positive input and results below -16 both give -16, the floor that the log grid uses.
	/// </summary>
	public static double LoggY(double x, int @base)
	{
	    double result;
	    if  (x > 0)
      		result = Math.Log(x, @base);
	    else
		result = -16;

	    if (result < -16)
		result = -16;

	    return result;
	}


	public static int RoundUp(double argDouble)
	{
	    int result;

	    // A checked cast throws outside the int range, and the handler saturates to ±2147483647.
	    // NaN also throws there and lands on the negative side.
	    try { result = checked((int)Math.Ceiling(argDouble)); }
	    catch (Exception )
          {
            if (argDouble >= 2.147483647E+9)
			     result = 2147483647;
            else
			     result = -2147483647 ;
        }
	    return result;
	}

	public static int RoundDown(double argDouble)
	{
	    int result ;
	    try { result = checked((int)Math.Floor(argDouble)); }
	    catch (Exception )
          {
            if (argDouble >= 2.147483647E+9)
			     result = 2147483647;
            else
			     result = -2147483647 ;
        }
	    return result;
	}

	public static int RoundDouble(double argDouble)
	{
	    int result ;
		try { result = checked((int)Math.Round(argDouble)); }
		 catch (Exception )
          {
            if (argDouble >= 2.147483647E+9)
			     result = 2147483647;
            else
			     result = -2147483647 ;
        }
		return result;
	}

	public static double RoundedDouble(double argDouble)
	{
	    double result;
		// Math.Round rounds half to even: 2.5 gives 2.
		try { result = Math.Round(argDouble); }
		 catch (Exception )
          {
	      result = argDouble;
        }
		return result;
	}

	public static double RoundedDownDouble(double argDouble)
	{
		    try
		    {
			// Values at or above this bound are returned unfloored.
			if (argDouble < 2.147483647E+9)
			   return Math.Floor(argDouble);
			else
			   return argDouble;
		    }
		    catch (Exception )
		    {
			return argDouble;
		    }
	}

	public static double AbsDouble(double argDouble)
	{
	    if (argDouble < 0)
		return -argDouble;
	    else
		return argDouble;
	}

	/// <summary>
	/// Log axes store exponents, so the value is raised to argBase to get it back in linear units;
	/// unknown modes give 0.
	/// </summary>
	public static double GetAxisValue(double argValue, BasicTypes.TScaleMode argScaleMode, int argBase)
	{
	    switch(argScaleMode)
	    {
		case BasicTypes.TScaleMode.eLinear: 
		    return argValue ;
		case BasicTypes.TScaleMode.eLog: 
		    return InverseLogN(argValue, argBase) ;
		default: 
		    return 0;
	    }
	}


	public static double InverseLog10(double argDouble)
	{
	    double result;
	    // The exponent is capped at 200; there is no lower cap.
	    if (argDouble > 200)
		result = Math.Pow(10.0, 200);
	    else
		result= Math.Pow(10.0, argDouble);
	    return result;
	}


	public static double InverseLogN(double argDouble, int argBase)
	{
	    double result;
	    if (argDouble > 200)
		result = Math.Pow(argBase, 200);
	    else
		result = Math.Pow(argBase, argDouble);

	    return result;
	}

	public static TDataValue ConvertNumber(TDataValue argReal, TDataValue argImaginary, Rt_SimView.TDataType argDataType, BasicTypes.TScaleMode argScaleMode, int argBase)
	{

	    // Picks the requested component, then takes the log for log axes; a non-positive value
	    // there becomes 1 through LoggN.
	    double linearValue = ConvertNumberWithoutLimits(argReal, argImaginary, argDataType);

	    switch (argScaleMode)
	    {
	    case BasicTypes.TScaleMode.eLinear: 
		return linearValue;
	    case BasicTypes.TScaleMode.eLog: 
		return LoggN(linearValue, argBase);
	    default: 
		return 0.0;
	    }
	}

	public static TDataValue ConvertYNumber(TDataValue argReal, TDataValue argImaginary, TDataValue xReal, Rt_SimView.TDataType argDataType, BasicTypes.TScaleMode argScaleMode, TDataValueList argDataList, int index, int argBase)
	{
	    // The Y path also handles phase and group delay, which need the neighbouring samples in
	    // argDataList.
	    double linearValue = ConvertYNumberWithoutLimits(argReal, argImaginary, xReal, argDataType, argDataList, index);

	    switch (argScaleMode)
	    {
	    case BasicTypes.TScaleMode.eLinear: 
		return linearValue;
	    case BasicTypes.TScaleMode.eLog: 
		return LoggY(linearValue, argBase);
	    default: 
		return 0.0;
	    }
	}
	 

	public static double ConvertNumberWithoutLimits(TDataValue argReal, TDataValue argImaginary, Rt_SimView.TDataType argDataType) // double below!
	{
	    switch(argDataType)
	    {
	    case Rt_SimView.TDataType.eReal: 
		return argReal;
	    case Rt_SimView.TDataType.eImaginary: 
		return argImaginary;
	    case Rt_SimView.TDataType.eMagnitude: 
		return GetMagnitude(argReal, argImaginary);
	    case Rt_SimView.TDataType.eMagnitudeInDecibels: 
		return GetMagnitudeInDecibels(argReal, argImaginary);
	    default: 
		return 0;
	    }
	}

	/// <summary>
	/// Phase is unwrapped against the phase stored for the previous sample, and the first sample is
	/// unwrapped against 0. All other types fall through to the plain conversion.
	/// </summary>
	public static double ConvertYNumberWithoutLimits(TDataValue argReal, TDataValue argImaginary, TDataValue xReal, Rt_SimView.TDataType argDataType, TDataValueList argDataList, int index)
	{
	    if (argDataType == Rt_SimView.TDataType.eGroupDelay)
		return GetGroupDelay(argReal, argImaginary, xReal, argDataList, index);
	    if (argDataType == Rt_SimView.TDataType.ePhaseInDegrees)
	    {
		if (index > 0)
		    return GetPhaseInDegrees(argReal, argImaginary, argDataList.GetYPhase(index - 1));
		else
		    return GetPhaseInDegrees(argReal, argImaginary, 0);
	    }
	    if (argDataType == Rt_SimView.TDataType.ePhaseInRadians)
	    {
		if (index > 0)
		    return GetPhaseInRadians(argReal, argImaginary, argDataList.GetYPhase(index - 1));
		else
		    return GetPhaseInRadians(argReal, argImaginary, 0);
	    }
	    else
		return ConvertNumberWithoutLimits(argReal, argImaginary, argDataType);

	}

	/// <summary>
	/// Negative slope of phase, in turns, over x between two adjacent samples. For index &gt; 0
	/// these are index-1 and index; for the first sample, 0 and 1. Example: a drop of 36° over 1000
	/// gives -(-0.1/1000) = 1e-4. It returns 0 for a single point or equal x.
	/// </summary>
	public static double GetGroupDelay(double real, double imag, double xreal, TDataValueList argDataList, int index)
	{
	    double a, b, ph1, ph2;

	    if (index > 0)
	    {
		a = argDataList.GetXReal(index - 1);
		double dum = argDataList.GetYReal(index - 1);
		double yImg = argDataList.GetYImag(index - 1);
		ph1 = GetPhaseInDegrees(dum, yImg, argDataList.GetYPhase(index - 1)) / 360;
		b = argDataList.GetXReal(index);
		dum = argDataList.GetYReal(index);
		yImg = argDataList.GetYImag(index);
		ph2 = GetPhaseInDegrees(dum, yImg, argDataList.GetYPhase(index - 1)) / 360;
	    }
	    else
		if (argDataList.PointCount > 1)
		{
		    a = argDataList.GetXReal(0);
		    double dum = argDataList.GetYReal(0);
		    double yImg = argDataList.GetYImag(0);
		    ph1 = GetPhaseInDegrees(dum, yImg, 0) / 360;
		    b = argDataList.GetXReal(1);
		    dum = argDataList.GetYReal(1);
		    yImg = argDataList.GetYImag(1);
		    ph2 = GetPhaseInDegrees(dum, yImg, argDataList.GetYPhase(1)) / 360;
		}
		else
		    return 0;

	    if (b != a)
		return -((ph2 - ph1) / (b - a));
	    else
		return 0;
	}


	/// <summary>
	/// Chooses, among the raw atan2 angle shifted into the previous phase's turn or a neighbouring
	/// one, the value within 180° of the previous phase; the next turn is checked first. Example:
	/// previous 170°, raw -175°, gives 185°.
	/// </summary>
	public static double GetPhaseInDegrees(double real, double imag, double prevPhaseInRadians)
	{
   		 double phase = (Math.Atan2(imag, real) / Math.PI) * 180;
	   	 double prevPhase = (prevPhaseInRadians / Math.PI) * 180;
	   	 int index = GetPhaseIndex(prevPhase);

   	 double equivPhase = phase + 360 * index;
   	 double equivPhaseP = phase + 360 * (index + 1);
   	 double equivPhaseM = phase + 360 * (index - 1);

	    if (Math.Abs(prevPhase - equivPhaseP) < 180)
		return equivPhaseP;
	    else if (Math.Abs(prevPhase - equivPhaseM) < 180)
		return equivPhaseM;
	    else
		return equivPhase;
	}

	/// <summary>
	/// Same unwrapping as the degree version, with the turn index found through degrees.
	/// </summary>
	public static double GetPhaseInRadians(double real, double imag, double prevPhaseInRadians)
	{
	    double phase = Math.Atan2(imag, real);
	    int index = GetPhaseIndex(prevPhaseInRadians / Math.PI * 180);

	    double equivPhase = phase + 2 * Math.PI * index;
	    double equivPhaseP = phase + 2 * Math.PI * (index + 1);
	    double equivPhaseM = phase + 2 * Math.PI * (index - 1);

	    if (Math.Abs(prevPhaseInRadians - equivPhaseP) < Math.PI)
		return equivPhaseP;
	    else if (Math.Abs(prevPhaseInRadians - equivPhaseM) < Math.PI)
		return equivPhaseM;
	    else
		return equivPhase;
	}


	public static double GetMagnitude(double real, double imag)
	{
	    return Math.Sqrt(real * real + imag * imag);
	}


	public static double GetMagnitudeInDecibels(double real, double imag)
	{
	    double magnitude = GetMagnitude(real, imag);
	    // A zero magnitude gives -999.9 instead of negative infinity.
	    if (magnitude > 0)
		return 20 * Math.Log10(magnitude);
	    else
                return -999.9;
	}


	/// <summary>
	/// Comparison that puts longer strings first, so "abc" sorts before "ab"; equal lengths fall
	/// back to string.Compare.
	/// </summary>
	public static int LengthSort(string str1, string str2)
	{
	    int length1 = str1.Length;
	    int length2 = str2.Length;
	    if (length1 < length2)
		return 1;
	    else if (length1 > length2)
		return -1;
	    else
		return string.Compare(str1, str2);
	}


	public static string GetUnitStr(string argUnitStr, Rt_SimView.TDataType argDataType)
	{
	    switch(argDataType)
	    {
	    case Rt_SimView.TDataType.eMagnitude: 
		return argUnitStr;
	    case Rt_SimView.TDataType.eMagnitudeInDecibels: 
		return "dB";
	    case Rt_SimView.TDataType.ePhaseInRadians: 
		return "Rad";
	    case Rt_SimView.TDataType.ePhaseInDegrees: 
		return "Deg";
	    case Rt_SimView.TDataType.eReal: 
		return argUnitStr;
	    case Rt_SimView.TDataType.eImaginary: 
		return "j";
	    case Rt_SimView.TDataType.eGroupDelay: 
		return "s";
	    default: 
		return "";
	    }
	}


	/// <summary>
	/// Tries 9 down to 4 digits and stops at the first count where dropping one more digit changes
	/// the value parsed back from the label. If every drop keeps the value, the loop exits at 3.
	/// </summary>
	public static int GetPrecision(double argValue, double argMin, double argMax, BasicTypes.TScaleMode argScaleMode, int argBase)
	{
	    int precision;

	    for (precision = 9; precision >= 4; precision--)
        	if (EngToVal(AxisValToEng(argValue, argMin, argMax, argScaleMode, precision, argBase)) != EngToVal(AxisValToEng(argValue, argMin, argMax, argScaleMode, precision - 1, argBase)))
		    break;

	    return precision;
	}


	/// <summary>
	/// Items must be boxed doubles; the unboxing cast throws for other boxed types. An empty list
	/// gives 0/0, which is NaN.
	/// </summary>
	public static double Average(List<object> argList)
	{
	    double result = 0 ;
            for (int i = 0; i <= argList.Count - 1; i++)
                result = result + (((double) argList[i]));

	    return result / argList.Count;
	}


	public static double XLinInterpol(double ys, double x1, double y1, double x2, double y2)
	{
	   // A flat segment has no unique crossing, so x1 is returned.
	   if (Math.Abs(y2 - y1) < 1E-30 )
		return x1;
	    else
		return x1 + (x2 - x1) / (y2 - y1) * (ys - y1);
	}

	public static double YLinInterpol(double x1, double y1, double x2, double y2, double x)
	{
	    // A flat or vertical segment returns y2.
	    if ((Math.Abs(y2 - y1) < 1E-30) || (Math.Abs(x2 - x1) < 1E-30) )
		return y2;
	    else
		return (x - x1) * (y2 - y1) / (x2 - x1) + y1;
	}


	/// <summary>
	/// Returns the opposite of the relation the flag names: with lessFlag set it reports val1 &gt;=
	/// val2, and without it val1 &lt; val2.
	/// </summary>
	public static bool ChangeLessGreater(bool lessFlag, double argVal1, double argVal2)
	{
	    if (lessFlag)
		return argVal1 >= argVal2;
	    else
		return argVal1 < argVal2;
	}


	public static bool FloatsEqual(double x, double y)
	{

	    // The tolerance is absolute, so it only loosens the test for values near 1 or smaller.
	    return (x == y) || (Math.Abs(x - y) <= 1E-15);
	}

	public static uint GetBorderColor(SDFInterfaces.IDocumentOptions argDocumentOptions)
	{
	    // Without document options the color manager's default foreground is used; with custom
	    // colors on, the grid color is used.
	    if (argDocumentOptions == null)
		return BasicClasses.SimViewColorManager().DefaultForeground;
	    else if (BasicClasses.SimViewColorManager().CustomColors)
		return argDocumentOptions.GetProperty_GridColor();
	    else
		return argDocumentOptions.GetProperty_ForegroundColor();
	}

	/// <summary>
	/// Returns the wave's slot counted from the top visible slot. Example: wave index 5 with top
	/// slot 3 gives 2. It returns -1 if the wave is not on the axis or the offset is negative or
	/// not below the wave count.
	/// </summary>
	public static int GetDigitalWaveVisibleSlot(SDFInterfaces.IPlottedWave argWave, SDFInterfaces.IPlotAxis argAxis, int argTopSlotNum)
	{

	    var result = -1;
	    int axisWaveCount = argAxis.GetProperty_WaveCount();
	    if (axisWaveCount <= 0)
		return result;

	    for (int i = 0; i < axisWaveCount; i++)
	    {
		if (argAxis.GetProperty_WaveInterface(i) == argWave)
		{
		    result = i;
		    break;
		}
	    }

	    if (result != -1)
	    {
		result = result - argTopSlotNum;
		if ((result < 0) || (axisWaveCount <= result))
		    result = -1;
	    }
	    return result;

	}

	public static int GetDigitalYPosition(int argDigitalSlotNum, double argYPlot)
	{
	    // The Z marker (1.1) is tested before the > 0.5 check, and the X marker (0.5) before the
	    // final else, because either would otherwise draw as 1 or 0. The slot's bottom edge is
	    // (slot + 1) times the field height.
	    if (IsDigitalThirdState(argYPlot))
		return (argDigitalSlotNum + 1) * BasicTypes.Consts.cDigitalWaveFieldHeight - 73;
	    else if (IsDigitalUndefined(argYPlot))
		return (argDigitalSlotNum + 1) * BasicTypes.Consts.cDigitalWaveFieldHeight - 52;
	    else if (argYPlot > 0.5)
		return (argDigitalSlotNum + 1) * BasicTypes.Consts.cDigitalWaveFieldHeight - BasicTypes.Consts.cDigitalOneOffset;
	    else
		return (argDigitalSlotNum + 1) * BasicTypes.Consts.cDigitalWaveFieldHeight;
	}

	public static string GetDigitalYText(double argYVal)
	{
	    // Same test order as GetDigitalYPosition, for the same reason.
	    if (IsDigitalThirdState(argYVal))
		return "Z";
	    else if (IsDigitalUndefined(argYVal))
		return "X";
	    else if (argYVal > 0.5)
		return "1";
	    else
		return "0";
	}

	public static bool IsDigitalUndefined(double argValue)
	{
	    // Compared as float, so values that passed through single precision still match.
	    return ((float) argValue == 0.5f);
	}

	public static bool IsDigitalThirdState(double argValue)
	{
	    return ((float) argValue == 1.1f);
	}

	/// <summary>
	/// Takes the first OrderVal entry not above the reference, together with its prefix string.
	/// Zero or negative references give 0 and a single space, so callers pass absolute values.
	/// </summary>
	public static void GetOrderInfo(double argRefVal, ref double argOrderVal, ref string argOrderStr)
	{

	    argOrderVal = 0;
	    argOrderStr = " ";
	    for (int i = 0; i <= 25; i++)             // OrderVal is double[26]
	    {
		if (argRefVal >= Consts.OrderVal[i])
		{
		    argOrderVal = Consts.OrderVal[i];
		    argOrderStr = Consts.OrderStr[i];
		    return;
		}
	    }
	}


	/// <summary>
	/// Values whose own size or reference reaches OrderVal[0]*1000 use exponent form: "1.2346E+015"
	/// becomes "1.2346e15" (the '+' and one leading zero are dropped), and negative exponents keep
	/// the E- form. Otherwise the value is scaled by the reference's order and printed with a unit
	/// prefix in a right-aligned field maxPrecision+2 wide.
	/// </summary>
	public static string ValToEngRefPrec(double val, double refVal, int maxPrecision)
	{
	    string sign;
	    if (val < 0)
            {
		   sign = "-";
		   val = -val;
            }
	    else
		   sign = "";

	    if ((Math.Abs(val) >= Consts.OrderVal[0] * 1000) || (Math.Abs(refVal) >= Consts.OrderVal[0] * 1000))
	    {
		string exponentForm = string.Format("{0:E4}", val);
		int pos = StringUtils.Pos("E+", exponentForm, 1);
		if (pos > 0)
		{
		    int strLen = exponentForm.Length;
		    int valStart = pos + 2;
		    if ((valStart < strLen) && (StringUtils.DIndex(exponentForm, valStart) == '0'))
			valStart++;
		    return string.Format("{0}{1}e{2}", sign, StringUtils.Copy(exponentForm, 1, pos - 1), StringUtils.Copy(exponentForm, valStart, strLen - valStart + 1));
		}
		return sign + exponentForm;
	    }
	    else
	    {

		double divisionValue = 0;
		string valueStr = "";
		GetOrderInfo(AbsDouble(refVal), ref divisionValue, ref valueStr);
		if (divisionValue > 0)
		    val = val / divisionValue;
	        int numDigitsInInt;
	        // Fewer decimals for larger integer parts. Example: 123.4 with precision 3 gets one
	        // decimal, giving "123.4".
	        if (val >= 100)
		    numDigitsInInt = maxPrecision - 2;
	        else if (val >= 10)
		    numDigitsInInt = maxPrecision - 1;
	        else
		    numDigitsInInt = maxPrecision;

	        if (numDigitsInInt < 0)
		    numDigitsInInt = 0;

	        string format = "0." + new string('0', numDigitsInInt);
                return string.Format("{0}{1," + (maxPrecision + 2).ToString() + ":" + format + ";;" + format + "}{2}", sign, val, valueStr);
	    }
	}

	/// <summary>
	/// Returns the turn k with phaseEq in (360k-180, 360k+180]: 190 gives 1, and -180 gives -1.
	/// </summary>
	public static int GetPhaseIndex(double phaseEq)
	{
	    int result;

	    result = 0;
	    while (phaseEq > 360 * result + 180)
		result = result + 1;
	    while (phaseEq <= (360 * result) - 180)
		result = result - 1;

	    return result;
	}

	/// <summary>
	/// Copies the base plot's x-axis auto flags and scale to every other plot in the chart. Min and
	/// max go through GetAxisValue first, so log exponents are passed to SetXScale as linear
	/// values.
	/// </summary>
	public static void ApplyXAxisIntervalToAllPlots(SDFInterfaces.IPlot basePlot, SDFInterfaces.IChart chart)
	{
	    SDFInterfaces.IXAxis XAxis = basePlot.GetProperty_XAxis();
	    bool AutoXMin = XAxis.GetProperty_AutoXMin();
	    bool AutoXMax = XAxis.GetProperty_AutoXMax();
	    bool AutoXDiv = XAxis.GetProperty_AutoXDiv();

	    double XMin = XAxis.GetProperty_XMin();
	    double XMax = XAxis.GetProperty_XMax();
	    int XDivisions = XAxis.GetProperty_XDivisions();
	    double XDivSize = XAxis.GetProperty_XDivSize();
	    BasicTypes.TScaleMode XScaleMode = XAxis.GetProperty_XScaleMode();
	    int LogScaleBase = XAxis.GetProperty_LogScaleBase();

	    XMin = MiscUtils.GetAxisValue(XMin, XScaleMode, LogScaleBase);
	    XMax = MiscUtils.GetAxisValue(XMax, XScaleMode, LogScaleBase);

	    int plotCount = chart.GetProperty_PlotCount();
	    for (int i = 0; i < plotCount; i++)
	    {
		SDFInterfaces.IPlot currentPlot = chart.GetProperty_Plot(i);
		if (currentPlot != basePlot)
		{
		    SDFInterfaces.IXAxis CurrentXAxis = currentPlot.GetProperty_XAxis();
		    CurrentXAxis.SetProperty_AutoXMin(AutoXMin);
		    CurrentXAxis.SetProperty_AutoXMax(AutoXMax);
		    CurrentXAxis.SetProperty_AutoXDiv(AutoXDiv);
		    currentPlot.SetXScale(XMin, XMax, XDivisions, XDivSize, XScaleMode, LogScaleBase);
		}
	    }
	}
    }
}
