/*
 * Converts internal integer schematic coordinates into rounded doubles and unit-suffixed strings,
 * formats and compares time delays, and wraps the schematic iterator API to gather pins,
 * parameters, implementations and other child objects. A coordinate string is built by
 * CoordUnitToString picking a per-unit CoordToX method, which scales and rounds only the
 * fractional part. The result is formatted with the shared Digits precision, stripped by
 * TrimZeroes, and given the unit string from cUnits. Digits is mutable static state that the
 * three-argument CoordUnitToString swaps for one call. Each iterator helper creates an iterator on
 * the container, sets depth and an object filter, walks First/Next and destroys it on that
 * container. The class also resolves legacy sheet file names against a project, derives OpenBus
 * harness and port names, and lazily loads and caches a schematic compilator by reflection.
 */
using System;

namespace EDP
{
  public static class RtSchUtils
  {
    public const int CDigitsMetric   = 2;
    public const int CDigitsImperial = 3;

	public const string COpenBusPinHarnessEntryParameterName = "OPENBUS~HarnessEntry";

    /// <summary>
    /// Formatting precision per unit system, read by the ...StrNoUnit methods: slot 0 (3 decimals)
    /// for imperial-family output, slot 1 (2 decimals) for metric-family output. The three-argument
    /// CoordUnitToString indexes it with the integer value of TUnitSystem, so the slot order has to
    /// follow that enum.
    /// </summary>
    public static readonly int[] Digits = new int[] { CDigitsImperial, CDigitsMetric };

	public const int CInternalPrecision = 10000;

	/// <summary>
	/// Scale factors for rounding the fractional part: 1000 keeps three decimals for mils, inches
	/// and DXP units, 100000 keeps five decimals for metric values, before string formatting rounds
	/// again to Digits.
	/// </summary>
	private const int CImperialAccuracy = 1000; // (Digits = 3)
	private const int CMetricAccuracy   = 100000; // (Digits = 5)

	/// <summary>
	/// Compilator created once by LoadSchCompilator; isLoading marks a load in progress so
	/// SchCompilator does not start a second one re-entrantly.
	/// </summary>
	private static RT_Workspace.ISchCompilator schCompilator = null;
	private static bool isLoading = false;

	/// <summary>
	/// eAutomatic counts as imperial here, so callers treat it like eImperial when choosing
	/// defaults and digit slots.
	/// </summary>
	private static bool IsImperialUnit( Rt_Schematic.TUnit aUnit )
	{
	  switch (aUnit)
	  {
	    case Rt_Schematic.TUnit.eImperial:
        case Rt_Schematic.TUnit.eInch:
	    case Rt_Schematic.TUnit.eDXPs:
        case Rt_Schematic.TUnit.eAutomatic:
	      return true;

	    default:
	      return false;
	  }
	}

	/// <summary>
	/// A unit in neither list is false for both this and IsImperialUnit.
	/// </summary>
	private static bool IsMetricUnit( Rt_Schematic.TUnit aUnit )
	{
	  switch (aUnit)
	  {
	    case Rt_Schematic.TUnit.eMetric:
	    case Rt_Schematic.TUnit.eCentimetres:
        case Rt_Schematic.TUnit.eM:
	    case Rt_Schematic.TUnit.eAutomaticMetric:
	      return true;

	    default:
	      return false;
	  }
	}

	/// <summary>
	/// Any unit outside the imperial family, including units IsMetricUnit does not list, falls back
	/// to eMetric, so the result is always one of the two values PinPackageLength_Accuracy accepts.
	/// </summary>
	public static Rt_Schematic.TUnit PinPackageLength_DefaultUnit( Rt_Schematic.TUnit aUnit )
	{
	  if (IsImperialUnit(aUnit))
	    return Rt_Schematic.TUnit.eImperial;
	  else
	    return Rt_Schematic.TUnit.eMetric;
	}

	/// <summary>
	/// Returns a decimal count: 3 for eImperial and 5 for eMetric, matching the fractional rounding
	/// in ImperialAccuracy and MetricAccuracy; any other unit throws, so pass the output of
	/// PinPackageLength_DefaultUnit.
	/// </summary>
	public static int PinPackageLength_Accuracy( Rt_Schematic.TUnit aUnit )
	{
	  switch (aUnit)
	  {
	    case Rt_Schematic.TUnit.eImperial:
	      return RtSchUtils.CDigitsImperial;

	    case Rt_Schematic.TUnit.eMetric:
	      return 5;

	    default: throw new Exception("Unknown Unit!");
	  }
	}

	/// <summary>
	/// Reduces the default to the base unit of its family: imperial-family units give eImperial,
	/// metric-family units give eMetric, anything else is returned as is; the choice uses
	/// aDefaultUnit alone.
	/// </summary>
	private static Rt_Schematic.TUnit DetermineUnitFromCoordRange( int c, Rt_Schematic.TUnit aDefaultUnit )
	{
	  if (IsImperialUnit(aDefaultUnit))
	    return Rt_Schematic.TUnit.eImperial;
	  else if (IsMetricUnit(aDefaultUnit))
	    return Rt_Schematic.TUnit.eMetric;

	  return aDefaultUnit;
	}

