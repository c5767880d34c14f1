/*
 * Reads a plane-assignment text file of per-layer and per-net thermal-relief settings, combines it
 * with per-polygon tie settings, and turns the result into polygon classes and polygon
 * connect-style rules on a PCB board. ReadFromFile parses lines into TMEPlaneClass objects, each
 * holding three TMEConnectStyle records (SMD, through-hole, via) whose string setters convert
 * sizes into integer internal units through ConvertValue. AddPlaneConnectStyle then registers
 * named polygons and fills their unset tie fields from the layer or net defaults, so it must run
 * after ReadFromFile. ImportToAD sets the board, creates the polygon classes and writes rules from
 * the broadest scope (all layers, or each layer) down to each net, each polygon class and each
 * named polygon.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Melnotro.Importers.Common.Utils;
using DXP;
using RT_Importer;
using RT_PCB;
using PCB;

namespace Melnotro.Importers.Expedition
{
	public static partial class MEPlanesAssign
	{
		// from MEDefs.pas
		public enum TMEDesignUnits
		{
			/// <summary>
			/// eMEUnknown makes ConvertValue return -1 for every size, which marks the value as
			/// unset.
			/// </summary>
			eMEUnknown = 0,
			/// <summary>
			/// eMEInternal values are whole numbers used without scaling, as AddPlaneConnectStyle
			/// uses for its tie strings.
			/// </summary>
			eMEInternal = 1,
			eMETh = 2,   // 1/1000 inch
			eMEMm = 3,  // mm 
			eMEIn = 4,  // inch
			eMEUm = 5   // um
		}

		// from MEDefs.pas
		public enum TMETieLegRotation
		{
			/// <summary>
			/// Unknown rotation is what an unset style or an unrecognised orientation code holds;
			/// MergeDefaultStyle replaces it from a default.
			/// </summary>
			eMETieLegRotUnknown = 0,
			eMEFixed0 = 1,
			eMEFixed45 = 2,
			eMEFixed90 = 3,
			eMEFixed135 = 4,
			eMEPrefered0 = 5,
			eMEPrefered45 = 6,
			eMEPrefered90 = 7,
			eMEPrefered135 = 8
		}

		// from MEDefs.pas
		public enum TMETieLegType
		{
			eMETieLegTypeUnknown = 0,
			eMENone = 1,
			/// <summary>
			/// eMEBuried maps to a direct plane connection and needs no width or clearance to count
			/// as valid.
			/// </summary>
			eMEBuried = 2,
			eMETwo = 3,
			eMEFour = 4
		}

		// from MEDefs.pas
		public enum TMEHatchPattern
		{
			eMEHatchDefault = 0,
			eMEHatchHorizontal = 1,
			eMEHatchVertical = 2,
			eMEHatchDiagSlash = 3,
			eMEHatchDiagDiagBackslash = 4,
			eMEHatchCross = 5,
			eMEHatchDiagCross = 6
		}

		// from MEDefs.pas
		public enum TMEConnectVariant
		{
			/// <summary>
			/// ConnectVariant returns one of these; SetPolygonConnectRule only tells eMESameAll
			/// apart from the rest.
			/// </summary>
			eMESameAll = 0,
			eMESameSmdAndTh = 1,
			eMESameSmdVia = 2,
			eMeSameThVia = 3,
			eMeSameNone = 4
		}

		/// <summary>
		/// Parsing tries the point format first and falls back to the comma format; both are shared
		/// static instances.
		/// </summary>
		private static NumberFormatInfo formatSettingPoint = new NumberFormatInfo() { NumberDecimalSeparator = "." };
		private static NumberFormatInfo formatSettingComma = new NumberFormatInfo() { NumberDecimalSeparator = "," };

		/// <summary>
		/// Turns a size string into an integer in internal units, or -1 for unset. The factors
		/// imply one unit per nanometre: 1 mm gives 1,000,000, 1 um gives 1,000, 1 th gives 25,400
		/// and 1 inch gives 25,400,000. For example "0.5" in eMEMm becomes 500000. The -1 result is
		/// the unset marker that IsValid and MergeDefaultStyle test for.
		/// </summary>
		private static int ConvertValue(string str, TMEDesignUnits unitType)
		{
			// internal, th, mm, um, in
			double val;
			int result = -1;
			// These two strings mark a value as unset and map straight to the -1 sentinel.
			if (string.Equals(str, "-1") || string.Equals(str, "NA"))
				return result;

			// Internal values are taken as whole numbers; if Int32.TryParse fails it sets result
			// to 0, so unparsable internal text comes back as 0 rather than -1.
			if (unitType == TMEDesignUnits.eMEInternal)
			{
					if (Int32.TryParse(str, out result))
					return result;
			}
			else
			{
				// The comma format is tried only if the point format fails; if both fail result
				// stays -1.
				if (double.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, formatSettingPoint, out val) || double.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, formatSettingComma, out val))
				{
					// Math.Round rounds halves to even before the cast; for eMEUnknown no branch
					// matches and result stays -1.
					if (unitType == TMEDesignUnits.eMEMm)
					{
						result = (int)Math.Round((1E6 * val));
					}
					else if (unitType == TMEDesignUnits.eMETh)
					{
						result = (int)Math.Round(( 0.0254E6 * val));
					}
					else if (unitType == TMEDesignUnits.eMEIn)
					{
						result = (int)Math.Round((25.4E6 * val));
					}
					else if (unitType == TMEDesignUnits.eMEUm)
					{
						result = (int)Math.Round((1000 * val));
					}
				}
			}
			return result;
		}


		// from MEConnectStyle.pas
		public class TMEConnectStyle
		{
			/// <summary>
			/// Width and clearance hold internal units with -1 meaning unset; the constructor
			/// starts every field unset so MergeDefaultStyle can tell which ones the input
			/// supplied.
			/// </summary>
			protected int fTieLegWidth;
			protected int fThermalClearance;
			protected TMETieLegType fTieLegType;
			protected TMETieLegRotation fTieLegOrient;

			public int TieLegWidth { get => fTieLegWidth; set => fTieLegWidth = value; }
			public int ThermalClearance { get => fThermalClearance; set => fThermalClearance = value; }
			public TMETieLegType TieLegType { get => fTieLegType; set => fTieLegType = value; }
			public TMETieLegRotation TieLegOrient { get => fTieLegOrient; set => fTieLegOrient = value; }
			/// <summary>
			/// The Ad properties are recomputed on every read, so they reflect any later setter or
			/// merge call.
			/// </summary>
			public TPlaneConnectStyle AdPlaneConnectStyle => GetAdPlaneConnectStyle();
			public int AdConductorReliefWidth => GetAdConductorReliefWidth();
			public int AdReliefEntries => GetAdReliefEntries();
			public TPolygonReliefAngle AdPolygonReliefAngle => GetAdPolygonReliefAngle();
			public int AdReliefAirGap => GetAdReliefAirGap();
			public bool Valid => IsValid();

			// from MEConnectStyle.pas
			protected TPlaneConnectStyle GetAdPlaneConnectStyle()
			{
				// An unknown tie-leg type falls through the switch and keeps the no-relief
				// default; two and four legs both become relief connections, with the leg count
				// given separately by GetAdReliefEntries.
				TPlaneConnectStyle result = TPlaneConnectStyle.ePlaneNoRelief;

				switch (TieLegType)
				{
					case TMETieLegType.eMENone:
						result = TPlaneConnectStyle.ePlaneNoRelief;
						break;
					case TMETieLegType.eMEBuried:
						result = TPlaneConnectStyle.ePlaneDirectConnect;
						break;
					case TMETieLegType.eMETwo:
						result = TPlaneConnectStyle.eReliefConnectToPlane;
						break;
					case TMETieLegType.eMEFour:
						result = TPlaneConnectStyle.eReliefConnectToPlane;
						break;
				}
				return result;
			}

			// from MEConnectStyle.pas
			protected int GetAdConductorReliefWidth()
			{
				// No test for the -1 unset marker is made here; the stored value is converted as
				// it stands.
				return TranslateUtils.MECoordToAD(TieLegWidth);
			}

			// from MEConnectStyle.pas
			protected int GetAdReliefEntries()
			{
				int result;
				// Every type other than eMEFour, including none, buried and unknown, reports 2
				// entries.
				if (TieLegType == TMETieLegType.eMEFour)
					result = 4;
				else
					result = 2;
				return result;
			}

			// from MEConnectStyle.pas
			protected TPolygonReliefAngle GetAdPolygonReliefAngle()
			{
				// Orientations fold onto two angles: 0 and 90 (fixed or preferred) give 90, 45 and
				// 135 give 45, and an unknown orientation keeps the 90 default.
				TPolygonReliefAngle result = TPolygonReliefAngle.ePolygonReliefAngle_90;

				switch (TieLegOrient)
				{
					case TMETieLegRotation.eMEPrefered0:
					case TMETieLegRotation.eMEFixed0:
						result = TPolygonReliefAngle.ePolygonReliefAngle_90;
						break;
					case TMETieLegRotation.eMEPrefered45:
					case TMETieLegRotation.eMEFixed45:
						result = TPolygonReliefAngle.ePolygonReliefAngle_45;
						break;
					case TMETieLegRotation.eMEPrefered90:
					case TMETieLegRotation.eMEFixed90:
						result = TPolygonReliefAngle.ePolygonReliefAngle_90;
						break;
					case TMETieLegRotation.eMEPrefered135:
					case TMETieLegRotation.eMEFixed135:
						result = TPolygonReliefAngle.ePolygonReliefAngle_45;
						break;
				}

				return result;
			}

			// from MEConnectStyle.pas
			protected int GetAdReliefAirGap()
			{
				return TranslateUtils.MECoordToAD(ThermalClearance);
			}
			
			// from MEConnectStyle.pas
			protected bool IsValid()
			{
				bool result;

	            // Buried legs need no sizes, no legs need only a clearance, and two or four legs
	            // need both width and clearance; an unknown type is never valid. Orientation is
	            // not checked, so an unknown orientation still passes.
	            if (fTieLegType == TMETieLegType.eMEBuried)
					result = true;
	            else if (fTieLegType == TMETieLegType.eMENone)
					result = fThermalClearance != -1;
	            else if ((fTieLegType == TMETieLegType.eMETwo) || (fTieLegType == TMETieLegType.eMEFour))
					result = (fTieLegWidth != -1) && (fThermalClearance != -1);
	            else
					result = false;

				return result;
			}

			public TMEConnectStyle()
			{
				TieLegWidth = -1;
				ThermalClearance = -1;
				TieLegType = TMETieLegType.eMETieLegTypeUnknown;
				TieLegOrient = TMETieLegRotation.eMETieLegRotUnknown;
			}

			// from MEConnectStyle.pas
			public bool SameAs(TMEConnectStyle other)
			{
				// Only the fields that matter for this style's leg type are compared: buried and
				// unknown compare the type alone, none adds clearance, and two or four add
				// clearance, width and orientation. other must not be null.
				bool result = fTieLegType == other.TieLegType;
				
				if (fTieLegType == TMETieLegType.eMEBuried)
				{
					return result;
				}

				if (fTieLegType == TMETieLegType.eMENone)
				{
					result = result && (ThermalClearance == other.ThermalClearance);
					return result;
				}

				if ((fTieLegType == TMETieLegType.eMETwo) ||
					(fTieLegType == TMETieLegType.eMEFour))
				{
					result = result && (ThermalClearance == other.ThermalClearance) && (TieLegWidth == other.TieLegWidth) && (TieLegOrient == other.TieLegOrient);
					return result;
				}
				
				return result;
			}

			// from MEConnectStyle.pas
			public void SetTieLegWidthFromStr(string str, TMEDesignUnits unitType)
			{
				fTieLegWidth = MEPlanesAssign.ConvertValue(str, unitType);
			}

			// from MEConnectStyle.pas
			public  void SetThermalClearFromStr(string str, TMEDesignUnits unitType)
			{
				fThermalClearance = MEPlanesAssign.ConvertValue(str, unitType);
			}

			// from MEConnectStyle.pas
			public void SetTieLegTypeFromStr(string str)
			{
				// Several spellings map to one type, and T8 counts as four legs. Any other text,
				// including empty, resets the type to unknown rather than keeping the old value.
				if (StringUtils.SameText(str, "BURIED") || StringUtils.SameText(str, "B"))
				{
					fTieLegType = TMETieLegType.eMEBuried;
					return;
				}

				if (StringUtils.SameText(str, "TWO") || StringUtils.SameText(str, "T2"))
				{
					fTieLegType = TMETieLegType.eMETwo;
					return;
				}

				if (StringUtils.SameText(str, "FOUR") || StringUtils.SameText(str, "T4") || StringUtils.SameText(str, "T8"))
				{
					fTieLegType = TMETieLegType.eMEFour;
					return;
				}

				if (StringUtils.SameText(str, "NONE") || StringUtils.SameText(str, "N"))
				{
					fTieLegType = TMETieLegType.eMENone;
					return;
				}

				fTieLegType = TMETieLegType.eMETieLegTypeUnknown;
			}

			// from MEConnectStyle.pas
			public void SetTieLegOrientFromStr(string str)
			{
				// Any text other than the eight codes resets the orientation to unknown, which
				// GetAdPolygonReliefAngle turns into 90.
				if (StringUtils.SameText(str, "F0"))
				{
					fTieLegOrient = TMETieLegRotation.eMEFixed0;
					return;
				}

				if (StringUtils.SameText(str, "F45"))
				{
					fTieLegOrient = TMETieLegRotation.eMEFixed45;
					return;
				}

				if (StringUtils.SameText(str, "F90"))
				{
					fTieLegOrient = TMETieLegRotation.eMEFixed90;
					return;
				}

				if (StringUtils.SameText(str, "F135"))
				{
					fTieLegOrient = TMETieLegRotation.eMEFixed135;
					return;
				}

				if (StringUtils.SameText(str, "P0"))
				{
					fTieLegOrient = TMETieLegRotation.eMEPrefered0;
					return;
				}

				if (StringUtils.SameText(str, "P45"))
				{
					fTieLegOrient = TMETieLegRotation.eMEPrefered45;
					return;
				}

				if (StringUtils.SameText(str, "P90"))
				{
					fTieLegOrient = TMETieLegRotation.eMEPrefered90;
					return;
				}

				if (StringUtils.SameText(str, "P135"))
				{
					fTieLegOrient = TMETieLegRotation.eMEPrefered135;
					return;
				}

				fTieLegOrient = TMETieLegRotation.eMETieLegRotUnknown;
			}

			// from MEConnectStyle.pas
			public void SetFromStr(string str, TMEDesignUnits unitType)
			{
				// The text is split on '/' with '"' as the quote character into width, clearance,
				// type and orientation. For example "100/200/TWO/F45" in internal units gives
				// width 100, clearance 200, two legs and fixed 45. Any other field count leaves
				// the style unchanged.
				List<string> arr = Melnotro.Importers.Common.Utils.StringExtension.SplitDelimetedText(str, '/', '\"', false);
				if (arr.Count == 4)
				{
					this.SetTieLegWidthFromStr(arr[0], unitType);
					this.SetThermalClearFromStr(arr[1], unitType);
					this.SetTieLegTypeFromStr(arr[2]);
					this.SetTieLegOrientFromStr(arr[3]);
				}
			}

			// from MEConnectStyle.pas
			public void MergeDefaultStyle(TMEConnectStyle defaultStyle)
			{
				// Only unset fields (-1 or unknown) are taken from the default; fields already
				// supplied are kept, even if the merged style is still not valid.
				if (this.fTieLegWidth == -1)
					this.fTieLegWidth = defaultStyle.fTieLegWidth;
				if (this.fThermalClearance == -1)
					this.fThermalClearance = defaultStyle.fThermalClearance;
				if (this.fTieLegType == TMETieLegType.eMETieLegTypeUnknown)
					this.fTieLegType = defaultStyle.fTieLegType;
				if (this.fTieLegOrient == TMETieLegRotation.eMETieLegRotUnknown)
					this.fTieLegOrient = defaultStyle.fTieLegOrient;
			}
		}

		// from MEPlaneClass.pas
		public class TMEPlaneClass
		{ 
			/// <summary>
			/// Name is filled from PLANE_CLASS lines; AddPlaneConnectStyle does not set it, so its
			/// classes keep the empty string.
			/// </summary>
			protected string fName;
			/// <summary>
			/// Each TMEPlaneClass creates its own three style instances, and merging copies values
			/// into them, so the default class is never changed by a merge.
			/// </summary>
			public TMEConnectStyle FSmdConnectStyle;
			public TMEConnectStyle FThruConnectStyle;
			public TMEConnectStyle FViaConnectStyle;
			protected bool fDiscardUnitArea;
			protected int fHatchWidth;
			protected int fHatchDistance;
			protected TMEHatchPattern fHatchPattern;

			public string Name { get => fName; set => fName = value; }
			public TMEConnectStyle SmdConnectStyle { get => FSmdConnectStyle; set => FSmdConnectStyle = value; }
			public TMEConnectStyle ThruConnectStyle { get => FThruConnectStyle; set => FThruConnectStyle = value; }
			public TMEConnectStyle ViaConnectStyle { get => FViaConnectStyle; set => FViaConnectStyle = value; }
			public bool DiscardUnitArea { get => fDiscardUnitArea; set => fDiscardUnitArea = value; }
			public int HatchWidth { get => fHatchWidth; set => fHatchWidth = value; }
			public int HatchDistance { get => fHatchDistance; set => fHatchDistance = value; }
			public TMEHatchPattern HatchPattern { get => fHatchPattern; set => fHatchPattern = value; }
			public int AdHatchWidth => GetAdHatchWidth();
			public int AdHatchDistance => GetAdHatchDistance();
			public bool Valid =>  IsValid();

			// from MEPlaneClass.pas
			protected int GetAdHatchWidth()
			{
				return TranslateUtils.MECoordToAD(HatchWidth);
			}

			// from MEPlaneClass.pas
			protected int GetAdHatchDistance()
			{
				return TranslateUtils.MECoordToAD(HatchDistance);
			}

			// from MEPlaneClass.pas
			protected bool IsValid()
			{
				// All three styles must be valid; the hatch and discard settings play no part.
				return ViaConnectStyle.Valid && ThruConnectStyle.Valid && SmdConnectStyle.Valid;
			}

			public TMEPlaneClass()
			{
				fName = "";
				FSmdConnectStyle = new TMEConnectStyle();
				FThruConnectStyle = new TMEConnectStyle();
				FViaConnectStyle = new TMEConnectStyle();
				fDiscardUnitArea = true;
				// 6 * 25400 is what ConvertValue gives for 6 in eMETh units, so hatch width and
				// gap default to 6 th until HATCH_ lines replace them.
				fHatchWidth = 6 * 25400;
				fHatchDistance = 6 * 25400;
				fHatchPattern = TMEHatchPattern.eMEHatchDefault;
			}

			// from MEPlaneClass.pas
			public bool SameAs(TMEPlaneClass other)
			{
				// Only the three connect styles are compared; name, hatch and discard settings are
				// ignored, so classes differing only in hatching count as the same.
				bool result = true;

				if (!this.SmdConnectStyle.SameAs(other.SmdConnectStyle))
				{
					result = false;
					return result;
				}
				if (!this.ThruConnectStyle.SameAs(other.ThruConnectStyle))
				{
					result = false;
					return result;
				}
				if (!this.ViaConnectStyle.SameAs(other.ViaConnectStyle))
				{
					result = false;
					return result;
				}
				return result;
			}

			// from MEPlaneClass.pas
			public TMEConnectVariant ConnectVariant()
			{
				// Via is compared with through-hole first, then with SMD, then through-hole with
				// SMD. Example: via equal to through-hole but not to SMD gives eMeSameThVia; if
				// SMD also matches the via style, eMESameAll.
				TMEConnectVariant result = TMEConnectVariant.eMeSameNone; 
				if (this.ViaConnectStyle.SameAs(this.ThruConnectStyle))
				{
					result = TMEConnectVariant.eMeSameThVia;
					if (this.ViaConnectStyle.SameAs(this.SmdConnectStyle))
						result = TMEConnectVariant.eMESameAll;
				}
				else if (this.ViaConnectStyle.SameAs(this.SmdConnectStyle))
				{
					result = TMEConnectVariant.eMESameSmdVia;
				}
				else if (this.ThruConnectStyle.SameAs(this.SmdConnectStyle))
				{
					result = TMEConnectVariant.eMESameSmdAndTh;
				}
				return result;
			}

			// from MEPlaneClass.pas
			public void MergeDefaultClass(TMEPlaneClass defaultClass)
			{
				// Each style is merged on its own, so a polygon may take its via settings from the
				// default while keeping its own SMD settings.
				this.ViaConnectStyle.MergeDefaultStyle(defaultClass.ViaConnectStyle);
				this.ThruConnectStyle.MergeDefaultStyle(defaultClass.ThruConnectStyle);
				this.SmdConnectStyle.MergeDefaultStyle(defaultClass.SmdConnectStyle);
			}

			// from MEPlaneClass.pas
			public void SetDiscardUnitAreaFromStr(string str)
			{
				// Only YES sets true; every other value, including NO or a misspelling, sets
				// false, although the constructor default is true.
				if (StringUtils.SameText(str, "YES"))
				{
					this.fDiscardUnitArea = true;
					return;
				}
				else
				{
					this.fDiscardUnitArea = false;
					return;
				}
			}

			// from MEPlaneClass.pas
			public void SetHatchWidthFromStr(string str, TMEDesignUnits unitType)
			{
				fHatchWidth = MEPlanesAssign.ConvertValue(str, unitType);
			}

			// from MEPlaneClass.pas
			public void SetHatchDistanceFromStr(string str, TMEDesignUnits unitType)
			{
				fHatchDistance = MEPlanesAssign.ConvertValue(str, unitType);
			}

			// from MEPlaneClass.pas
			public void SetHatchPatternFromStr(string str)
			{
				// Unrecognised names, including empty text, select eMEHatchDefault.
				if (StringUtils.SameText(str, "VERTICAL"))
				{
					fHatchPattern = TMEHatchPattern.eMEHatchVertical;
				}
				else if (StringUtils.SameText(str, "HORIZONTAL"))
				{
					fHatchPattern = TMEHatchPattern.eMEHatchHorizontal;
				}
				else if (StringUtils.SameText(str, "FORWARD_SLASH"))
				{
					fHatchPattern = TMEHatchPattern.eMEHatchDiagSlash;
				}
				else if (StringUtils.SameText(str, "BACKWARD_SLASH"))
				{
					fHatchPattern = TMEHatchPattern.eMEHatchDiagDiagBackslash;
				}
				else if (StringUtils.SameText(str, "ORTHOGONAL_CROSS"))
				{
					fHatchPattern = TMEHatchPattern.eMEHatchCross;
				}
				else if (StringUtils.SameText(str, "DIAGONAL_CROSS"))
				{
					fHatchPattern = TMEHatchPattern.eMEHatchDiagCross;
				}
				else
				{
					fHatchPattern = TMEHatchPattern.eMEHatchDefault;
				}
			}

		}

		// from MEPlanesAssign.pas
		public partial class TMEPlanesAssign
		{
			/// <summary>
			/// fBoard is set only by ImportToAD; SetPolygonConnectRule does nothing while it is
			/// null.
			/// </summary>
			protected IPCB_Board fBoard;
			protected IPCB_ClearanceConstraint fDefaultClearanceRule;
			protected TMEDesignUnits fDesignUnits;
			protected bool fIsConfigDataValid;
			/// <summary>
			/// One class per LAYER block, first block wins; a non-zero count is what makes the
			/// configuration valid.
			/// </summary>
			protected Dictionary<int, TMEPlaneClass> fLayerToPlaneClass;
			/// <summary>
			/// Per-net overrides from NETNAME blocks, filed under the most recent layer number.
			/// </summary>
			protected Dictionary<int, Dictionary<string, TMEPlaneClass>> fLayerNetToPlaneClass;
			/// <summary>
			/// Polygon name to the class built by AddPlaneConnectStyle; the first registration of a
			/// name wins.
			/// </summary>
			protected Dictionary<string, TMEPlaneClass> fNamedPlaneToClass;
			/// <summary>
			/// Conductive layer number to layer name, filled by BuildLayerNameMap and used in rule
			/// names and OnLayer scopes.
			/// </summary>
			protected Dictionary<int, string> fLayerNameMap;
			/// <summary>
			/// Polygon class name to its polygons in registration order; every list holds at least
			/// one polygon, since it is created together with its first member.
			/// </summary>
			protected Dictionary<string, List<IPCB_Polygon>> fPolygonClass;

			// from MEPlanesAssign.pas
			private TMEDesignUnits StrToDesignUnits(string str)
			{
				// Unrecognised unit text yields eMEUnknown, after which ConvertValue returns -1
				// for every size read from the file.
				TMEDesignUnits result;
				if (StringUtils.SameText(str, "MM"))
				{
					result = TMEDesignUnits.eMEMm;
				}
				else if (StringUtils.SameText(str, "TH"))
				{
					result = TMEDesignUnits.eMETh;
				}
				else if (StringUtils.SameText(str, "IN"))
				{
					result = TMEDesignUnits.eMEIn;
				}
				else if (StringUtils.SameText(str, "UM"))
				{
					result = TMEDesignUnits.eMEUm;
				}
				else
				{
					result = TMEDesignUnits.eMEUnknown;
				}
				return result;
			}

			// from MEPlanesAssign.pas
			private string GetLayerName(int layerNumber)
			{
				string result;
				// TryGetValue leaves result null for an unknown layer; callers skip layers whose
				// name comes back null or empty.
				fLayerNameMap.TryGetValue(layerNumber, out result);
				return StringUtils.Unnull(result);
			}

			// from MEPlanesAssign.pas
			private bool IsSameConnectStyleForallLayers()
			{
				TMEPlaneClass planeClass1;
				TMEPlaneClass planeClass2;
				bool result = true;

				// Every ordered pair of distinct layers is compared, so the cost grows with the
				// square of the layer count; with zero or one layer the result is true.
				foreach (int key1 in fLayerToPlaneClass.Keys)
				{
					foreach (int key2 in fLayerToPlaneClass.Keys)
					{
						if (key1 != key2)
						{
							planeClass1 = fLayerToPlaneClass[key1];
							planeClass2 = fLayerToPlaneClass[key2];
							if (!planeClass1.SameAs(planeClass2))
							{
								result = false;
								return result;
							}
						}
					}
				}

				return result;
			}

			// from MEPlanesAssign.pas
			private void SetPolygonConnectRule(TMEPlaneClass planeClass, string layerScope, string netScope, string namedPolygonScope, string polygonClassScope)
			{
				if (fBoard == null)
					return;

				IPCB_PolygonConnectStyleRule polygonConnectStyleRule;

				// The name grows with each non-empty scope in a fixed order; net GND on layer L2
				// gives PolygonConnect_GND_On_L2. A second call with the same scopes finds that
				// rule by name and rewrites the same rule object.
				string ruleName = "PolygonConnect";
				if (!string.IsNullOrEmpty(netScope))
					ruleName = ruleName + "_" + netScope;

				if (!string.IsNullOrEmpty(layerScope))
					ruleName = ruleName + "_On_" + layerScope;

				if (!string.IsNullOrEmpty(namedPolygonScope))
					ruleName = ruleName + "_In_" + namedPolygonScope;

				if (!string.IsNullOrEmpty(polygonClassScope))
					ruleName = ruleName + "_InClass_" + polygonClassScope;

				// FindRuleByName supplies an existing rule of this name if there is one; otherwise
				// the rule factory makes a new polygon connect-style rule.
				polygonConnectStyleRule = (IPCB_PolygonConnectStyleRule)Common.Utils.ImporterUtil.FindRuleByName(fBoard, ruleName);
				if (polygonConnectStyleRule == null)
					polygonConnectStyleRule = PCB.GlobalVars.PCBServer.PCBRuleFactory(TRuleKind.eRule_PolygonConnectStyle) as IPCB_PolygonConnectStyleRule;

				if (polygonConnectStyleRule != null)
				{
					polygonConnectStyleRule.SetState_Name(ruleName);

					// The scope expression follows the name's order: InNet, then OnLayer, then
					// IsNamedPolygon or InPolygonClass, joined with And; the GND/L2 example gives
					// InNet('GND') And OnLayer('L2'). With every scope empty no expression is set
					// here.
					if (!string.IsNullOrEmpty(netScope))
						polygonConnectStyleRule.SetState_Scope1Expression("InNet('" + netScope + "')");

					if (!string.IsNullOrEmpty(layerScope))
					{
						if (!string.IsNullOrEmpty(netScope))
							polygonConnectStyleRule.SetState_Scope1Expression(polygonConnectStyleRule.GetState_Scope1Expression() + " And OnLayer('" + layerScope + "')");
						else
							polygonConnectStyleRule.SetState_Scope1Expression("OnLayer('" + layerScope + "')");
					}
					// A named polygon takes precedence over a polygon class in the expression,
					// though both go into the name.
					if (!string.IsNullOrEmpty(namedPolygonScope))
					{
						if (!string.IsNullOrEmpty(netScope) || !string.IsNullOrEmpty(layerScope))
							polygonConnectStyleRule.SetState_Scope1Expression(polygonConnectStyleRule.GetState_Scope1Expression() + " And IsNamedPolygon('" + namedPolygonScope + "')");
						else
							polygonConnectStyleRule.SetState_Scope1Expression("IsNamedPolygon('" + namedPolygonScope + "')");
					}
					else if (!string.IsNullOrEmpty(polygonClassScope))
					{
						if (!string.IsNullOrEmpty(netScope) || !string.IsNullOrEmpty(layerScope))
							polygonConnectStyleRule.SetState_Scope1Expression(polygonConnectStyleRule.GetState_Scope1Expression() + " And InPolygonClass('" + polygonClassScope + "')");
						else
							polygonConnectStyleRule.SetState_Scope1Expression("InPolygonClass('" + polygonClassScope + "')");
					}

					// When all three styles match, the SMD style stands for all of them and is
					// written once for pads and vias together.
					if (planeClass.ConnectVariant() == TMEConnectVariant.eMESameAll)
					{
						polygonConnectStyleRule.SetState_ConnectStyleByType(TPolygonConnectPrimitiveType.ePolyPadAndVia, planeClass.SmdConnectStyle.AdPlaneConnectStyle);
						polygonConnectStyleRule.SetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.ePolyPadAndVia, planeClass.SmdConnectStyle.AdConductorReliefWidth);
						polygonConnectStyleRule.SetState_ReliefEntriesByType(TPolygonConnectPrimitiveType.ePolyPadAndVia, planeClass.SmdConnectStyle.AdReliefEntries);
						polygonConnectStyleRule.SetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.ePolyPadAndVia, planeClass.SmdConnectStyle.AdPolygonReliefAngle);
						polygonConnectStyleRule.SetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.ePolyPadAndVia, planeClass.SmdConnectStyle.AdReliefAirGap);
					}
					else
					{
						// Otherwise settings go through the per-type setters: through-hole and
						// then SMD values under ePolyTHPad, and via values under ePolyVia.
						polygonConnectStyleRule.SetState_ConnectStyleByType(TPolygonConnectPrimitiveType.ePolyTHPad, planeClass.ThruConnectStyle.AdPlaneConnectStyle);
						polygonConnectStyleRule.SetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.ePolyTHPad, planeClass.ThruConnectStyle.AdConductorReliefWidth);
						polygonConnectStyleRule.SetState_ReliefEntriesByType(TPolygonConnectPrimitiveType.ePolyTHPad, planeClass.ThruConnectStyle.AdReliefEntries);
						polygonConnectStyleRule.SetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.ePolyTHPad, planeClass.ThruConnectStyle.AdPolygonReliefAngle);
						polygonConnectStyleRule.SetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.ePolyTHPad, planeClass.ThruConnectStyle.AdReliefAirGap);
						polygonConnectStyleRule.SetState_ConnectStyleByType(TPolygonConnectPrimitiveType.ePolyTHPad, planeClass.SmdConnectStyle.AdPlaneConnectStyle);
						polygonConnectStyleRule.SetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.ePolyTHPad, planeClass.SmdConnectStyle.AdConductorReliefWidth);
						polygonConnectStyleRule.SetState_ReliefEntriesByType(TPolygonConnectPrimitiveType.ePolyTHPad, planeClass.SmdConnectStyle.AdReliefEntries);
						polygonConnectStyleRule.SetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.ePolyTHPad, planeClass.SmdConnectStyle.AdPolygonReliefAngle);
						polygonConnectStyleRule.SetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.ePolyTHPad, planeClass.SmdConnectStyle.AdReliefAirGap);
						polygonConnectStyleRule.SetState_ConnectStyleByType(TPolygonConnectPrimitiveType.ePolyVia, planeClass.ViaConnectStyle.AdPlaneConnectStyle);
						polygonConnectStyleRule.SetState_ReliefConductorWidthByType(TPolygonConnectPrimitiveType.ePolyVia, planeClass.ViaConnectStyle.AdConductorReliefWidth);
						polygonConnectStyleRule.SetState_ReliefEntriesByType(TPolygonConnectPrimitiveType.ePolyVia, planeClass.ViaConnectStyle.AdReliefEntries);
						polygonConnectStyleRule.SetState_PolygonReliefAngleByType(TPolygonConnectPrimitiveType.ePolyVia, planeClass.ViaConnectStyle.AdPolygonReliefAngle);
						polygonConnectStyleRule.SetState_ReliefAirGapByType(TPolygonConnectPrimitiveType.ePolyVia, planeClass.ViaConnectStyle.AdReliefAirGap);
					}
					// The rule is added to the board whether it was found by name or newly
					// created.
					fBoard.AddPCBObject(polygonConnectStyleRule as IPCB_Primitive);
				}
			}

			// from MEPlanesAssign.pas
			private void BuildLayerNameMap(MELayerDefs.TMELayerDefs  layerDefs)
			{
				// Signal layers run from 1 to MaxSignalLayer inclusive. Dictionary.Add throws on a
				// repeated layer number, for instance if this runs twice on one instance, and
				// ImportToAD's catch then logs a failure.
				for (int i = 1, iMax = layerDefs.MaxSignalLayer(); i <= iMax; ++i)
				{
					MELayer.TMELayer layer = layerDefs.GetSignalLayer(i);
					fLayerNameMap.Add(layer.ConducitveLayerNumber, layer.Name);
				}
			}

			public TMEPlanesAssign()
			{
				// Nothing counts as configured until ReadFromFile succeeds, and units stay unknown
				// until a DESIGN_UNITS line is read.
				fLayerToPlaneClass = new Dictionary<int, TMEPlaneClass>();
				fLayerNetToPlaneClass = new Dictionary<int, Dictionary<string, TMEPlaneClass>>();
				fNamedPlaneToClass = new Dictionary<string, TMEPlaneClass>();
				fPolygonClass = new Dictionary<string, List<IPCB_Polygon>>();
				fLayerNameMap = new Dictionary<int, string>();
				fIsConfigDataValid = false;
				fDesignUnits = TMEDesignUnits.eMEUnknown;
			}

			// from MEPlanesAssign.pas
			public void ReadFromFile( string fileName)
			{
				// planeClass is the block being filled; setting lines apply to it until the next
				// LAYER or NETNAME line, and while it is null they are ignored.
				string paramName = string.Empty;
				string paramValue;
				TMEPlaneClass planeClass = null;
				string netName = "";
				// layerNr remembers the last LAYER number for NETNAME lines; it is -1 before any
				// LAYER line.
				int layerNr = -1;
				// Earlier data is not cleared, so a second call merges both files and keeps the
				// first entry for a repeated layer.
				fIsConfigDataValid = false;
				try
				{
					// A missing file raises nothing; the data simply stays invalid.
					if (File.Exists(fileName))
					{
						using (StreamReader sr = new StreamReader(fileName))
						{
							try
							{
								while (!sr.EndOfStream)
								{
									// Each line is split on single spaces, and lines with only one
									// token are skipped. Split(' ') keeps empty tokens, so two
									// spaces between name and value give an empty value.
									string[] line = StringUtils.Unnull(StringUtils.Unnull(sr.ReadLine())).Split(' ');
									if (line.Length > 1)
									{
										// Dots are removed from the name, so ".LAYER 2" gives name
										// LAYER and value 2.
										paramName = line[0].ReplaceIgnoreCase(".", "");
										paramValue = line[1].Trim();
										// DESIGN_UNITS affects only size lines read after it,
										// since each value is converted as soon as it is read.
										if (StringUtils.SameText(paramName, "DESIGN_UNITS"))
										{
											fDesignUnits = this.StrToDesignUnits(paramValue);
										}
										else if (StringUtils.SameText(paramName, "LAYER"))
										{
											// A repeated layer number sets planeClass to null, so
											// the second block's settings are dropped and the
											// first stays. On a parse failure TryParse sets
											// layerNr to 0, which later NETNAME lines then use.
											if (int.TryParse(paramValue, out layerNr))
											{
												if (!this.fLayerToPlaneClass.ContainsKey(layerNr))
												{
													planeClass = new TMEPlaneClass();
													this.fLayerToPlaneClass.Add(layerNr, planeClass);
												}
												else
													planeClass = null;
											}
											else
												planeClass = null;
										}
										else if (StringUtils.SameText(paramName, "NETNAME"))
										{
											// Quotes are stripped from the net name. The block is
											// filed under the latest layerNr even if that LAYER
											// line was a repeat or unparsable, and a repeated net
											// on one layer is ignored.
											netName = paramValue.ReplaceIgnoreCase("\"", "");
											Dictionary<string, TMEPlaneClass> netToLayerDict;
											if (!fLayerNetToPlaneClass.TryGetValue(layerNr, out netToLayerDict))
											{
												netToLayerDict = new Dictionary<string, TMEPlaneClass>();
												fLayerNetToPlaneClass.Add(layerNr, netToLayerDict);
											}
											if (!netToLayerDict.ContainsKey(netName))
											{
												planeClass = new TMEPlaneClass();
												netToLayerDict.Add(netName, planeClass);
											}
											else
												planeClass = null;
										}
										else if (planeClass != null)
										{
											// These settings only reach a block opened by LAYER or
											// NETNAME; unknown names are ignored.
											if (StringUtils.SameText(paramName, "PLANE_CLASS"))
											{
												planeClass.Name = paramValue;
											}
											else if (StringUtils.SameText(paramName, "SMD_TIE_LEG_WIDTH"))
											{
												planeClass.SmdConnectStyle.SetTieLegWidthFromStr(paramValue, fDesignUnits);
											}
											else if (StringUtils.SameText(paramName, "SMD_THERMAL_CLEARANCE"))
											{
												planeClass.SmdConnectStyle.SetThermalClearFromStr(paramValue, fDesignUnits);
											}
											else if (StringUtils.SameText(paramName, "SMD_TIE_LEG_TYPE"))
											{
												planeClass.SmdConnectStyle.SetTieLegTypeFromStr(paramValue);
											}
											else if (StringUtils.SameText(paramName, "SMD_TIE_LEG_ORIENTATION"))
											{
												planeClass.SmdConnectStyle.SetTieLegOrientFromStr(paramValue);
											}
											else if (StringUtils.SameText(paramName, "THRU_TIE_LEG_WIDTH"))
											{
												planeClass.ThruConnectStyle.SetTieLegWidthFromStr(paramValue, fDesignUnits);
											}
											else if (StringUtils.SameText(paramName, "THRU_THERMAL_CLEARANCE"))
											{
												planeClass.ThruConnectStyle.SetThermalClearFromStr(paramValue, fDesignUnits);
											}
											else if (StringUtils.SameText(paramName, "THRU_TIE_LEG_TYPE"))
											{
												planeClass.ThruConnectStyle.SetTieLegTypeFromStr(paramValue);
											}
											else if (StringUtils.SameText(paramName, "THRU_TIE_LEG_ORIENTATION"))
											{
												planeClass.ThruConnectStyle.SetTieLegOrientFromStr(paramValue);
											}
											else if (StringUtils.SameText(paramName, "VIA_TIE_LEG_WIDTH"))
											{
												planeClass.ViaConnectStyle.SetTieLegWidthFromStr(paramValue, fDesignUnits);
											}
											else if (StringUtils.SameText(paramName, "VIA_THERMAL_CLEARANCE"))
											{
												planeClass.ViaConnectStyle.SetThermalClearFromStr(paramValue, fDesignUnits);
											}
											else if (StringUtils.SameText(paramName, "VIA_TIE_LEG_TYPE"))
											{
												planeClass.ViaConnectStyle.SetTieLegTypeFromStr(paramValue);
											}
											else if (StringUtils.SameText(paramName, "VIA_TIE_LEG_ORIENTATION"))
											{
												planeClass.ViaConnectStyle.SetTieLegOrientFromStr(paramValue);
											}
											else if (StringUtils.SameText(paramName, "DISCARD_ALL_UNTIED_AREAS"))
											{
												planeClass.SetDiscardUnitAreaFromStr(paramValue);
											}
											else if (StringUtils.SameText(paramName, "HATCH_WIDTH"))
											{
												planeClass.SetHatchWidthFromStr(paramValue, fDesignUnits);
											}
											else if (StringUtils.SameText(paramName, "HATCH_DISTANCE"))
											{
												planeClass.SetHatchDistanceFromStr(paramValue, fDesignUnits);
											}
											else if (StringUtils.SameText(paramName, "HATCH_PATTERN"))
											{
												planeClass.SetHatchPatternFromStr(paramValue);
											}
										} // name and value pair found
									} // line parsed into name anv value
								} // read all lines
							}
							finally
							{
								// The finally runs even if reading throws, marking the data valid
								// when at least one LAYER block is stored; an exception still
								// reaches the outer catch, which sets it back to false. NETNAME
								// blocks alone never make the data valid.
								fIsConfigDataValid = fLayerToPlaneClass.Count > 0;
							}
						} // using stream
					} // if file exists
				}
				catch
				{
					// Any exception, such as an unreadable file, leaves the configuration invalid,
					// though entries already stored remain.
					fIsConfigDataValid = false;
				}
			}

			// from MEPlanesAssign.pas
			public void AddPlaneConnectStyle(IPCB_Polygon  polygon, string viaTie, string thTie, string smdTie, string polygonClassName, string netName, int layerIdx)
			{
				// Unnamed polygons are skipped, and a name already registered keeps its first
				// class.
				if (string.IsNullOrEmpty(polygon.GetState_Name()) || fNamedPlaneToClass.ContainsKey(polygon.GetState_Name()))
					return;

				TMEPlaneClass planeClass;
				planeClass = new TMEPlaneClass();

				// Tie strings use internal units, so their numbers are stored without scaling.
				planeClass.FSmdConnectStyle.SetFromStr(smdTie, TMEDesignUnits.eMEInternal);
				planeClass.FThruConnectStyle.SetFromStr(thTie, TMEDesignUnits.eMEInternal);
				planeClass.FViaConnectStyle.SetFromStr(viaTie, TMEDesignUnits.eMEInternal);

				// Incomplete styles are filled from the net or layer default; this needs
				// ReadFromFile to have run first, since GetDefaultPlaneClass returns null while
				// the configuration is invalid.
				if (!planeClass.Valid)
				{
					TMEPlaneClass defaultClass = GetDefaultPlaneClass(netName, layerIdx);
					if (defaultClass != null)
					{
						planeClass.MergeDefaultClass(defaultClass);
					}
				}

				// Only a class that ends up valid is recorded; otherwise the polygon gets no rule
				// of its own and joins no polygon class.
				if (planeClass.Valid)
				{
					fNamedPlaneToClass.Add(polygon.GetState_Name(), planeClass);
					List<IPCB_Polygon> polygonList;
					if (fPolygonClass.ContainsKey(polygonClassName))
						polygonList = fPolygonClass[polygonClassName];
					else
					{
						polygonList = new List<IPCB_Polygon>();
						fPolygonClass.Add(polygonClassName, polygonList);
					}
					polygonList.Add(polygon);
				}

			}

			// from MEPlanesAssign.pas
			public TMEPlaneClass GetDefaultPlaneClass(string netName, int layerIdx)
			{
				// A net override on the given layer wins over the layer's own class. With LAYER 2
				// and a NETNAME GND block under it, GND on layer 2 gets its own class while other
				// nets on layer 2 get the layer class. Null means invalid configuration or no
				// entry for that layer.
				TMEPlaneClass result = null;
				Dictionary<string, TMEPlaneClass> netToLayerDict;

				if (!fIsConfigDataValid)
					return result;

				if (fLayerNetToPlaneClass.TryGetValue(layerIdx, out netToLayerDict) && netToLayerDict != null)
				{
					if (netToLayerDict.TryGetValue(netName, out result))
					{
						return result;
					}
				}
				fLayerToPlaneClass.TryGetValue(layerIdx, out result);
				return result;
			}

			// from MEPlanesAssign.pas
			public bool ImportToAD(IPCB_Board board, MELayerDefs.TMELayerDefs layerDefs)
			{
				// result stays false on every early exit and becomes true only after all rules are
				// written.
				bool result = false;
				// Makes one polygon class per registered class name, adds its polygons and puts it
				// on the board; it uses fBoard, so it must run after fBoard is assigned.
				void CreatePolygonClasses()
				{
					foreach (string polygonClassName in fPolygonClass.Keys)
					{
						List<IPCB_Polygon> polygonlist = fPolygonClass[polygonClassName];
						IPCB_ObjectClass pcbObjectClass;
						pcbObjectClass = PCB.GlobalVars.PCBServer.PCBClassFactoryByClassMember(TClassMemberKind.eClassMemberKind_Polygon);
						pcbObjectClass.SetState_Name(polygonClassName);
						for (int i = 0, iMax = polygonlist.Count; i < iMax; ++i)
						{
							pcbObjectClass.AddMember(polygonlist[i] as IPCB_Primitive);
						}
						fBoard.AddPCBObject(pcbObjectClass as IPCB_Primitive);
					}
				}

				// A named polygon counts as classed when the Name of its plane class is a key of
				// fPolygonClass.
				bool IsPolygonInClass(string polygonName1)
				{
					bool resultL = false;
					if (fNamedPlaneToClass.ContainsKey(polygonName1))
						resultL = fPolygonClass.ContainsKey(fNamedPlaneToClass[polygonName1].Name);
					return resultL;
				}

				TMEPlaneClass planeClass;
				string layerName;

				ILogSection logSection;
				logSection = TranslateUtils.GetLogSection().AddSubSection("Plane assigmnments import");
				// Without layer definitions nothing is done, fBoard is not set and false is
				// returned.
				if (layerDefs == null)
				{
					logSection.AddLogMessage("Fail on importing plane assignments ");
					return result;
				}

				// fBoard must be set before the calls below, since CreatePolygonClasses and
				// SetPolygonConnectRule both use it.
				fBoard = board;
				try
				{
					BuildLayerNameMap(layerDefs);
					// Polygon classes are created before the validity check, so they reach the
					// board even when the file is absent or corrupt.
					CreatePolygonClasses();

					if (this.fIsConfigDataValid)
					{
						// Identical styles on every layer collapse into one unscoped rule named
						// PolygonConnect; otherwise each layer with a known name and a valid class
						// gets its own rule.
						if (this.IsSameConnectStyleForallLayers())
						{
							// A valid configuration has at least one layer, so index 0 exists; any
							// layer's class serves since all compare equal.
							planeClass = this.fLayerToPlaneClass.Values.ToArray()[0];
							if (planeClass != null)
							{
								this.SetPolygonConnectRule(planeClass, "", "", "", "");
							}
						}
						else
						{
							int layerNr;
							foreach (int key1 in this.fLayerToPlaneClass.Keys)
							{
								layerNr = key1;
								layerName = this.GetLayerName(layerNr);
								if (!string.IsNullOrEmpty(layerName))
								{
									planeClass = this.fLayerToPlaneClass[layerNr];
									if (planeClass != null && planeClass.Valid)
									{
										this.SetPolygonConnectRule(planeClass, layerName, "", "", "");
									}
								}
							}
						}
						// Net overrides become extra rules scoped by net and layer, only on layers
						// that also have a LAYER block and a known name, and only where the net's
						// class differs from the layer's.
						foreach (int key1 in this.fLayerToPlaneClass.Keys)
						{
							int layerNr = key1;
							layerName = this.GetLayerName(layerNr);
							if (!string.IsNullOrEmpty(layerName))
							{
								planeClass = this.fLayerToPlaneClass[layerNr];
								Dictionary<string, TMEPlaneClass> netToplaneClassDict;
								if (planeClass != null && this.fLayerNetToPlaneClass.TryGetValue(layerNr, out netToplaneClassDict))
								{
									foreach (string key2 in netToplaneClassDict.Keys)
									{
										string netName = key2;
										TMEPlaneClass netPlaneClass;
										netPlaneClass = netToplaneClassDict[netName];
										if (netPlaneClass != null && !netPlaneClass.SameAs(planeClass) && netPlaneClass.Valid)
										{
											this.SetPolygonConnectRule(netPlaneClass, layerName, netName, "", "");
										}
									}
								}
							}
						}
					}  // fIsConfigDataValid
					else
					{
						// An absent or corrupt file ends the import with false and skips the
						// polygon-class and named-polygon rules below.
						logSection.AddLogMessage("Plane assignments skipped. File PlanesAssignments.paf absent or corrupted");
						return result;
					}
					foreach (string polygonClassName in this.fPolygonClass.Keys)
					{
						// The first polygon in each list stands for the whole class; every list
						// has at least one member.
						planeClass = this.fNamedPlaneToClass[this.fPolygonClass[polygonClassName][0].GetState_Name()];
						if (planeClass != null && planeClass.Valid)
						{
							this.SetPolygonConnectRule(planeClass, "", "", "", polygonClassName);
						}
					}
					// Named polygons outside any class get a rule scoped to that polygon alone.
					foreach (string polygonName in this.fNamedPlaneToClass.Keys)
					{
						if (!IsPolygonInClass(polygonName))
						{
							planeClass = this.fNamedPlaneToClass[polygonName];
							if (planeClass != null && planeClass.Valid)
							{
								this.SetPolygonConnectRule(planeClass, "", "", polygonName, "");
							}
						}
					}
					result = true;
				} // try
				catch
				{
					// Any exception while building layers, classes or rules is logged and the
					// import returns false.
					logSection.AddLogMessage("Fail on applying plane assignments");
					return result;
				}
				return result;
			}

			/// <summary>
			/// Reports whether the last ReadFromFile produced usable data.
			/// </summary>
			public bool IsValid { get { return fIsConfigDataValid; } }

		}
	}
}