	/// <summary>
	/// Removes trailing zeros after the decimal point but keeps at least aMinimumDecimals digits
	/// after it. Example: "12.500" with 1 gives i2 = 2, i3 = 3, and i1 falls from 6 to 4, giving
	/// "12.5"; with 2 it stops at "12.50". A string without '.' keeps its zeros, so "100" is
	/// unchanged.
	/// </summary>
	private static string TrimZeroes( string s, int aMinimumDecimals )
	{
	  int i1 = s.Length;
	  int i2 = s.IndexOf('.');
	  if (aMinimumDecimals >= 1 && i2 >= 0)
	  {
		int i3 = i2 + aMinimumDecimals;
		while (i1 > 0 && s[i1-1] == '0' && i1 > i3) i1--;
	  }
	  else if (i2 >= 0)
        while (i1 > 0 && s[i1-1] == '0') i1--;

	  // Drops a dangling decimal point, so "10.000" with no minimum ends as "10", not "10.".
	  if (i1 > 0 && s[i1-1] == '.') i1--;

	  return s.Substring(0, i1);
	}

	/// <summary>
	/// Five decimals: for 1.2345678 the fraction 0.2345678 scales to 23456.78, rounds to 23457, and
	/// the result is 1.23457. Math.Round here uses the default midpoint-to-even rule.
	/// </summary>
	private static double MetricAccuracy( double d )
	{
	  // Round only works on the decimal part of the number...
	  // If we round the fractional part directly numbers will appear like 0.99999999999999989 even thou
	  // the result is the nearest value compatible with the number of decimals...
	  // Handle the problem doing the rounding on the fractional part
	  double aIntPart = System.Math.Truncate(d);
	  return System.Math.Round((d - aIntPart) * CMetricAccuracy) / (CMetricAccuracy*1.0) + aIntPart;
	}

	/// <summary>
	/// Same scheme with three decimals: 12.3456 splits into 12 and 0.3456, 345.6 rounds to 346,
	/// giving 12.346.
	/// </summary>
	private static double ImperialAccuracy( double d )
	{
	  // Round only works on the decimal part of the number...
	  // If we round the fractional part directly numbers will appear like 0.99999999999999989 even thou
	  // the result is the nearest value compatible with the number of decimals...
	  // Handle the problem doing the rounding on the fractional part
	  double aIntPart = System.Math.Truncate(d);
	  return System.Math.Round((d - aIntPart) * CImperialAccuracy) / (CImperialAccuracy*1.0) + aIntPart;
	}

	/// <summary>
	/// Coordinates are 10000 units per mil (see CoordToMils), and mils times 0.0254 gives
	/// millimetres, so 100000 becomes 0.254 mm.
	/// </summary>
	private static double CoordToMMs( int c )
	{
	  return MetricAccuracy(0.0254 * c / 10000.0);
	}

	/// <summary>
	/// Formats with Digits[1] decimals before trimming, so 0.254 mm under the default two digits
	/// comes out as 0.25.
	/// </summary>
	private static string CoordToMMStrNoUnit( int n, int aMinimumDecimals )
	{
	  return TrimZeroes(CoordToMMs(n).ToString($"F{Digits[1]}"), aMinimumDecimals);
	}

	/// <summary>
	/// Passing 0 lets TrimZeroes remove every trailing zero; the suffix is the cUnits entry for
	/// eMetric.
	/// </summary>
	private static string CoordToMMStr( int n )
	{
	  return (CoordToMMStrNoUnit(n, 0) + Rt_Schematic.Consts.cUnits[Rt_Schematic.TUnit.eMetric]);
	}

	/// <summary>
	/// One mil is 10000 coordinate units: 123456 becomes 12.3456 and then 12.346 after
	/// ImperialAccuracy.
	/// </summary>
	public static double CoordToMils( int c )
	{
	  return ImperialAccuracy(c / 10000.0);
	}

	/// <summary>
	/// Uses Digits[0], so 12.346 keeps all three decimals while 10 mils formats as 10.000 and trims
	/// to 10.
	/// </summary>
	private static string CoordToMilStrNoUnit( int n, int aMinimumDecimals )
	{
	  return TrimZeroes(CoordToMils(n).ToString($"F{Digits[0]}"), aMinimumDecimals);
	}

	private static string CoordToMilStr( int n )
	{
	  return (CoordToMilStrNoUnit(n, 0) + Rt_Schematic.Consts.cUnits[Rt_Schematic.TUnit.eImperial]);
	}

	/// <summary>
	/// Centimetres use a further factor of 10 over CoordToMMs.
	/// </summary>
	private static double CoordToCMs( int c )
	{
	  return MetricAccuracy(0.0254 * c / 100000.0);
	}

	private static string CoordToCMStrNoUnit( int n, int aMinimumDecimals )
	{
	  return TrimZeroes(CoordToCMs(n).ToString($"F{Digits[1]}"), aMinimumDecimals);
	}

	private static string CoordToCMStr( int n )
	{
	  return (CoordToCMStrNoUnit(n, 0) + Rt_Schematic.Consts.cUnits[Rt_Schematic.TUnit.eCentimetres]);
	}

	/// <summary>
	/// 1000 mils per inch, so 10000000 coordinate units make 1 inch.
	/// </summary>
	private static double CoordToInches( int c )
	{
	  return ImperialAccuracy(c / 10000000.0);
	}

	private static string CoordToInchesStrNoUnit( int n, int aMinimumDecimals )
	{
	  return TrimZeroes(CoordToInches(n).ToString($"F{Digits[0]}"), aMinimumDecimals);
	}

	private static string CoordToInchStr( int n )
	{
	  return (CoordToInchesStrNoUnit(n, 0) + Rt_Schematic.Consts.cUnits[Rt_Schematic.TUnit.eInch]);
	}

	/// <summary>
	/// Ten mils per DXP unit; DxpsToCoord multiplies by 100000 for the reverse direction, rounding
	/// to the nearest coordinate.
	/// </summary>
	public static double CoordToDxps( int c )
	{
	  return ImperialAccuracy(c / 100000.0);
	}

	private static string CoordToDxpsStrNoUnit( int n, int aMinimumDecimals )
	{
	  return TrimZeroes(CoordToDxps(n).ToString($"F{Digits[0]}"), aMinimumDecimals);
	}

	private static string CoordToDxpStr( int n )
	{
	  return (CoordToDxpsStrNoUnit(n, 0) + Rt_Schematic.Consts.cUnits[Rt_Schematic.TUnit.eDXPs]);
	}

	/// <summary>
	/// Metres are millimetres divided by a further 1000; with two digits, values below 0.005 m
	/// format as 0.00 and trim to 0.
	/// </summary>
	private static double CoordToMs( int c )
	{
	  return MetricAccuracy(0.0254 * c / 10000000.0);
	}

	private static string CoordToMStrNoUnit( int n, int aMinimumDecimals )
	{
	  return TrimZeroes(CoordToMs(n).ToString($"F{Digits[1]}"), aMinimumDecimals);
	}

	private static string CoordToMStr( int n )
	{
	  return (CoordToMStrNoUnit(n, 0) + Rt_Schematic.Consts.cUnits[Rt_Schematic.TUnit.eM]);
	}

	/// <summary>
	/// Automatic units are first resolved to eImperial or eMetric; any unit without a case in the
	/// second switch is shown in mils.
	/// </summary>
	public static string CoordUnitToString( int c, Rt_Schematic.TUnit u )
	{
	  switch (u)
	  {
	    case Rt_Schematic.TUnit.eAutomatic: u = DetermineUnitFromCoordRange(c, Rt_Schematic.TUnit.eImperial); break;
	    case Rt_Schematic.TUnit.eAutomaticMetric: u = DetermineUnitFromCoordRange(c, Rt_Schematic.TUnit.eMetric); break;
	  }

	  switch (u)
	  {
	    case Rt_Schematic.TUnit.eMetric:          return CoordToMMStr(c);
	    case Rt_Schematic.TUnit.eImperial:        return CoordToMilStr(c);
	    case Rt_Schematic.TUnit.eCentimetres:     return CoordToCMStr(c);
	    case Rt_Schematic.TUnit.eInch:            return CoordToInchStr(c);
	    case Rt_Schematic.TUnit.eDXPs:            return CoordToDxpStr(c);
	    case Rt_Schematic.TUnit.eM:               return CoordToMStr(c);
	    default:                                  return CoordToMilStr(c);
	  }
	}

	// Overloaded version to be able to change rounding
	// of the text
	public static string CoordUnitToString( int c, Rt_Schematic.TUnit u, int accuracy )
	{
      // Units not in the imperial list, including eAutomaticMetric and any unlisted unit, use the
      // metric slot.
      Rt_Schematic.TUnitSystem usi = IsImperialUnit(u) ? Rt_Schematic.TUnitSystem.eImperial : Rt_Schematic.TUnitSystem.eMetric;
	  int origDigits = Digits[(int)usi];

	  try
	  {
	    // The new precision holds only for the nested call; the finally block restores the old
	    // value even if formatting throws. Example: accuracy 1, eImperial and 123456 give 12.3
	    // plus the mil suffix.
	    Digits[(int)usi] = accuracy;
	    return CoordUnitToString(c, u);
	  }
	  finally
	  {
	    Digits[(int)usi] = origDigits;
	  }
	}

  /// <summary>
  /// aValue is in seconds: dividing by 1e-12 gives picoseconds and "0.###" keeps at most three
  /// decimals, so 1.5e-12 prints as 1.5ps with no space.
  /// </summary>
  public static string DelayToString(double aValue)
  {
    // create a string like "1234,56 ps", accuracy is femtosecond
    return (aValue / PicoSecondFactor).ToString("0.###") + "ps";
  }

  private const double PicoSecondFactor = 1/*ps*/ * 1e-12;

	/// <summary>
	/// Only eMetric maps to the automatic metric unit; every other PCB unit maps to eAutomatic,
	/// which CoordUnitToString renders in mils.
	/// </summary>
	public static Rt_Schematic.TUnit PcbUnitToSchUnit( RT_PCB.TUnit aPcbUnit )
	{
	  if (aPcbUnit == RT_PCB.TUnit.eMetric)
	    return Rt_Schematic.TUnit.eAutomaticMetric;
	  else
	    return Rt_Schematic.TUnit.eAutomatic;
	}

	/// <summary>
	/// Both values become picoseconds rounded to three decimals before an exact comparison:
	/// 1.0004e-12 and 1.0001e-12 both round to 1.000 and are equal, while two very close values on
	/// either side of a rounding boundary are not.
	/// </summary>
	public static bool CompareDelays( double d1, double d2 )
	{
	  return Math.Round(d1 / PicoSecondFactor, 3) == Math.Round(d2 / PicoSecondFactor, 3);
	}

	public static Rt_Schematic.TSheetSymbolType GetSheetSymbolTypeFromString( string aString, Rt_Schematic.TSheetSymbolType aDefault )
	{
	  // Scans every enum value from 0 through eSheetSymbolType_Last with SameText; the first match
	  // wins and no match returns aDefault.
	  for (Rt_Schematic.TSheetSymbolType j = 0; j <= Rt_Schematic.TSheetSymbolType.eSheetSymbolType_Last; j++)
	  {
	    if (DXP.StringUtils.SameText(Rt_Schematic.Consts.cSheetSymbolTypeStrings[j], aString))
	      return j;
	  }
	  return aDefault;
	}

	public static string ConvertSheetFileNameToFullPath_DeviceSheet(string aSheetFileName)
	{
		// A missing device sheet manager and an unresolved name both yield an empty string, never
		// null.
		string filename = Utils.GetDeviceSheetManager()?.FindDeviceSheetPath(aSheetFileName);
		return filename ?? String.Empty;
	}

	public static int DxpsToCoord( double m )
	{
	  return (int)Math.Round(m * 10.0 * 10000.0);
	}

	/// <summary>
	/// Appends first-level children of the given object id to aResult without clearing it; a null
	/// container leaves aResult untouched.
	/// </summary>
	public static void FindAllObjectsByID( Rt_Schematic.ISch_BasicContainer aSchObject, Rt_Schematic.TObjectId aSchObjectID, RT_InterfaceListAdapter.IInterfaceListAdapter aResult)
    {
      if (aSchObject == null)
		return;

      Rt_Schematic.ISch_Iterator aIterator = aSchObject.SchIterator_Create();
      aIterator.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
      Rt_Schematic.TObjectSet objectSet = new Rt_Schematic.TObjectSet(aSchObjectID);
      aIterator.AddFilter_ObjectSet(ref objectSet);

      Rt_Schematic.ISch_BasicContainer aChildObject = aIterator.FirstSchObject();
      while (aChildObject != null)
      {
        aResult.Add(aChildObject);
        aChildObject = aIterator.NextSchObject();
      }
      // The iterator is handed back to the container that created it.
      aSchObject.SchIterator_Destroy(ref aIterator);
    }

	/// <summary>
	/// Same as FindAllObjectsByID, but the caller's iteration depth lets deeper levels be included.
	/// </summary>
	public static void FindAllObjectsByIDAndDepth( Rt_Schematic.ISch_BasicContainer aSchObject, Rt_Schematic.TObjectId aSchObjectID, Rt_Schematic.TIterationDepth aDepth, RT_InterfaceListAdapter.IInterfaceListAdapter aResult)
    {
      if (aSchObject == null)
		return;

      Rt_Schematic.ISch_Iterator aIterator = aSchObject.SchIterator_Create();
      aIterator.SetState_IterationDepth(aDepth);
      Rt_Schematic.TObjectSet objectSet = new Rt_Schematic.TObjectSet(aSchObjectID);
      aIterator.AddFilter_ObjectSet(ref objectSet);

      Rt_Schematic.ISch_BasicContainer aChildObject = aIterator.FirstSchObject();
      while (aChildObject != null)
      {
        aResult.Add(aChildObject);
        aChildObject = aIterator.NextSchObject();
      }
      aSchObject.SchIterator_Destroy(ref aIterator);
    }

    /// <summary>
    /// Precedence: an explicit harness type on the group, else the designator text of the nearest
    /// enclosing OpenBus component found by FindComponentInHierarchy, else an empty string.
    /// </summary>
    public static string GetOpenBusPinGroup_HarnessType( Rt_Schematic.IOpenBus_PinGroup aPinGroup)
    {
      string retVal;

      if (aPinGroup == null)
        return string.Empty;

      if (!string.IsNullOrEmpty(aPinGroup.GetState_HarnessType()))
        retVal= aPinGroup.GetState_HarnessType();
      else
      {
        // use the Component name of the parent hierarchy  as Harness Type
        Rt_Schematic.IOpenBus_Component aIOpenBusComponent = FindComponentInHierarchy(aPinGroup);
        if (aIOpenBusComponent != null)
          retVal = aIOpenBusComponent.GetState_Designator().GetState_Text();
		else
		  retVal=String.Empty;
      }
      return retVal;
    }

    /// <summary>
    /// Walks up through owner containers while they are pin groups; returns the first owner that is
    /// a component, and null as soon as an owner is neither.
    /// </summary>
    private static Rt_Schematic.IOpenBus_Component FindComponentInHierarchy(Rt_Schematic.IOpenBus_PinGroup aPinGroup)
	{
	  Rt_Schematic.IOpenBus_PinGroup aCurPinGroup =aPinGroup;
	  
	  while (aCurPinGroup!=null)
	  {
		 Rt_Schematic.IOpenBus_Component aIOpenBusComponent = (aCurPinGroup.GetState_SchBasicContainer() as Rt_Schematic.IOpenBus_Component);      
		if (aIOpenBusComponent!=null)
           return aIOpenBusComponent;
		else
		 {
		   Rt_Schematic.IOpenBus_PinGroup aIParentPinGroup = (aCurPinGroup.GetState_SchBasicContainer() as Rt_Schematic.IOpenBus_PinGroup); 
		   if (aIParentPinGroup!=null)
		     aCurPinGroup=aIParentPinGroup;
		   else
		     aCurPinGroup=null;
		 }
	  }

	  return null;
	}

    /// <summary>
    /// Default is the pin designator; the harness-entry parameter replaces it only when its text is
    /// non-empty.
    /// </summary>
    public static string GetState_OpenBusPin_HarnessEntry(Rt_Schematic.ISch_Pin aPin)
    {
      if (aPin == null)
        return string.Empty;

      string retVal = aPin.GetState_Designator();

      Rt_Schematic.ISch_Parameter aParam = FindParameterByName(aPin, COpenBusPinHarnessEntryParameterName);

      if (aParam != null && !string.IsNullOrEmpty(aParam.GetState_Text()))
        retVal = aParam.GetState_Text();
      
      return retVal;
    }

    /// <summary>
    /// Returns the first first-level parameter whose name matches by SameText, or null; after the
    /// break the iterator is still destroyed before returning.
    /// </summary>
    public static Rt_Schematic.ISch_Parameter FindParameterByName(Rt_Schematic.ISch_BasicContainer aSchObject, string aName)
    {
      Rt_Schematic.ISch_Parameter retVal = null;

      Rt_Schematic.ISch_Iterator aIterator = aSchObject.SchIterator_Create();
      aIterator.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
      Rt_Schematic.TObjectSet objectSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eParameter);
      aIterator.AddFilter_ObjectSet(ref objectSet);

      Rt_Schematic.ISch_Parameter schParam = (Rt_Schematic.ISch_Parameter)aIterator.FirstSchObject();
      while (schParam != null)
      {
        if (DXP.StringUtils.SameText(schParam.GetState_Name(), aName))
        {
          retVal = schParam;
          break;
        }
        schParam = (Rt_Schematic.ISch_Parameter)aIterator.NextSchObject();
      }
      aSchObject.SchIterator_Destroy(ref aIterator);
      return retVal;
    }

	/// <summary>
	/// Returns a new list on each call; the finally block destroys the iterator even if a cast or
	/// Add throws.
	/// </summary>
	public static RT_InterfaceListAdapter.IInterfaceListAdapter GetState_AllPins( Rt_Schematic.ISch_Component aSchComponent )
    {
      RT_InterfaceListAdapter.IInterfaceListAdapter retVal = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();


      Rt_Schematic.ISch_Iterator aIterator = aSchComponent.SchIterator_Create();

      try
      {
        aIterator.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
        Rt_Schematic.TObjectSet objectSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.ePin);
        aIterator.AddFilter_ObjectSet(ref objectSet);

        Rt_Schematic.ISch_Pin aSchObjects = (Rt_Schematic.ISch_Pin)aIterator.FirstSchObject();
        while (aSchObjects != null)
        {
          retVal.Add(aSchObjects);
          aSchObjects = (Rt_Schematic.ISch_Pin)aIterator.NextSchObject();
        }
      }
      finally
      {
        aSchComponent.SchIterator_Destroy(ref aIterator);
      }
      return retVal;
    }

	/// <summary>
	/// First-level parameters only; parameters nested deeper are not collected.
	/// </summary>
	public static RT_InterfaceListAdapter.IInterfaceListAdapter GetState_AllParameters( Rt_Schematic.ISch_BasicContainer aSchObject)
    {
      
      RT_InterfaceListAdapter.IInterfaceListAdapter retVal = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();

      Rt_Schematic.ISch_Iterator aIterator = aSchObject.SchIterator_Create();
      aIterator.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
      Rt_Schematic.TObjectSet objectSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eParameter);
      aIterator.AddFilter_ObjectSet(ref objectSet);

      Rt_Schematic.ISch_Parameter aParam = (Rt_Schematic.ISch_Parameter)aIterator.FirstSchObject();
      while (aParam != null)
      {
        retVal.Add(aParam);
        aParam = (Rt_Schematic.ISch_Parameter)aIterator.NextSchObject();
      }
      aSchObject.SchIterator_Destroy(ref aIterator);

      return retVal;
    }

	/// <summary>
	/// Exceptions during iteration reach the caller after the inner finally has destroyed the
	/// iterator.
	/// </summary>
	public static RT_InterfaceListAdapter.IInterfaceListAdapter GetState_AllImplementations( Rt_Schematic.ISch_Component aSchComponent)
    {
      RT_InterfaceListAdapter.IInterfaceListAdapter retVal = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
      {
	    try
	    {
		    Rt_Schematic.ISch_Iterator aIterator = aSchComponent.SchIterator_Create();
	        try
	        {
		      aIterator.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
	          Rt_Schematic.TObjectSet objectSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eImplementation);
		      aIterator.AddFilter_ObjectSet(ref objectSet);

		      Rt_Schematic.ISch_Implementation aSchObject = (Rt_Schematic.ISch_Implementation)aIterator.FirstSchObject();
		      while (aSchObject!=null)
		      {
				retVal.Add(aSchObject);
				aSchObject=(Rt_Schematic.ISch_Implementation)aIterator.NextSchObject();
			  }
	        }
	        finally
	        {
		      aSchComponent.SchIterator_Destroy(ref aIterator);
	        }
	    }
	    catch
	    {
		    retVal = null;
		    throw;
	    }
	    return retVal;
	  }
    }

	/// <summary>
	/// Resolution order: a name containing ';' or a null project returns the input; a name matching
	/// the file-name part of any logical document is returned; otherwise the name converted for SCH
	/// is tried the same way, and if that also fails the original is returned.
	/// </summary>
	public static string GetResolvedSheetFileName( string aOriginalSFN, RT_Workspace.IProject  aProject )
	{
	  string retVal = aOriginalSFN;

	  if (retVal.Contains(';'))
		return retVal;

	  // Bail out if no phys doc manager is there
	  if (aProject == null)
		return retVal;

	  int i2, len = aProject.DM_LogicalDocumentCount();
	  for (i2=0; i2<len; i2++)
	    if (DXP.StringUtils.SameText(System.IO.Path.GetFileName(aProject.DM_LogicalDocuments(i2).DM_FullPath()), retVal))
	      return retVal;

	  retVal = ConvertFileName_99SEToDXP2004(aOriginalSFN, "SCH");
	  len = aProject.DM_LogicalDocumentCount();
	  for (i2=0; i2<len; i2++)
        if (DXP.StringUtils.SameText(System.IO.Path.GetFileName(aProject.DM_LogicalDocuments(i2).DM_FullPath()), retVal))
		  return retVal;

	  return aOriginalSFN;
	}

	/// <summary>
	/// Rewrites a file name to the default extension for aDocKind in the same directory; for SCH
	/// the old extension is kept in the base name, so Power.abc becomes Power_abc with the new
	/// extension. Names containing ';', or whose kind already equals aDocKind (unless PCBLIB or
	/// SCHLIB), are returned unchanged.
	/// </summary>
	public static string ConvertFileName_99SEToDXP2004( string aOriginalName, string aDocKind )
	{
	  // if a projects name (filename) contains a ';' it
      // won't be converted
	  if (aOriginalName.Contains(';'))
		return aOriginalName;

      string OriginalExt = DXP.GlobalVars.ClientAPIAgile.GetDocumentKindFromDocumentPath(aOriginalName);
	  if (!DXP.StringUtils.SameText(OriginalExt, "PCBLIB") && !DXP.StringUtils.SameText(OriginalExt, "SCHLIB") && DXP.StringUtils.SameText(OriginalExt, aDocKind))
	  	return aOriginalName;

      string ext = System.IO.Path.GetExtension(aOriginalName);
	  string newExt = DXP.GlobalVars.ClientAPIAgile.GetDefaultExtensionForDocumentKind(aDocKind);

      if (DXP.StringUtils.SameText(ext, newExt))
		return aOriginalName;

	  string aName = System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(aOriginalName), null);

	  // Substring drops the leading dot that GetExtension includes.
	  if (DXP.StringUtils.SameText(aDocKind, "SCH") && !string.IsNullOrEmpty(ext))
	    aName += "_" + ext.Substring(1, ext.Length-1);

	  return System.IO.Path.Combine(DXP.RtUtils.GetDirectoryName(aOriginalName), aName+"."+newExt);
	}

	/// <summary>
	/// Returns the first first-level pin whose designator matches by SameText, or null when none
	/// does.
	/// </summary>
	public static Rt_Schematic.ISch_Pin FindPinByDesignator( Rt_Schematic.ISch_Component aSchComponent, string aPinDesignator )
    {
      Rt_Schematic.ISch_Pin retVal = null;

      Rt_Schematic.ISch_Iterator aIterator = aSchComponent.SchIterator_Create();
      aIterator.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
      Rt_Schematic.TObjectSet objectSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.ePin);
      aIterator.AddFilter_ObjectSet(ref objectSet);

      Rt_Schematic.ISch_Pin aSchObject = (Rt_Schematic.ISch_Pin)aIterator.FirstSchObject();
      while (aSchObject != null)
      {
        if (DXP.StringUtils.SameText(aSchObject.GetState_Designator(), aPinDesignator))
        {
          retVal = aSchObject;
          break;
        }
        aSchObject = (Rt_Schematic.ISch_Pin)aIterator.NextSchObject();
      }
      aSchComponent.SchIterator_Destroy(ref aIterator);
      return retVal;
    }

	/// <summary>
	/// The caller's variable is set to null before destruction. A separate local is needed because
	/// a ref argument must have exactly the parameter's type, ISch_BasicContainer here.
	/// </summary>
	public static void DestroySchComponent( ref Rt_Schematic.ISch_Component aSchComponent)
	{
      Rt_Schematic.ISch_BasicContainer savedValue = aSchComponent;
      aSchComponent = null;
    SCH.GlobalVars.SchServer.DestroySchObject(ref savedValue);
    }

	/// <summary>
	/// Like GetState_AllPins, with an extra filter that keeps only primitives of the component's
	/// current display mode.
	/// </summary>
	public static RT_InterfaceListAdapter.IInterfaceListAdapter GetState_PinsForCurrentMode( Rt_Schematic.ISch_Component aSchComponent )
    {
      RT_InterfaceListAdapter.IInterfaceListAdapter retVal = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();

      Rt_Schematic.ISch_Iterator aIterator = aSchComponent.SchIterator_Create();
      try
      {
        aIterator.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
        Rt_Schematic.TObjectSet objectSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.ePin);
        aIterator.AddFilter_ObjectSet(ref objectSet);
        aIterator.AddFilter_CurrentDisplayModePrimitives();

        Rt_Schematic.ISch_Pin aSchObjects = (Rt_Schematic.ISch_Pin)aIterator.FirstSchObject();
        while (aSchObjects != null)
        {
          retVal.Add(aSchObjects);
          aSchObjects = (Rt_Schematic.ISch_Pin)aIterator.NextSchObject();
        }
      }
      finally
      {
        aSchComponent.SchIterator_Destroy(ref aIterator);
      }
      return retVal;
    }

	/// <summary>
	/// Unlike GetOpenBusPinGroup_HarnessType this looks only at the direct owner, so a group owned
	/// by another group yields an empty string. Example: component U1 and group A give U1_A; a
	/// group without a designator gives U1.
	/// </summary>
	public static string GetOpenBusPinGroup_PortName(Rt_Schematic.IOpenBus_PinGroup aPinGroup)
    {

      if (aPinGroup == null)
        return string.Empty;

      Rt_Schematic.IOpenBus_Component aComponent = (aPinGroup.GetState_SchBasicContainer() as Rt_Schematic.IOpenBus_Component);
      if (aComponent == null)
        return string.Empty;


      string retVal = aComponent.GetState_Designator().GetState_Text(); // component designator;

	  if (!string.IsNullOrEmpty(aPinGroup.GetState_Designator()))
		retVal = retVal + "_" + aPinGroup.GetState_Designator(); // append group designator

      return retVal;
    }

	/// <summary>
	/// Plain table lookup keyed by the object id.
	/// </summary>
	public static string GetStateString_ObjectId(Rt_Schematic.TObjectId n)
	{
		return Rt_Schematic.Consts.cStringForObjectId[n];
	}

	/// <summary>
	/// Runs only while the cache is empty: loads the compilation assembly by path from the system
	/// special folder, creates its factory by reflection and stores the compilator it builds.
	/// </summary>
	private static void LoadSchCompilator()
	{
		if (schCompilator == null){
			var advSchCompUtilAsyAbsolutePath = System.IO.Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem(), "Melnotro.Sch.Compilation.dll");
			var advSchComp = System.Reflection.Assembly.LoadFrom(advSchCompUtilAsyAbsolutePath);
			var fType = advSchComp.GetType("Melnotro.Sch.Compilation.SchCompilatorFactory");
            schCompilator = (Activator.CreateInstance(fType) as RT_Workspace.ISchCompilatorFactory).CreateSchCompilator();
		}
	}
	/// <summary>
	/// Lazily fills the cache. isLoading makes a re-entrant call during loading return null instead
	/// of loading twice. With loadAdvSch true the SCH server is started first and a failed start
	/// returns null; the finally resets isLoading, so a later call tries again.
	/// </summary>
	public static RT_Workspace.ISchCompilator SchCompilator(bool loadAdvSch = true)
	{
		if (schCompilator == null && !isLoading)
		{
			isLoading = true;
			try
			{
				if (loadAdvSch == true && DXP.GlobalVars.Client.StartServer("SCH") == false)
				{
                    return null;
				}
				LoadSchCompilator();
			}
			finally
			{
				isLoading = false;
			}
		}
		return schCompilator;
	}
	/// <summary>
	/// Checks the cache without triggering a load, unlike SchCompilator.
	/// </summary>
	public static bool IsSchCompilatorLoaded()
	{
		return schCompilator != null;
	}
	/// <summary>
	/// Adds the string of each symbol in the set, from CrossThin through CrossThick in enum order,
	/// and joins them with CommaText.
	/// </summary>
	public static string StringFromNoERCSymbolSet(Rt_Schematic.TNoERCSymbolSet aNoERCSymbolSet)
	{
		DXP.TStringList Result = new DXP.TStringList(); 
		try
		{
			for(Rt_Schematic.TNoERCSymbol n=Rt_Schematic.TNoERCSymbol.eNoERCSymbolCrossThin;n<=Rt_Schematic.TNoERCSymbol.eNoERCSymbolCrossThick;n++)
				if (aNoERCSymbolSet.ContainsValue(n))
					Result.Add(Rt_Schematic.Consts.cNoERCSymbolStrings[n]);
			return Result.CommaText;
		}
		finally
		{
			Result = null;
		}
	}
	/// <summary>
	/// Parsing is a case-insensitive substring search for each symbol's string, so order and
	/// separators do not matter; a symbol whose string occurs inside a longer token is also set.
	/// </summary>
	public static Rt_Schematic.TNoERCSymbolSet NoERCSymbolSetFromString(string aString)
	{
	Rt_Schematic.TNoERCSymbolSet Result; Result = new Rt_Schematic.TNoERCSymbolSet();

	    string aTmpString = aString;
	    for (Rt_Schematic.TNoERCSymbol i = Rt_Schematic.TNoERCSymbol.eNoERCSymbolCrossThin; i <= Rt_Schematic.TNoERCSymbol.eNoERCSymbolCrossThick; i++)
	    {
		  string noErcSymbolString= Rt_Schematic.Consts.cNoERCSymbolStrings[i];
		  if (aTmpString.IndexOf(noErcSymbolString, StringComparison.OrdinalIgnoreCase) >= 0)
		    Result.Set(i);
	    }
	  return Result;
	}
	/// <summary>
	/// Precedence: the current document's unit system, else the preferences default, else eImperial
	/// when no schematic server exists.
	/// </summary>
	public static Rt_Schematic.TUnitSystem GetCurrentDocumentUnitSystem()
    {
      Rt_Schematic.TUnitSystem retVal = Rt_Schematic.TUnitSystem.eImperial;

      if (SCH.GlobalVars.SchServer == null)
        return retVal;

      retVal = SCH.GlobalVars.SchServer.GetState_SchPreferences().Get_DefaultUnitSystem();

      if (SCH.GlobalVars.SchServer.GetCurrentSchDocument() == null)
        return retVal;

      return SCH.GlobalVars.SchServer.GetCurrentSchDocument().GetState_UnitSystem();
    }

	/// <summary>
	/// Raw coordinates without unit conversion, e.g. (100000,200000).
	/// </summary>
	public static string GetStateString_Location(rt_basic.TLocation n)
	{
		return "(" + n.X + "," + n.Y + ")";
	}

	/// <summary>
	/// Fallback chain: the owner document's unit, else the preferences default unit, else eImperial
	/// when no schematic server exists.
	/// </summary>
	public static Rt_Schematic.TUnit GetSchObjectOwnerDocumentUnit(Rt_Schematic.ISch_BasicContainer aObject)
	{
		if (aObject.GetState_OwnerSchDocument() != null)
		{
			return aObject.GetState_OwnerSchDocument().GetState_Unit();
		}
		else
		{
			if (SCH.GlobalVars.SchServer != null)
			{
				return SCH.GlobalVars.SchServer.GetState_SchPreferences().Get_DefaultUnit();
			}
			else
			{
				return Rt_Schematic.TUnit.eImperial;
			}
		}
	}

	/// <summary>
	/// Each axis goes through CoordUnitToString with its unit suffix, so X = 100000 in eImperial
	/// reads as 10 followed by the mil string.
	/// </summary>
	public static string GetStateString_LocationUnit(rt_basic.TLocation n, Rt_Schematic.TUnit u)
	{
		return "(" + CoordUnitToString(n.X, u) + "," + CoordUnitToString(n.Y, u) + ")";
	}
  }
}
