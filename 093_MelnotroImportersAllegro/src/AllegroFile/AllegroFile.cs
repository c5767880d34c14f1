/*
 * Holds the in-memory model that a design import fills in. Text values become integer database
 * units (10,000 per mil), are shifted by the shared Gv_xOffset and Gv_yOffset, and are stored in
 * primitives such as lines, arcs, text, shapes, pins and via layers. Containers group those
 * primitives by record tag, pin id or location plus net, and the board, layer stack, connectivity,
 * pad stack, symbol, geometry and stackup views hold the containers; TAllegroDesign owns one of
 * each view. Gv_UserUnits, written by TAllegroBoardView.SetUserUnits, is the unit for any value
 * without a suffix, so units and offsets must be set before coordinates are parsed.
 * TAllegroGeometryView.RemoveDuplicateShapes must run before its containers and vias can be read,
 * and TAllegroDesign.GatherLayers then maps stackup layers to PCB layers and adds entries for the
 * other layer names the primitives use.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PCB;
using System.Linq;
using DXP;
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils;
using static DXP.StringUtils;
using RT_Importer;
using RT_Importer_Allegro;

using RT_PCB;

namespace Melnotro.Importers.Allegro.AllegroFile
{
	public static class AllegroFile
	{

		public const int LibraryOffset = 500000000;
		//===============================================================================
		//
		// Global variables
		//
		//===============================================================================


	
		public static TAllegroUnits Gv_UserUnits = TAllegroUnits.eUserUnitsMils;
		/// <summary>
		/// These offsets are in database units. They are added to every coordinate converted
		/// through ConvertLocation, TAllegroArc.SetCenterPt and TAllegroObjShape.SetGraphicData, so
		/// they must hold their final values before any location is parsed; widths, radii and sizes
		/// are not shifted. Gv_UserUnits, declared just above, is shared the same way: it is the
		/// unit assumed for any value without a suffix, and TAllegroBoardView.SetUserUnits writes
		/// it.
		/// </summary>
		public static int Gv_xOffset = 0;
		public static int Gv_yOffset = 0;

		//===============================================================================
		//
		// Conversion routines
		//
		//===============================================================================

		public static double ConvertFloatStrToFloat(string floatStr)
		{
			// Parses a bare number with no unit and returns 0 for null or unparsable text, so a
			// bad field reads as zero instead of throwing. double.TryParse uses the current
			// culture, which is why the dot in the file text is swapped for a comma when the
			// system separator is a comma; "3.125" then becomes "3,125" and parses to 3.125.
			double result;
			if (floatStr == null)
				return 0;

			var localizedFloatStr = floatStr;
			//we need to convert the decimal separator to localized according to the OS settings
			if (AllegroUtils.GetDecimalSeparator() == ",")
				localizedFloatStr = floatStr.Replace(".", ",");

			if (!(double.TryParse(localizedFloatStr, out result)))
				result = 0;

			return result;
		}

		//convert from a string expressed in floating point format ("3.125inch") to dbunits
		public static int ConvertFloatStrToDbUnits(string floatStr)
		{
			// Finds the first unit suffix in the upper-cased text with underscores removed,
			// checking MIL, MM, INCH, MICRON, UM, CM, NS and OHM in that order, then parses the
			// text before the suffix and scales it. For "3.125inch", INCH starts at index 5, so
			// convertedValue becomes 6, the number text is Substring(0, 5) = "3.125", and 3.125 ×
			// 10,000,000 gives 31,250,000. Null or empty text gives 0.
			double currentValue;
			int convertedValue;
			string workStr;

			if (!string.IsNullOrEmpty(floatStr))

			{
				TAllegroUnits currentUnits = Gv_UserUnits;

				workStr = floatStr.ToUpper();
				workStr = workStr.Replace("_", "");

				//try to figure out the current units
				convertedValue = workStr.IndexOf("MIL") + 1;
				// convertedValue is a one-based position here. IndexOf returns -1 when the suffix
				// is absent, so a value above zero means the suffix was found and convertedValue -
				// 1 is where the number text ends.
				if (convertedValue > 0)
				{ //must be mil
					currentUnits = TAllegroUnits.eUserUnitsMils;
				}
				else
				{
					convertedValue = workStr.IndexOf("MM") + 1;
					if (convertedValue > 0)
					{ //must be MM
						currentUnits = TAllegroUnits.eUserUnitsMM;
					}
					else
					{
						convertedValue = workStr.IndexOf("INCH") + 1;
						if (convertedValue > 0)
						{ //must be inch
							currentUnits = TAllegroUnits.eUserUnitsInch;
						}
						else
						{
							convertedValue = workStr.IndexOf("MICRON") + 1;
							if (convertedValue > 0)
							{
								currentUnits = TAllegroUnits.eUserUnitsMicrons;
							}
							else
							{
								convertedValue = workStr.IndexOf("UM") + 1;
							}

							if (convertedValue > 0)
							{
								currentUnits = TAllegroUnits.eUserUnitsMicrons;
							}
							else
							{
								convertedValue = workStr.IndexOf("CM") + 1;
								if (convertedValue > 0)
								{ //must be CM
									currentUnits = TAllegroUnits.eUserUnitsCM;
								}
								else
								{
									// NS and OHM select units that ConvertFloatToDbUnits has no
									// case for, so a value carrying either suffix converts to 0
									// database units.
									convertedValue = workStr.IndexOf("NS") + 1;
									if (convertedValue > 0)
									{ //nsec
										currentUnits = TAllegroUnits.eUserUnitsNS;
									}
									else
									{
										convertedValue = workStr.IndexOf("OHM") + 1;
										if (convertedValue > 0)
										{ //ohm
											currentUnits = TAllegroUnits.eUserUnitsOhm;
										}
										else
											convertedValue = workStr.Length + 1;
									}
								}
							}
						}
					}
				}

				// When no suffix matched, convertedValue is Length + 1, so the whole string is
				// parsed in Gv_UserUnits; for "25" with mils as the user unit this gives 25 ×
				// 10,000 = 250,000.
				currentValue = ConvertFloatStrToFloat(floatStr.Substring(0, convertedValue - 1));
				convertedValue = ConvertFloatToDbUnits(currentValue, currentUnits);
			}
			else
				convertedValue = 0;

			return convertedValue;
		}

		/// <summary>
		/// Scales a plain number to database units at 10,000 per mil, which is 10,000,000 per inch;
		/// metric units are converted through 2.54 cm or 25.4 mm per inch. The double is rounded
		/// with Math.Round, which rounds halves to even by default, then cast to long and then to
		/// int. For 1 mm: 10,000,000 / 25.4 = 393,700.79, which rounds to 393,701. Units without a
		/// case keep result at 0.
		/// </summary>
		public static int ConvertFloatToDbUnits(double aFloat, TAllegroUnits currentUnits)
		{
			int result = 0;
			switch (currentUnits)
			{
				case TAllegroUnits.eUserUnitsMils:
					result = (int)(long)Math.Round(aFloat * 10000); //convert thou to cu
					break;


				case TAllegroUnits.eUserUnitsInch:
					result = (int)(long)Math.Round(aFloat * 10000000); // convert inches to cu
					break;


				case TAllegroUnits.eUserUnitsCM:
					result = (int)(long)Math.Round((aFloat * 10000000) / 2.54); //convert CM to cu
					break;


				case TAllegroUnits.eUserUnitsMM:
					result = (int)(long)Math.Round((aFloat * 10000000) / 25.4); //convert MM to cu
					break;

				case TAllegroUnits.eUserUnitsMicrons:
					// One inch is 25,400 µm, so 1 µm gives 10,000,000 / 25,400 = 393.7, which
					// rounds to 394 database units.
					result = (int)(long)Math.Round((aFloat * 10000000) / 25400); //convert um to cu
					break;
			}
			return result;
		}

		public static bool _TryStrToFloat(string floatStr, ref double data)
		{
			// Unlike ConvertFloatStrToFloat, this reports whether parsing worked. The return value
			// is false for unparsable text, and double.TryParse then sets data to 0. It applies
			// the same dot-to-comma swap when the system separator is a comma.
			var localizedFloatStr = floatStr;
			//we need to convert the decimal separator to localized according to the OS settings
			if (AllegroUtils.GetDecimalSeparator() == ",")
				localizedFloatStr = floatStr.Replace(".", ",");

			return double.TryParse(localizedFloatStr, out data);
		}

		private static bool ConvertStringToBoolean(string boolStr)
		{
			// Only "Yes" or "True", compared with SameText, give true; everything else, including
			// "1", is false. TAllegroObjShape.SetFilledFlag differs here because it also accepts
			// "1".
			var result = false;
			if (SameText(boolStr, "Yes") || SameText(boolStr, "True"))
				result = true;
			return result;
		}

		private static long ClampDoubleToInteger64(double value)
		{
			// The range checks come before the cast, so values beyond the long range saturate at
			// Int64.MaxValue or Int64.MinValue instead of being cast while out of range. Values in
			// range are rounded with Math.Round.
			if (value > Int64.MaxValue)
				return Int64.MaxValue;

			if (value < Int64.MinValue)
				return Int64.MinValue;

			return (long)Math.Round(value);
		}

		private static int ClampInt64ToInteger(long value)
		{
			// Narrows the 64-bit sum from ConvertLocation to int by saturating, so a coordinate
			// plus offset above 2,147,483,647 becomes Int32.MaxValue instead of wrapping to a
			// negative number.
			if (value > Int32.MaxValue)
				return Int32.MaxValue;

			if (value < Int32.MinValue)
				return Int32.MinValue;

			return (int)value;
		}

		private static long ConvertFloatToDbUnits64(double aFloat, TAllegroUnits currentUnits)
		{
			// Uses the same scale factors as ConvertFloatToDbUnits, but the product stays a double
			// until ClampDoubleToInteger64 limits it to the long range. Units with no case give 0.
			double result = 0;
			switch (currentUnits)
			{
				case TAllegroUnits.eUserUnitsMils:
					result = aFloat * 10000; //convert thou to cu
					break;

				case TAllegroUnits.eUserUnitsInch:
					result = aFloat * 10000000; //convert inches to cu
					break;

				case TAllegroUnits.eUserUnitsCM:
					result = (aFloat * 10000000) / 2.54; //convert CM to cu
					break;

				case TAllegroUnits.eUserUnitsMM:
					result = (aFloat * 10000000) / 25.4; //convert MM to cu
					break;


				case TAllegroUnits.eUserUnitsMicrons:
					result = (aFloat * 10000000) / 25400; //convert um to cu
					break;
			}
			return ClampDoubleToInteger64(result);
		}




		/// <summary>
		/// Repeats the suffix search of ConvertFloatStrToDbUnits, with the same order and the same
		/// fall back to Gv_UserUnits, but returns a long from ConvertFloatToDbUnits64. A change to
		/// suffix handling has to be made in both methods, or coordinates and sizes will disagree
		/// on the same text.
		/// </summary>
		private static long ConvertFloatStrToDbUnits64(string floatStr)
		{
			if (!string.IsNullOrEmpty(floatStr))
			{
				var currentUnits = Gv_UserUnits;

				var workStr = floatStr.ToUpper();
				workStr = workStr.Replace("_", "");

				//try to figure out the current units
				var convertedValue = workStr.IndexOf("MIL") + 1;
				if (convertedValue > 0)
				{
					currentUnits = TAllegroUnits.eUserUnitsMils;
				}
				else
				{
					convertedValue = workStr.IndexOf("MM") + 1;
					if (convertedValue > 0)
					{
						currentUnits = TAllegroUnits.eUserUnitsMM;
					}
					else
					{
						convertedValue = workStr.IndexOf("INCH") + 1;
						if (convertedValue > 0)
						{
							currentUnits = TAllegroUnits.eUserUnitsInch;
						}
						else
						{
							convertedValue = workStr.IndexOf("MICRON") + 1;
							if (convertedValue > 0)
							{
								currentUnits = TAllegroUnits.eUserUnitsMicrons;
							}
							else
							{
								convertedValue = workStr.IndexOf("UM") + 1;
							}

							if (convertedValue > 0)
							{
								currentUnits = TAllegroUnits.eUserUnitsMicrons;
							}
							else
							{
								convertedValue = workStr.IndexOf("CM") + 1;
								if (convertedValue > 0)
								{
									currentUnits = TAllegroUnits.eUserUnitsCM;
								}
								else
								{
									convertedValue = workStr.IndexOf("NS") + 1;
									if (convertedValue > 0)
									{
										currentUnits = TAllegroUnits.eUserUnitsNS;
									}
									else
									{
										convertedValue = workStr.IndexOf("OHM") + 1;
										if (convertedValue > 0)
										{
											currentUnits = TAllegroUnits.eUserUnitsOhm;
										}
										else
											convertedValue = workStr.Length + 1;
									}
								}
							}
						}
					}
				}

				var dValue = ConvertFloatStrToFloat(floatStr.Substring(0, convertedValue - 1));
				return ConvertFloatToDbUnits64(dValue, currentUnits);
			}

			return 0;
		}

		/// <summary>
		/// Converts each axis to 64-bit database units, adds the offset in 64-bit arithmetic, and
		/// only then clamps to int, so adding an offset cannot wrap a coordinate. Example in mils:
		/// strX "1.5" with offsetX 20,000 gives 15,000 + 20,000 = 35,000.
		/// </summary>
		private static TCoordPoint ConvertLocation(string strX, string strY, int offsetX, int offsetY)
		{
			var location = default(TCoordPoint);
			var x = ConvertFloatStrToDbUnits64(strX) + offsetX;
			var y = ConvertFloatStrToDbUnits64(strY) + offsetY;

			location.x = ClampInt64ToInteger(x);
			location.y = ClampInt64ToInteger(y);
			return location;
		}

		/// <summary>
		/// Maps pad shape keywords to TAllegroPadShapeType. Empty text and any unrecognised keyword
		/// both give eRegular, and that matters because TAllegroGeometryView splits vias using only
		/// eRegular layers.
		/// </summary>
		private static TAllegroPadShapeType ConvertStringToPadShapeType(string shapeStr)
		{
			var result = TAllegroPadShapeType.eRegular;
			if (shapeStr.Length == 0)
				result = TAllegroPadShapeType.eRegular;
			else if (SameText(shapeStr, "REGULAR"))
				result = TAllegroPadShapeType.eRegular;
			else if (SameText(shapeStr, "ANTI"))
				result = TAllegroPadShapeType.eAnti;
			else if (SameText(shapeStr, "THERMAL"))
				result = TAllegroPadShapeType.eThermal;
			else if (SameText(shapeStr, "DIRECT"))
				result = TAllegroPadShapeType.eDirect;

			return result;
		}

		//===============================================================================
		//
		// TAllegroLayer - corresponds to a layer in the layer stackup
		//
		//===============================================================================

		public class TAllegroLayer
		{
			/// <summary>
			/// A stackup layer as read from the file. Thicknesses are stored in database units,
			/// using the units current when the setter runs; the other physical properties stay as
			/// raw text. fCylelorLayer holds the PCB layer that TAllegroDesign.GatherLayers picks
			/// for this layer.
			/// </summary>
			private string fName;
			private TAllegroLayerArtwork fArtwork;
			private TAllegroLayerUse fUse;
			private bool fConductor;
			private string fDielectricConstant;
			private string fConductivity;
			private string fMaterial;
			private string fThermalConductivity;
			private int fCopperThickness;
			private int fThickness;
			private TLayerType ftype; //used for assigning stackup layer values
			private V7_Layer fCylelorLayer; //cylelor layer mapped to this Allegro stackup layer
			private string fMappedLayerName;
			private bool fEnabled;

			//===============================================================================
			//
			// accessors
			//
			//===============================================================================
			public void SetLayerName(string layerName)
			{
				// A blank name is stored as "Air", and that stored name is the key
				// TAllegroLayerStackView.AddLayer files the layer under.
				if ((layerName.Length > 0))
					fName = layerName;
				else
					fName = "Air"; //look later and force air for blank layer names
			}

			private void SetMappedLayerName(string value)
			{
				fMappedLayerName = value;
			}

			//===============================================================================
			//
			// Constructors
			//
			//===============================================================================
			public TAllegroLayer()
			{
				// A new layer is enabled, non-conductive, has blank artwork and is mapped to
				// eNoLayer until GatherLayers assigns a PCB layer. ftype keeps the enum's default
				// value until SetType is called.
				fArtwork = TAllegroLayerArtwork.eArtworkBlank;
				fConductivity = "";
				fConductor = false;
				fDielectricConstant = "";
				fMaterial = "";
				fName = "";
				fThermalConductivity = "";
				fThickness = 0;

				fCylelorLayer = new V7_Layer(TV6_Layer.eNoLayer);
				fEnabled = true;
				fMappedLayerName = "";
			}

			public TAllegroLayer(TAllegroLayer sourceLayer)
			{
				// Copies the source layer's properties and its PCB layer mapping. It does not copy
				// LayerUse, CopperThickness or MappedLayerName, and it sets the type to eSignal
				// whatever the source type was.
				fArtwork = sourceLayer.ArtWork;
				fConductivity = sourceLayer.ElectricalConductivity;
				fConductor = sourceLayer.IsConductor;
				fDielectricConstant = sourceLayer.DielectricConstant;
				fMaterial = sourceLayer.Material;
				fName = sourceLayer.LayerName;
				fThermalConductivity = sourceLayer.ThermalConductivity;
				fThickness = sourceLayer.Thickness;
				ftype = TLayerType.eSignal;
				fCylelorLayer = sourceLayer.CylelorLayer;
				fEnabled = sourceLayer.Enabled;
				fMappedLayerName = "";
			}

			//===============================================================================
			//
			// privates
			//
			//===============================================================================
			public void SetArtWork(string artWorkStr)
			{
				// Only "Positive" and "Negative" are recognised; any other text, including empty,
				// gives eArtworkBlank.
				if (SameText(artWorkStr, "Positive"))
					fArtwork = TAllegroLayerArtwork.eArtworkPositive;
				else if (SameText(artWorkStr, "Negative"))
					fArtwork = TAllegroLayerArtwork.eArtworkNegative;
				else
					fArtwork = TAllegroLayerArtwork.eArtworkBlank;

			}

			public void SetLayerUse(string useStr)
			{
				// Only EMBEDDED_PLANE is told apart; every other use string maps to eUseBlank.
				if (SameText(useStr, "EMBEDDED_PLANE"))
					fUse = TAllegroLayerUse.eUseEmbeddedPlane;
				else
					fUse = TAllegroLayerUse.eUseBlank;
			}

			public void SetIsConductor(bool isConductor)
			{
				fConductor = isConductor;
			}

			public void SetCopperThickness(string thickStr)
			{
				// Converted when called, using a unit suffix in the text or else Gv_UserUnits, so
				// the board units must already be set. For example, "0.7mil" gives 7,000.
				fCopperThickness = ConvertFloatStrToDbUnits(thickStr);
			}

			public void SetThickness(string thickStr)
			{
				fThickness = ConvertFloatStrToDbUnits(thickStr);
			}

			public void SetType(TLayerType layerType)
			{
				ftype = layerType;
			}

			public void SetCylelorLayer(V7_Layer aLayer)
			{
				fCylelorLayer = aLayer;
			}




			//=============================================================================
			//
			// Public support 
			//
			//=============================================================================
			public string LayerName {
				get => fName;
                set => SetLayerName(value);
            }
            public string MappedLayerName {
				get => fMappedLayerName;
                set => SetMappedLayerName(value);
            }
            public TAllegroLayerArtwork ArtWork {
				get => fArtwork;
            }
            public TAllegroLayerUse LayerUse {
				get => fUse;
            }
            public bool IsConductor {
				get => fConductor;
            }
            public string DielectricConstant {
				get => fDielectricConstant;
                set => fDielectricConstant = value;
            }
            public string ElectricalConductivity {
				get => fConductivity;
                set => fConductivity = value;
            }
            public string Material {
				get => fMaterial;
                set => fMaterial = value;
            }
            public string ThermalConductivity {
				get => fThermalConductivity;
                set => fThermalConductivity = value;
            }
            public int CopperThickness {
				get => fCopperThickness;
            }
            public int Thickness {
				get => fThickness;
            }
            public TLayerType LayerType {
				get => ftype;
            }
            public V7_Layer CylelorLayer {
				get => fCylelorLayer;
            }
            public bool Enabled {
				get => fEnabled;
                set => fEnabled = value;
            }
        };



		//===============================================================================
		//
		// TAllegroObj - base class for all primitive objects
		//
		//===============================================================================
		public abstract class TAllegroObj
		{
			/// <summary>
			/// Base for every parsed primitive. It carries the record-tag triple that groups
			/// primitives into containers, the layer, net and class names, and fType, which decides
			/// which list of a TAllegroContainer the object lands in. FRecordTagMajor and
			/// FRecordTagMinor are public fields, and TAllegroSymbolDef and TAllegroGeometryView
			/// write them directly when they build vias.
			/// </summary>
			public int FRecordTagMajor;
			public int FRecordTagMinor;
			private int fRecordTagMiddle;
			private string fLayerName;
			protected string fNetName;
			protected TAllegroObjType fType;
			private TAllegroObjType fSubType;
			private string fAllegroClass;
			private string fGraphicDataName;

			/// <summary>
			/// Each subclass returns a fixed id. TAllegroContainer.GetShapeStr appends that id to
			/// the shape key and uses it to decide whether arc fields follow.
			/// </summary>
			public abstract TAllegroObjectId GetObjId();

			public TAllegroObj()
			{
				FRecordTagMajor = 0;
				FRecordTagMinor = 0;
				fLayerName = "";
				fNetName = "";
				fType = TAllegroObjType.eAllegroOther;
				fSubType = TAllegroObjType.eAllegroOther;
				fAllegroClass = "";
				fGraphicDataName = "";
			}

			/// <summary>
			/// Copies tags, names and type from another object, but not fSubType, which keeps this
			/// object's own value.
			/// </summary>
			public void DuplicateFrom(TAllegroObj aObj)
			{
				FRecordTagMajor = aObj.FRecordTagMajor;
				FRecordTagMinor = aObj.FRecordTagMinor;
				fRecordTagMiddle = aObj.fRecordTagMiddle;
				fLayerName = aObj.fLayerName;
				fNetName = aObj.fNetName;
				fType = aObj.fType;
				fAllegroClass = aObj.fAllegroClass;
				fGraphicDataName = aObj.fGraphicDataName;
			}

			//===============================================================================
			//
			// privates
			//
			//===============================================================================

			public void SetType(string shapeType)
			{
				// An unrecognised type string leaves fType unchanged. The object keeps
				// eAllegroOther from the constructor, or whatever an earlier call set, and in that
				// default case it ends up in a container's Other list.
				if (SameText(shapeType, "Connect"))
					fType = TAllegroObjType.eAllegroConnect;
				else if (SameText(shapeType, "NotConnect"))
					fType = TAllegroObjType.eAllegroNotConnect;
				else if (SameText(shapeType, "Shape"))
					fType = TAllegroObjType.eAllegroShape;
				else if (SameText(shapeType, "Void"))
					fType = TAllegroObjType.eAllegroVoid;
				else if (SameText(shapeType, "Polygon"))
					fType = TAllegroObjType.eAllegroPolygon;
				else if (SameText(shapeType, "Other"))
					fType = TAllegroObjType.eAllegroOther;
				else if (SameText(shapeType, "Pin"))
					fType = TAllegroObjType.eAllegroPinShape;
			}

			public void SetRecordTag(string tag)
			{
				// Major and minor are reset first, so an unparsable part leaves them at 0.
				// fRecordTagMiddle is not reset, and it keeps its previous value if its part fails
				// to parse.
				FRecordTagMajor = 0;
				FRecordTagMinor = 0;
				//should just be a standard integer, like 1300
				//but the Allegro format allows 2 or 3 integers, like 1300 1 1
				//so we have to extract them
				tag = Unnull(tag);

				//First, get start of the minor tag if it exists
				int iEndMajorTag = tag.IndexOf(" ") + 1;
				// Worked example for "1300 1 2": the first space is at index 4, so iEndMajorTag is
				// 5 and the major part is "1300". The rest trims to "1 2"; its space gives
				// iStartMinorTag 2 and a middle tag of 1, and what remains, "2", becomes the minor
				// tag. For "1300 5" the second search finds no space, iStartMinorTag is 0, and "5"
				// is used for both middle and minor.
				string sMajorTag;

				//Get the minor tag from the provided tag
				if (iEndMajorTag > 1)
					sMajorTag = tag.Substring(0, iEndMajorTag - 1);
				else
					sMajorTag = tag;

				//set the minor tag
				if (int.TryParse(sMajorTag, out int MajorTag))
					FRecordTagMajor = MajorTag;

				//Remove the minor tag and advance the string index
				tag = tag.Substring(iEndMajorTag);
				tag = tag.Trim();

				//Get the middle tag and verify it exists
				int iStartMinorTag = tag.IndexOf(" ") + 1;
				string sMinorTag;
				if (iStartMinorTag > 1)
					sMinorTag = tag.Substring(0, iStartMinorTag - 1);
				else
					sMinorTag = tag;

				if (int.TryParse(sMinorTag, out int minorTag))
					fRecordTagMiddle = minorTag;

				//remove the middle tag and advance the string index
				tag = tag.Substring(iStartMinorTag);

				tag = tag.Trim();

				//whatever is left must be the minor tag
				if (string.IsNullOrEmpty(tag))
					FRecordTagMinor = fRecordTagMiddle; //No middle tag.  Default middle tag to be the same as the minor tag.
				else if (int.TryParse(tag, out int lastMinorTag))
					FRecordTagMinor = lastMinorTag;
			}

			//=============================================================================
			//
			// Accessors
			//
			//=============================================================================

            public TAllegroObjType ObjType {
				get => fType;
            }
            public TAllegroObjType ObjSubType {
				get => fSubType;
                set => fSubType = value;
            }
            public int RecordTagMajor {
				get => FRecordTagMajor;
            }
            public int RecordTagMiddle {
				get => fRecordTagMiddle;
            }
            public int RecordTagMinor {
				get => FRecordTagMinor;
            }
            public string LayerName {
				get => fLayerName;
                set => fLayerName = value;
            }
            public string NetName {
				get => fNetName;
                set => fNetName = value;
            }
            public string AllegroClass {
				get => fAllegroClass;
                set => fAllegroClass = value;
            }
            public string GraphicDataName {
				get => fGraphicDataName;
                set => fGraphicDataName = value;
            }

        };


		//===============================================================================
		//
		// TAllegroText - handles Allegro TEXT primitives
		//
		//===============================================================================

		public class TAllegroText : TAllegroObj
		{
			/// <summary>
			/// A text primitive. Its location is offset and clamped through ConvertLocation, its
			/// font metrics come from one space-separated string in SetFontFields, and its rotation
			/// is the plain number from the file.
			/// </summary>
			private string fValue;
			private TCoordPoint fLocation;
			private double fRotation;
			private bool fMirror;
			private TAllegroJustification fJustification;
			private int fSize;
			private string fFont;
			private double fFontHeight;
			private double fFontWidth;
			private double fSlant;
			private double fCharSpacing;
			private double fLineSpacing;
			private double fPhotoPlotWidth;

			//===============================================================================
			//
			// Constructor
			//
			//===============================================================================
			public TAllegroText()
			{
				fValue = "";
				fFont = "";
				fFontHeight = 0;
				fFontWidth = 0;
				fCharSpacing = 0;
				fLineSpacing = 0;
				fLocation.x = 0;
				fLocation.y = 0;
				fMirror = false;
				fPhotoPlotWidth = 0;
				fRotation = 0;
				fSize = 0;
				fSlant = 0;
				// Text starts as eAllegroOther, so it goes into a container's Other list unless
				// SetType changes the type.
				fType = TAllegroObjType.eAllegroOther;
			}

			public override TAllegroObjectId GetObjId()
			{
				return TAllegroObjectId.eAllegroText;
			}

			//=========================================================================
			//
			// privates
			//
			//=========================================================================
			public void SetLocation(string xStr, string yStr)
			{
				fLocation = ConvertLocation(xStr, yStr, Gv_xOffset, Gv_yOffset);
			}

			public void SetRotation(string angleStr)
			{
				fRotation = ConvertFloatStrToFloat(angleStr);
			}

			public void SetMirror(string mirrorStr)
			{
				fMirror = ConvertStringToBoolean(mirrorStr);
			}

			public void SetJustification(string justStr)
			{
				// Unrecognised or empty justification falls back to eAllegroLeft, the same result
				// as "LEFT".
				if (SameText("LEFT", justStr))
					fJustification = TAllegroJustification.eAllegroLeft;
				else if (SameText("CENTER", justStr))
					fJustification = TAllegroJustification.eAllegroCenter;
				else if (SameText("RIGHT", justStr))
					fJustification = TAllegroJustification.eAllegroRight;
				else
					fJustification = TAllegroJustification.eAllegroLeft;
			}

			public void SetFontFields(string fontStr)
			{
				// Splits fontStr on single spaces by hand, so two spaces in a row give an empty
				// field and shift every later position. The last field is added after the loop
				// because it has no trailing space. Positions 0 to 7 are read as size, font id,
				// height, width, slant, character spacing, line spacing and photo-plot width, so
				// fewer than eight fields make the indexing below throw
				// ArgumentOutOfRangeException.
				List<char> subStr = new List<char>(); //array of char
				List<string> subStrings = new List<string>(); //array of string
				if (!string.IsNullOrEmpty(fontStr))
				{
					for (int j = 1, loopTo = fontStr.Length; j <= loopTo; j++)
					{
						if (fontStr[j - 1] != ' ')
						{
							subStr.Add(fontStr[j - 1]);
						}
						else
						{
							subStrings.Add(new string(subStr.ToArray()));
							subStr.Clear();
						}
					}
					subStrings.Add(new string(subStr.ToArray())); //the last tag has no trailing space
				}

				fSize = ConvertFloatStrToDbUnits(subStrings[0]);
				fFont = subStrings[1];
				fFontHeight = ConvertFloatStrToDbUnits(subStrings[2]);
				// The width is divided by 10 in integer arithmetic before it is stored as a
				// double. With mils as the unit, "25" gives 250,000 / 10 = 25,000, and any
				// remainder of the division is dropped.
				fFontWidth = ConvertFloatStrToDbUnits(subStrings[3]) / 10;
				fSlant = ConvertFloatStrToFloat(subStrings[4]);
				fCharSpacing = ConvertFloatStrToFloat(subStrings[5]);
				fLineSpacing = ConvertFloatStrToFloat(subStrings[6]);
				fPhotoPlotWidth = ConvertFloatStrToFloat(subStrings[7]);
			}
			//============================================================================
			//
			// accessors
			//
			//============================================================================
            public string Value {
				get => fValue;
                set => fValue = value;
            }
            public TCoordPoint Location {
				get => fLocation;
            }
            public double Rotation {
				get => fRotation;
            }
            public bool MirrorFlag {
				get => fMirror;
            }
            public TAllegroJustification Justification {
				get => fJustification;
            }
            public int FontSize {
				get => fSize;
            }
            public string FontId {//alphanumeric font - ignored  ie., COUR
				get => fFont;
            }
            public double FontHeight {
				get => fFontHeight;
            }
            public double FontWidth {
				get => fFontWidth;
            }
            public double FontSlant {
				get => fSlant;
            }
            public double CharSpacing {
				get => fCharSpacing;
            }
            public double LineSpacing {
				get => fLineSpacing;
            }
            public double PhotoPlotWidth {
				get => fPhotoPlotWidth;
            }
        };


		//===============================================================================
		//
		// TAllegroAttribute - see Allegro help file
		//
		//===============================================================================

		public class TAllegroAttribute : TAllegroText
		{
			//misc. Allegro attributes found in the alg file are contained within a container
			private string fKeyword; // Original name: fName but "Name" is now a function in TAllegroText

			//===============================================================================
			//
			// Constructors
			//
			//===============================================================================
			public TAllegroAttribute()
			{
				// An attribute is a text primitive with a keyword and reports eAllegroAttr.
				// TAllegroSymbolsView.FillLayers reads only its layer name when it collects
				// layers.
				fKeyword = "";
				fType = TAllegroObjType.eAllegroOther;
			}

			public override TAllegroObjectId GetObjId()
			{
				return TAllegroObjectId.eAllegroAttr;
			}

			public string Keyword {
				get => fKeyword;
                set => fKeyword = value;
            }
        }

		//===============================================================================
		//
		// TAllegroLine - base class for allegro objects that describe line segments
		//
		//===============================================================================
		public class TAllegroLine : TAllegroObj
		{
			/// <summary>
			/// Base for segment primitives. Start, end and width are public fields that
			/// TAllegroContainer.GetShapeStr reads directly, and TAllegroArc reuses start and end
			/// as its end points.
			/// </summary>
			public TCoordPoint FStartPt;
			public TCoordPoint FEndPt;
			public int FWidth;
			private bool fIsPlaneConnect;
			/// <summary>
			/// Null means no package height has been set. These values are not part of the
			/// container shape key.
			/// </summary>
			public int? PackageHeightMin { get; set; } = null;
			public int? PackageHeightMax { get; set; } = null;

			//===============================================================================
			//
			// constructor
			//
			//===============================================================================
			public TAllegroLine()
			{
				FStartPt.x = 0;
				FStartPt.y = 0;

				FEndPt.x = 0;
				FEndPt.y = 0;

				FWidth = 0;
				fIsPlaneConnect = false;
			}

			public override TAllegroObjectId GetObjId()
			{
				return TAllegroObjectId.eAllegroLine;
			}

			//===============================================================================
			//
			// privates
			//
			//===============================================================================
			public void SetStartPt(string xStr, string yStr)
			{
				FStartPt = ConvertLocation(xStr, yStr, Gv_xOffset, Gv_yOffset);
			}

			public void SetEndPt(string xStr, string yStr)
			{
				FEndPt = ConvertLocation(xStr, yStr, Gv_xOffset, Gv_yOffset);
			}

			public void SetWidth(string widthStr)
			{
				// A zero result, whether from empty, unparsable or zero text, is replaced with 1
				// mil. Because that suffix is explicit, it converts to 10,000 database units
				// whatever Gv_UserUnits is.
				FWidth = ConvertFloatStrToDbUnits(widthStr);

				if (FWidth == 0)
					FWidth = ConvertFloatStrToDbUnits("1mil");
			}

			public void SetIsPlaneConnect(string planeStr)
			{
				// Only "ANTI" clears the flag; every other string, including empty, marks the line
				// as a plane connection.
				if (SameText(planeStr, "ANTI"))
					fIsPlaneConnect = false;
				else
					fIsPlaneConnect = true;
			}

			//===============================================================================
			//
			// accessors
			//
			//===============================================================================
            public TCoordPoint StartPt {
				get => FStartPt;
                set => FStartPt = value;
            }
            public TCoordPoint EndPt {
				get => FEndPt;
                set => FEndPt = value;
            }
            public int Width {
				get => FWidth;
            }
            public bool IsPlaneConnect {
				get => fIsPlaneConnect;
            }

            public virtual (int sX, int sY, int eX, int eY, int? cX, int? cY, int? Radius) GetShapeData()
			{
				// Returns the end points in a fixed order: leftmost first, and lower y first for a
				// vertical segment. The same segment drawn in either direction therefore gives the
				// same tuple; (5,0)-(2,3) comes back as (2,3,5,0). Lines have no centre or radius,
				// so the last three items are null.
				TCoordPoint startPoint = StartPt;
				TCoordPoint endPoint = EndPt;

				if (startPoint.x > endPoint.x)
				{
					var tmp = endPoint;
					endPoint = startPoint;
					startPoint = tmp;
				}
				else if (startPoint.x == endPoint.x && startPoint.y > endPoint.y)
				{
					var tmp = endPoint;
					endPoint = startPoint;
					startPoint = tmp;
				}

				return (startPoint.x, startPoint.y, endPoint.x, endPoint.y, null, null, null);
			}



		};


		//===============================================================================
		//
		// TAllegroArc - handles Allegro ARC primitives.  Is descendent from line
		//
		//===============================================================================
		public class TAllegroArc : TAllegroLine
		{
			/// <summary>
			/// An arc reuses the line's start and end as its end points and adds a centre, a radius
			/// and a direction.
			/// </summary>
			private TCoordPoint fCenterPt;
			private TAllegroArcDirection fDirection;
			private int fRadius;
			public bool IsBad;

			//===============================================================================
			//
			// Constructor
			//
			//===============================================================================
			public TAllegroArc()
			{
				fCenterPt.x = 0;
				fCenterPt.y = 0;
				// A new arc is clockwise with zero centre and radius until the setters run.
				fDirection = TAllegroArcDirection.eClockwise;
				fRadius = 0;
				IsBad = false;
			}

			public override TAllegroObjectId GetObjId()
			{
				return TAllegroObjectId.eAllegroArc;
			}

			//===============================================================================
			//
			// determine if allegro object is a circle
			//
			//===============================================================================
			public bool IsCircle()
			{
				// An arc whose start and end coincide is treated as a full circle. The comparison
				// is on integer database units after conversion, so end points that round to the
				// same unit count as equal.
				var result = false;
				if (FStartPt.x == FEndPt.x && FStartPt.y == FEndPt.y)
					result = true;
				return result;
			}
			//===============================================================================
			//
			// privates
			//
			//===============================================================================
			public void SetCenterPt(string xStr, string yStr)
			{
				// Unlike SetStartPt, the centre is converted with the 32-bit
				// ConvertFloatStrToDbUnits, and the offset is added in plain int arithmetic
				// instead of going through ConvertLocation.
				fCenterPt.x = ConvertFloatStrToDbUnits(xStr) + Gv_xOffset;
				fCenterPt.y = ConvertFloatStrToDbUnits(yStr) + Gv_yOffset;
			}

			public void SetDirection(string dirStr)
			{
				// Anything other than "Clockwise", including empty text, is taken as
				// counter-clockwise.
				if (SameText(dirStr, "Clockwise"))
					fDirection = TAllegroArcDirection.eClockwise;
				else
					fDirection = TAllegroArcDirection.eCounterClockwise;
			}

			public void SetRadius(string radStr)
			{
				fRadius = ConvertFloatStrToDbUnits(radStr);
			}

			//===============================================================================
			//
			// accessors
			//
			//===============================================================================
			public TCoordPoint CenterPt {
				get => fCenterPt;
                set => fCenterPt = value;
            }
            public TAllegroArcDirection Direction {
				get => fDirection;
                set => fDirection = value;
            }
            public int Radius {
				get => fRadius;
                set => fRadius = value;
            }
            public override (int sX, int sY, int eX, int eY, int? cX,int? cY, int?Radius) GetShapeData()
			{
				// Clockwise arcs have their end points swapped, so the returned arc always runs
				// counter-clockwise from its start to its end. The base method's left-to-right
				// ordering is not applied here, and the centre and radius are filled in.
				TCoordPoint startPoint = StartPt;
				TCoordPoint endPoint = EndPt;

				if (Direction == TAllegroArcDirection.eClockwise)
				{
					var tmp = endPoint;
					endPoint = startPoint;
					startPoint = tmp;
				}

				return (startPoint.x, startPoint.y, endPoint.x, endPoint.y, CenterPt.x, CenterPt.y, Radius);
			}
		};


		//===============================================================================
		//
		// TAllegroObjShape - handles miscellaneous shapes; Rectangle, Square, Rounded Square,
		//  Half Circle, Arc, Oblong
		//===============================================================================
		public class TAllegroObjShape : TAllegroObj
		{
			/// <summary>
			/// Holds a shape named by text (fShape) and four numbers whose meaning depends on that
			/// name. SetGraphicData reads fShape to decide which numbers are coordinates, so Shape
			/// must be set before it.
			/// </summary>
			private int fGraphicData1;
			private int fGraphicData2;
			private int fGraphicData3;
			private int fGraphicData4;
			private string fShape;
			private bool fFilled;
			public int? PackageHeightMin { get; set; } = null;
			public int? PackageHeightMax { get; set; } = null;

			//===============================================================================
			//
			// constructor
			//
			//===============================================================================
			public TAllegroObjShape()
			{
				fGraphicData1 = 0;
				fGraphicData2 = 0;
				fGraphicData3 = 0;
				fGraphicData4 = 0;
				fShape = "";
				fFilled = false;
			}

			public override TAllegroObjectId GetObjId()
			{
				return TAllegroObjectId.eAllegroObjShape;
			}
			//===============================================================================
			//
			// privates
			//
			//===============================================================================
			public void SetFilledFlag(string isFilled)
			{
				// "1", "Yes" or "True" mean filled; everything else means unfilled.
				if (SameText(isFilled, "1") || SameText(isFilled, "Yes") || SameText(isFilled, "True"))
					fFilled = true;
				else
					fFilled = false;
			}

			public void SetGraphicData(string data1Str, string data2Str, string data3Str, string data4Str)
			{
				// string.Equals is an ordinal, case-sensitive comparison, so only the exact text
				// "RECTANGLE" takes the second branch. There all four numbers are shifted as two
				// x,y points; for other shapes only the first pair is shifted and Data3 and Data4
				// stay unshifted. Example in mils with Gv_xOffset 1,000: data1 "2" gives 20,000 +
				// 1,000 = 21,000.
				if (!string.Equals(fShape, "RECTANGLE"))
				{
					fGraphicData1 = ConvertFloatStrToDbUnits(data1Str) + Gv_xOffset;
					fGraphicData2 = ConvertFloatStrToDbUnits(data2Str) + Gv_yOffset;
					fGraphicData3 = ConvertFloatStrToDbUnits(data3Str);
					fGraphicData4 = ConvertFloatStrToDbUnits(data4Str);
				}
				else
				{
					fGraphicData1 = ConvertFloatStrToDbUnits(data1Str) + Gv_xOffset;
					fGraphicData2 = ConvertFloatStrToDbUnits(data2Str) + Gv_yOffset;
					fGraphicData3 = ConvertFloatStrToDbUnits(data3Str) + Gv_xOffset;
					fGraphicData4 = ConvertFloatStrToDbUnits(data4Str) + Gv_yOffset;
				}
			}
			//===============================================================================
			//
			// accessors
			//
			//===============================================================================
			public string Shape {
				get => fShape;
				set => fShape = value;
			}

			public bool FilledFlag {
				get => fFilled;
			}

			public int Data1 => fGraphicData1;

			public int Data2 => fGraphicData2;
			public int Data3 => fGraphicData3;
			public int Data4 => fGraphicData4;
		};


		//===============================================================================
		//
		// TAllegroContainer - Allegro primitives within a graphical container
		//
		//===============================================================================
		public class TAllegroContainer
		{
			/// <summary>
			/// Groups primitives that share a key, such as a record tag or a layer, into one list
			/// per TAllegroObjType. It also keeps a case-insensitive set of every class and layer
			/// name added, which HasBoardGeometry and HasRFGeometry query. fShapeStr caches the key
			/// built by GetShapeStr.
			/// </summary>
			List<TAllegroObj> fConnect;
			List<TAllegroObj> fNotConnect;
			List<TAllegroObj> fShape;
			List<TAllegroObj> fVoid;
			List<TAllegroObj> fPolygon;
			List<TAllegroObj> fOther;
			List<TAllegroObj> fPins;
			int fRecordTag;
			string fShapeStr;
			HashSet<string> fClassNames;
			SortedSet<string> fLayerNames;

			//============================================================================
			//
			// constructor
			//
			//============================================================================
			public TAllegroContainer()
			{
				fConnect = new List<TAllegroObj>();
				fNotConnect = new List<TAllegroObj>();
				fShape = new List<TAllegroObj>();
				fVoid = new List<TAllegroObj>();
				fPolygon = new List<TAllegroObj>();
				fOther = new List<TAllegroObj>();
				fPins = new List<TAllegroObj>();
				fShapeStr = "";
				fClassNames = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
				fLayerNames = new SortedSet<string>(StringComparer.InvariantCultureIgnoreCase);
			}
			//============================================================================
			//
			// add an allegro object to anyone of the container lists
			//
			//===============================================================================
			public void AddObj(TAllegroObj aObj)
			{
				switch (aObj.ObjType)
				{
					case TAllegroObjType.eAllegroConnect:
						fConnect.Add(aObj);
						break;

					case TAllegroObjType.eAllegroNotConnect:
						fNotConnect.Add(aObj);
						break;

					case TAllegroObjType.eAllegroShape:
						fShape.Add(aObj);
						break;

					case TAllegroObjType.eAllegroVoid:
						fVoid.Add(aObj);
						break;

					case TAllegroObjType.eAllegroPolygon:
						fPolygon.Add(aObj);
						break;

					case TAllegroObjType.eAllegroOther:
						fOther.Add(aObj);
						break;

					case TAllegroObjType.eAllegroPinShape:
						fPins.Add(aObj);
						break;
				}

				// Class names and layer names go into the same set, so a lookup cannot tell which
				// one a name came from. HasBoardGeometry relies on this when it looks for the
				// outline or cutout layer name.
				fClassNames.Add(aObj.AllegroClass);
				fClassNames.Add(aObj.LayerName);
			}

			public void SetRecordTag(int tag)
			{
				fRecordTag = tag;
			}

			public int GetRecordTag()
			{
				return fRecordTag;
			}

			/// <summary>
			/// Copies the container's layer-name set into the caller's set, which merges names
			/// across many containers. A null set throws ArgumentNullException.
			/// </summary>
			public void GetLayerNames(ISet<string> layerNames)
			{
				if (layerNames == null)
					throw new ArgumentNullException("layerNames");

				foreach (var layerName in fLayerNames)
					layerNames.Add(layerName);
			}
			//==============================================================================
			//
			//  Accessors
			//
			//==============================================================================

			public List<TAllegroObj> GetConnect()
			{ return fConnect; }

			public List<TAllegroObj> GetNotConnect()
			{ return fNotConnect; }

			public List<TAllegroObj> GetShape()
			{ return fShape; }

			public List<TAllegroObj> GetVoid()
			{ return fVoid; }

			public List<TAllegroObj> GetPolygon()
			{ return fPolygon; }

			public List<TAllegroObj> GetOther()
			{ return fOther; }

			/// <summary>
			/// Builds a text key once and caches it, so objects added afterwards do not change it;
			/// read it only after the container is complete. The key is the shape count, then for
			/// each shape its object id, start and end coordinates, width, layer and net, plus
			/// centre, direction and radius for arcs. One line from (0,0) to (10,0), width 5, on
			/// TOP with net GND gives "1" + "2" + "0" + "0" + "10" + "0" + "5" + "TOP" + "GND" =
			/// "12001005TOPGND".
			/// </summary>
			public string GetShapeStr()
			{
				if (string.IsNullOrEmpty(fShapeStr))
				{
					var shapeKey = new StringBuilder(fShape.Count.ToString());

					foreach (var aObj in fShape)
					{
						var otype = aObj.GetObjId();
						shapeKey.Append((int)otype);
						// Every entry in the Shape list is cast to TAllegroLine. Only lines and
						// arcs can therefore be typed eAllegroShape in a container whose key is
						// built; any other type throws InvalidCastException here.
						var line = (TAllegroLine)aObj;
						shapeKey.Append(line.FStartPt.x);
						shapeKey.Append(line.FStartPt.y);
						shapeKey.Append(line.FEndPt.x);
						shapeKey.Append(line.FEndPt.y);
						shapeKey.Append(line.FWidth);
						shapeKey.Append(line.LayerName);
						shapeKey.Append(line.NetName);

						if (otype == TAllegroObjectId.eAllegroArc)
						{
							var arc = (TAllegroArc)aObj;
							shapeKey.Append(arc.CenterPt.x);
							shapeKey.Append(arc.CenterPt.y);
							shapeKey.Append((int)arc.Direction);
							shapeKey.Append(arc.Radius);
						}
					}
					fShapeStr = shapeKey.ToString();
				}
				return fShapeStr;
			}

			/// <summary>
			/// A container counts as a shape only if its Shape list is non-empty, and
			/// RemoveDuplicateShapes compares only such containers.
			/// </summary>
			public bool IsShape()
			{ return fShape.Count > 0; }

			public bool HasBoardGeometry(string outlineLayerName, string cutoutLayerName)
			{
				// True when the class "Board Geometry" was seen and the outline or cutout layer
				// name also appears among the recorded class and layer names. The set's comparer
				// ignores case.
				return fClassNames.Contains("Board Geometry") &&
					(fClassNames.Contains(outlineLayerName) || fClassNames.Contains(cutoutLayerName));

			}

			public bool HasRFGeometry()
			{
				return fClassNames.Contains("RIGID FLEX");
			}

			public List<TAllegroObj> Pins => fPins;
		};



		//===============================================================================
		//
		// TAllegroPadStack - represents the Allegro pad stack
		//
		//===============================================================================
		public class TAllegroPadStack
		{
			/// <summary>
			/// One pad of a pad stack on one layer. Sizes, offsets and hole diameter are converted
			/// to database units when set, while shapes stay as text. TAllegroPadStackView stores
			/// one of these per stack name and layer.
			/// </summary>
			string fName;
			string fShape;
			int fSizeX;
			int fSizeY;
			int fOffsetX;
			int fOffsetY;
			int fHoleDia;
			bool fPlated;
			int fTolerancePos;
			int fToleranceNeg;
			int fAntiPadWidth;  // Original name: AntiPad, but "AntiPad" is now a function in TAllegroPadStack
			string fAntiPadShape;
			string fTRShape;    // Original name: ThermalReliefShape, but "ThermalReliefShape" is now a function in TAllegroPadStack. 

			//===============================================================================
			//
			// constructor
			//
			//===============================================================================
			public TAllegroPadStack()
			{
				// Offsets, hole diameter, the plated flag and anti-pad width are left at 0 or
				// false until set.
				fName = "";
				fSizeX = 0;
				fSizeY = 0;
				fTolerancePos = 0;
				fToleranceNeg = 0;
				fShape = "";
				fAntiPadShape = "";
				fTRShape = "";
			}

			//===============================================================================
			//
			// privates
			//
			//===============================================================================
			public void SetSizeX(string size)
			{
				// Unsuffixed text is read in Gv_UserUnits, so pad sizes depend on the board units
				// in force when these setters run.
				fSizeX = ConvertFloatStrToDbUnits(size);
			}

			public void SetSizeY(string size)
			{
				fSizeY = ConvertFloatStrToDbUnits(size);
			}

			public void SetOffsetX(string size)
			{
				fOffsetX = ConvertFloatStrToDbUnits(size);
			}

			public void SetOffsetY(string size)
			{
				fOffsetY = ConvertFloatStrToDbUnits(size);
			}

			public void SetHoleSize(string size)
			{
				fHoleDia = ConvertFloatStrToDbUnits(size);
			}

			//===============================================================================
			//
			// accessors
			//
			//===============================================================================
			public string Name {
				get => fName;
                set => fName = value;
            }
            public string Shape {
				get => fShape;
                set => fShape = value;
            }
            public int HoleDia {
				get => fHoleDia;
            }
            public int SizeX {
				get => fSizeX;
            }
            public int SizeY {
				get => fSizeY;
            }
            public int OffsetX {
				get => fOffsetX;
            }
            public int OffsetY {
				get => fOffsetY;
            }
            public bool Plated {
				get => fPlated;
                set => fPlated = value;
            }
            public int TolerancePos {
				get => fTolerancePos;
                set => fTolerancePos = value;
            }
            public int ToleranceNeg {
				get => fToleranceNeg;
                set => fToleranceNeg = value;
            }
            public string AntiPadShape {
				get => fAntiPadShape;
                set => fAntiPadShape = value;
            }
            public int AntiPadWidth {
				get => fAntiPadWidth;
                set => fAntiPadWidth = value;
            }
            public string TRShape {
				get => fTRShape;
                set => fTRShape = value;
            }
		    public bool HasReliefData {
				get
				{
					// Relief data counts as present only when three things hold: the anti-pad
					// shape text equals the pad shape by ordinal comparison, the anti-pad width is
					// non-zero, and a thermal relief shape is named. Shape "CIRCLE", AntiPadShape
					// "CIRCLE", width 50,000 and TRShape "TR1" give true, but "circle" against
					// "CIRCLE" gives false.
					return string.Equals(AntiPadShape, Shape) && AntiPadWidth != 0 && TRShape.Length > 0;
				}
			}
        };


		//===============================================================================
		//
		// TAllegroRule - maps to the Rule section of the Allegro file
		//
		//===============================================================================
		public class TAllegroRule
		{
			/// <summary>
			/// A keyword-and-value pair from a net's rules; TAllegroNet files each rule under its
			/// KeyWord.
			/// </summary>
			string fKeyword;
			string fValue;

			public TAllegroRule()
			{
				fKeyword = "";
				fValue = "";
			}

			public string KeyWord {
				get => fKeyword;
                set => fKeyword = value;
            }
            public string Value {
				get => fValue;
                set => fValue = value;
            }
        };


		//===============================================================================
		//
		// TAllegroNetNode - corresponds to a net node in allegro format
		//
		//===============================================================================
		public class TAllegroNetNode
		{
			string fRefdes;
			string fPinNum;
			string fPinName;

			public TAllegroNetNode()
			{
				fRefdes = "";
				// The refdes starts empty, while the pin name and number start as "0".
				fPinName = "0";
				fPinNum = "0";
			}

			public string Refdes {
				get => fRefdes;
                set => fRefdes = value;
            }
            public string PinNumber {
				get => fPinNum;
                set => fPinNum = value;
            }
            public string PinName {
				get => fPinName;
                set => fPinName = value;
            }
        };


		//===============================================================================
		//
		// TAllegroPin - a container of pin shapes; used in the Symbol and Free Pad sections
		//
		//===============================================================================
		public class TAllegroPin : TAllegroObj
		{
			/// <summary>
			/// A pin placed in a symbol, or placed free. Besides its identity fields it holds
			/// fLayerShapes, one TAllegroContainer per layer name, which collects that pin's shapes
			/// on each layer.
			/// </summary>
			string fPinNumber;
			string fPinName;
			string fPinType;
			string fPadStackName;
			string fPadShapeName;
			TCoordPoint fLocation;
			SortedStringList<TAllegroContainer> fLayerShapes;
			double fRotation;

			public TAllegroPin()
			{
				fPinName = "";
				fPinNumber = "0";
				fLocation.x = 0;
				fLocation.y = 0;
				fPadStackName = "";
				fLayerShapes = new SortedStringList<TAllegroContainer>();
				fPinType = "";
				fPadShapeName = "";
			}
			/// <summary>
			/// Builds the pin key from the raw coordinate and number text, before any unit
			/// conversion or offset, so "1.0" and "1" give different keys. x "1.0", y "2.5" and
			/// number "3" give "(1.0,2.5,3)".
			/// </summary>
			public static string GetPinId(string aX, string aY, string aNumber)
			{
				return string.Format("({0},{1},{2})", aX, aY, aNumber);
			}

			/// <summary>
			/// Builds a location-plus-net key from converted integer coordinates; (100000, 250000)
			/// on net GND gives "100000,250000,GND". Via layers and PIN-class free pins use this
			/// format to gather the layers that share one position and net.
			/// </summary>
			public static string GetLocationNetNameId(int aX, int aY, string aNetName)
			{
				return string.Format("{0},{1},{2}", aX, aY, aNetName);
			}

			public override TAllegroObjectId GetObjId()
			{
				return TAllegroObjectId.eAllegroPin;
			}

			//===============================================================================
			//
			// Individual public primitive setters
			//
			//===============================================================================

			public void SetLocation(string xStr, string yStr)
			{
				fLocation = ConvertLocation(xStr, yStr, Gv_xOffset, Gv_yOffset);
			}

			//===============================================================================
			//
			// higher level public routines
			//
			//===============================================================================
			public void AddLayerShape(TAllegroObj anObj)
			{
				// Looks up the container for the object's layer name and creates it on first use,
				// taking its record tag from that first object's major tag. Later objects on the
				// same layer join that container whatever their own tag.
				TAllegroContainer layerShape;
				var index = fLayerShapes.IndexOfKey(anObj.LayerName);
				if (index != -1)
				{
					layerShape = fLayerShapes[index];
				}
				else
				{
					layerShape = new TAllegroContainer();
					layerShape.SetRecordTag(anObj.RecordTagMajor);
					fLayerShapes.Add(anObj.LayerName, layerShape);
				}
				layerShape.AddObj(anObj);
			}

            public string PinNumber {
				get => fPinNumber;
                set => fPinNumber = value;
            }
            public string PinName {
				get => fPinName;
                set => fPinName = value;
            }
            public string PinType {
				get => fPinType;
                set => fPinType = value;
            }
            public string PadStackName {
				get => fPadStackName;
                set => fPadStackName = value;
            }
            public string PadShapeName {
				get => fPadShapeName;
                set => fPadShapeName = value;
            }
            public TCoordPoint Location {
				get => fLocation;
                set => fLocation = value;
            }
            public SortedStringList<TAllegroContainer> LayerShapes {
				get => fLayerShapes;
            }
            public double Rotation {
				get => fRotation;
                set => fRotation = value;
            }
			public double AbsoluteRotation { get; set; }
		};

		//===============================================================================
		//
		// TAllegroNet - a container of node, see Allegro help file
		//
		//===============================================================================
		public class TAllegroNet
		{
			/// <summary>
			/// A net with its nodes in arrival order and its rules held in a SortedStringList keyed
			/// by keyword.
			/// </summary>
			string fName;
			SortedStringList<TAllegroRule> fRules;
			List<TAllegroNetNode> fNodes;

			public TAllegroNet()
			{
				fName = "";
				fNodes = new List<TAllegroNetNode>();
				fRules = new SortedStringList<TAllegroRule>();
			}

			public void AddNode(TAllegroNetNode node)
			{
				fNodes.Add(node);
			}

			public void AddRule(TAllegroRule rule)
			{
				fRules.Add(rule.KeyWord, rule);
			}

			public int GetNumRules()
			{
				return fRules.Count;
			}
			public TAllegroRule GetRule(int index)
			{
				return fRules[index];
			}

			public int GetNodeCount()
			{
				return fNodes.Count;
			}

			public TAllegroNetNode GetNode(int index)
			{
				return fNodes[index];
			}

			/// <summary>
			/// Returns an empty string when no rule has that keyword, so a missing rule and an
			/// empty value look the same to the caller.
			/// </summary>
			public string GetRuleValueByKeyword(string keyWord)
			{
				var index = fRules.IndexOfKey(keyWord);
				var fValue = "";
				if (index != -1)
				{
					fValue = fRules[index].Value;
				}
				return fValue;
			}


            public string Name {
				get => fName;
                set => fName = value;
            }
        };

		//===============================================================================
		//
		// TAllegroPinViaLayer - a container for pin or via shapes
		//
		//===============================================================================
		public class TAllegroPinViaLayer : TAllegroObj
		{
			/// <summary>
			/// One layer of a pin or via: position, stack and shape names, pad shape type, and
			/// optional segment or arc geometry. Layers at the same location and net are merged
			/// into a TAllegroVia, or into a free pin for PIN-class ones, both keyed by
			/// GetLocationNetNameId.
			/// </summary>
			TCoordPoint fLocation;
			string fPinNumber;
			string fPinName;
			string fPinType;
			string fStackName;
			string fShapeName;
			TAllegroPadShapeType fShapeType;
			int fWidth;
			int fHeight;
			string fDataName;
			TCoordPoint fStartPt;
			TCoordPoint fEndPt;
			int fDataNum;
			int fRadius;
			TCoordPoint fCenterPt; //center point (arcs)
			TAllegroArcDirection fDirection;  //arc direction

			public TAllegroPinViaLayer()
			{
				fLocation.x = 0;
				fLocation.y = 0;
				fNetName = "";
				fStackName = "";
				fPinName = "";
				fPinNumber = "";
				fPinType = "";
				fShapeName = "";
				fShapeType = TAllegroPadShapeType.eRegular;
				fDataName = "";
			}

			/// <summary>
			/// Copies every field of another via layer. The base copy runs first for tags, names
			/// and type; fSubType is copied by neither step.
			/// </summary>
			public void DuplicateFrom(TAllegroPinViaLayer aVia)
			{
				base.DuplicateFrom(aVia);
				fLocation = aVia.fLocation;
				fPinNumber = aVia.fPinNumber;
				fPinName = aVia.fPinName;
				fPinType = aVia.fPinType;
				fStackName = aVia.fStackName;
				fNetName = aVia.fNetName;
				fShapeName = aVia.fShapeName;
				fShapeType = aVia.fShapeType;
				fWidth = aVia.fWidth;
				fHeight = aVia.fHeight;
				fDataName = aVia.fDataName;
				fStartPt = aVia.fStartPt;
				fEndPt = aVia.fEndPt;
				fDataNum = aVia.fDataNum;
				fRadius = aVia.fRadius;
				fCenterPt = aVia.fCenterPt;
				fDirection = aVia.fDirection;
			}

			public override TAllegroObjectId GetObjId()
			{
				return TAllegroObjectId.eAllegroObj;
			}

			//===============================================================================
			//
			// Individual public primitive setters
			//
			//===============================================================================

			public void SetLocation(string xStr, string yStr)
			{
				fLocation = ConvertLocation(xStr, yStr, Gv_xOffset, Gv_yOffset);
			}

			public void SetShapeType(string shapeStr)
			{
				fShapeType = ConvertStringToPadShapeType(shapeStr);
			}

			public void SetWidth(string widthStr)
			{
				// Null or empty text gives 0 here, without the 1 mil minimum that
				// TAllegroLine.SetWidth applies.
				if (!string.IsNullOrEmpty(widthStr))
					fWidth = ConvertFloatStrToDbUnits(widthStr);
				else
					fWidth = 0;
			}

			public void SetHeight(string heightStr)
			{
				if (heightStr.Length > 0)
					fHeight = ConvertFloatStrToDbUnits(heightStr);
				else
					fHeight = 0;
			}

			public void SetRadius(string sizeStr)
			{
				fRadius = ConvertFloatStrToDbUnits(sizeStr);
			}

			public void SetCenter(string strX, string strY)
			{
				// The centre goes through ConvertLocation with the global offsets, the same path
				// as Location, unlike TAllegroArc.SetCenterPt.
				fCenterPt = ConvertLocation(strX, strY, Gv_xOffset, Gv_yOffset);
			}

			public void SetDirection(string strDirection)
			{
				if (SameText(strDirection, "Clockwise"))
					fDirection = TAllegroArcDirection.eClockwise;
				else
					fDirection = TAllegroArcDirection.eCounterClockwise;
			}

			/// <summary>
			/// Reuses TAllegroPin's location-net format, so vias and PIN-class free pins built from
			/// these layers are keyed the same way.
			/// </summary>
			public string GetLocationNetNameId()
			{
				return TAllegroPin.GetLocationNetNameId(fLocation.x, fLocation.y, fNetName);
			}


            public TCoordPoint Location {
				get => fLocation;
            }
            public string PinNumber {
				get => fPinNumber;
                set => fPinNumber = value;
            }
            public string PinName {
				get => fPinName;
                set => fPinName = value;
            }
            public string PinType {
				get => fPinType;
                set => fPinType = value;
            }
            public string StackName {
				get => fStackName;
                set => fStackName = value;
            }
            public string ShapeName {
				get => fShapeName;
                set => fShapeName = value;
            }
            public int Width {
				get => fWidth;
                set => fWidth = value;
            }
            public int Height {
				get => fHeight;
                set => fHeight = value;
            }
            public string GDataName {
				get => fDataName;
                set => fDataName = value;
            }
            public int DataNumber {
				get => fDataNum;
                set => fDataNum = value;
            }
            public TCoordPoint StartPt {
				get => fStartPt;
                set => fStartPt = value;
            }
            public TCoordPoint EndPt {
				get => fEndPt;
                set => fEndPt = value;
            }
            public TCoordPoint CenterPt {
				get => fCenterPt;
                set => fCenterPt = value;
            }
            public int Radius {
				get => fRadius;
                set => fRadius = value;
            }
            public TAllegroArcDirection Direction {
				get => fDirection;
            }
            public TAllegroPadShapeType ShapeType {
				get => fShapeType;
            }

        };

		//===============================================================================
		//
		// TAllegroVia - a container of via shapes
		//
		//===============================================================================
		public class TAllegroVia : TAllegroObj
		{
			/// <summary>
			/// A via built from the TAllegroPinViaLayer objects that share one location and net.
			/// The first layer seen supplies the location, net, stack name and tags, and
			/// fLayerShapes keeps the layers in arrival order, which SplitByLayers depends on.
			/// </summary>
			TCoordPoint fLocation;
			string fStackName;
			List<TAllegroPinViaLayer> fLayerShapes;

			public TAllegroVia()
			{
				fLocation.x = 0;
				fLocation.y = 0;
				fStackName = "";
				fLayerShapes = new List<TAllegroPinViaLayer>();
			}

			public override TAllegroObjectId GetObjId()
			{
				return TAllegroObjectId.eAllegroVia;
			}

			//===============================================================================
			//
			// higher level publics
			//
			//===============================================================================
			public string GetLocationNetId()
			{
				// Produces the same text as TAllegroPin.GetLocationNetNameId for the same location
				// and net.
				return string.Format("{0},{1},{2}", fLocation.x, fLocation.y, fNetName);
			}

			public void GetLayerNames(ISet<string> layerNames)
			{
				foreach (var aObj in fLayerShapes)
					layerNames.Add(aObj.LayerName);
			}
			//===============================================================================
			//
			// accessors
			//
			//===============================================================================

			public TCoordPoint Location {
				get => fLocation;
                set => fLocation = value;
            }
            public string ViaStackName {
				get => fStackName;
                set => fStackName = value;
            }
            public List<TAllegroPinViaLayer> LayerShapes {
				get => fLayerShapes;
            }
        };

		//===============================================================================
		//
		// TAllegroSymbolDef - the design file contains a list of these primitive descriptions
		// this corresponds to the doc section labeled "Symbol"
		//===============================================================================
		public class TAllegroSymbolDef
		{

			/// <summary>
			/// The primitives that belong to one reference designator. Containers are keyed by
			/// major record tag, pins by GetPinId text and vias by location and net, while
			/// attributes are kept in arrival order. Each GetXCount and GetX pair walks one
			/// collection by index.
			/// </summary>
			string fSymbolType;
			SortedStringList<TAllegroContainer> fObjs;
			SortedStringList<TAllegroPin> fPins;
			SortedStringList<TAllegroVia> fVias;
			List<TAllegroAttribute> fAttributes;
			string fRefdes;
			string fFootPrint;

			public TAllegroSymbolDef()
			{
				fObjs = new SortedStringList<TAllegroContainer>();
				fPins = new SortedStringList<TAllegroPin>();
				fVias = new SortedStringList<TAllegroVia>();
				fAttributes = new List<TAllegroAttribute>();
				fSymbolType = "";
				fRefdes = "";
				fFootPrint = "";
			}

			public void AddObj(TAllegroObj aObj)
			{
				// All primitives that share a major record tag go into one container, filed under
				// the tag as decimal text; tag 1300 is filed under "1300".
				TAllegroContainer symbolContainer;
				//look for the object container in the SortedStringList
				var references = aObj.RecordTagMajor.ToString();
				var index = fObjs.IndexOfKey(references);
				if (index != -1)
				{
					symbolContainer = fObjs[index];
				}
				else
				{
					symbolContainer = new TAllegroContainer();
					symbolContainer.SetRecordTag(aObj.RecordTagMajor);
					fObjs.Add(references, symbolContainer);
				}
				symbolContainer.AddObj(aObj);
			}

			public void AddAttr(TAllegroAttribute aAttr)
			{
				fAttributes.Add(aAttr);
			}

			public int GetObjCount()
			{
				return fObjs.Count;
			}
			public TAllegroContainer GetObj(int index)
			{
				return fObjs[index];
			}

			public int GetPinCount()
			{
				return fPins.Count;
			}
			public TAllegroPin GetPin(int index)
			{
				return fPins[index];
			}
			public TAllegroPin GetPinByPinNumber(string pinNum)
			{
				// A linear scan that returns the first pin whose number matches through SameText,
				// or null. Pins with the same number at different locations are stored separately,
				// so only the first one is found.
				TAllegroPin fPin = null;
				for (int index = 0, loopTo = GetPinCount(); index < loopTo; index++)
				{
					TAllegroPin aPin = GetPin(index);
					if (SameText(aPin.PinNumber, pinNum))
					{
						fPin = aPin;
						break;
					}
				}
				return fPin;
			}

			public int GetAttrCount()
			{
				return fAttributes.Count;
			}
			public TAllegroAttribute GetAttr(int index)
			{
				return fAttributes[index];
			}


			public int GetViaCount()
			{
				return fVias.Count;
			}
			public TAllegroVia GetVia(int index)
			{
				return fVias[index];
			}

			public void AddPin(string pinNumStr, string pinName, string xStr, string yStr, string padStackName, string padShapeName, string pinType, TAllegroObj anObj)
			{

				// A pin is keyed by its raw x, y and number text. The first call for a key creates
				// the pin and sets its number, name, location, type, stack and shape; later calls
				// with the same key only add another layer shape and ignore the other arguments.
				string pinId = TAllegroPin.GetPinId(Unnull(xStr), Unnull(yStr), Unnull(pinNumStr));
				var index = fPins.IndexOfKey(pinId);
				TAllegroPin aPin;
				if (index != -1)
				{
					aPin = fPins[index];
				}
				else
				{
					aPin = new TAllegroPin();
					aPin.PinNumber = Unnull(pinNumStr);
					aPin.PinName = Unnull(pinName);
					aPin.SetLocation(xStr, yStr);
					aPin.PinType = Unnull(pinType);
					aPin.PadStackName = Unnull(padStackName);
					aPin.PadShapeName = Unnull(padShapeName);
					fPins.Add(pinId, aPin);
				}
				aPin.AddLayerShape(anObj);
			}

			public void AddViaObj(TAllegroPinViaLayer viaLayer)
			{
				TAllegroVia aVia;
				// Via layers with equal converted location and net join one TAllegroVia. The first
				// layer for a key sets the via's location, net, stack name and tags.
				string vialocNetId = viaLayer.GetLocationNetNameId();
				var index = fVias.IndexOfKey(vialocNetId);
				if (index == -1)
				{
					aVia = new TAllegroVia();
					fVias.Add(vialocNetId, aVia);
					aVia.Location = viaLayer.Location;
					aVia.NetName = viaLayer.NetName;
					aVia.ViaStackName = viaLayer.StackName;
					aVia.FRecordTagMajor = viaLayer.RecordTagMajor;
					aVia.FRecordTagMinor = viaLayer.RecordTagMinor;

				}
				else
				{
					aVia = fVias[index];
				}
				aVia.LayerShapes.Add(viaLayer);
			}

            public string SymbolType {
				get => fSymbolType;
                set => fSymbolType = value;
            }
            public string Refdes {
				get => fRefdes;
                set => fRefdes = value;
            }
            public string FootPrint {
				get => fFootPrint;
                set => fFootPrint = value;
            }
        };


		//===============================================================================
		//
		// TAllegroSymbolInst - actual placement of a symbol, see Allegro help file
		//
		//===============================================================================
		public class TAllegroSymbolInst
		{
		    /// <summary>
		    /// A placed symbol. Its location and centre are converted with the global offsets, and
		    /// Rotation is derived from the stored angle and the mirror flag.
		    /// </summary>
		    string fRefdes;
			string fName;
			TCoordPoint fLocation;
			TCoordPoint fCenterLoc;
			bool fMirror;
			double fRotation;
			string fLibrary;
			bool fIsMechanical;
			bool fIsFormat;

			private double GetRotation()
			{
				// A mirrored symbol's angle becomes 360 minus the stored angle: 90 becomes 270,
				// and 0 becomes 360. An unmirrored symbol returns the angle unchanged.
				double result;
				if (MirrorFlag)
					result = 360 - fRotation;
				else
					result = fRotation;
				return result;
			}

			public TAllegroSymbolInst()
			{
				fName = "";
				fRefdes = "";
				fLocation.x = 0;
				fLocation.y = 0;
				fCenterLoc.x = 0;
				fCenterLoc.y = 0;
				fMirror = false;
				fRotation = 0;
				fLibrary = "";
			}

			public void SetLocation(string xStr, string yStr)
			{
				fLocation = ConvertLocation(xStr, yStr, Gv_xOffset, Gv_yOffset);
			}

			public void SetCenterLocation(string xStr, string yStr)
			{
				fCenterLoc = ConvertLocation(xStr, yStr, Gv_xOffset, Gv_yOffset);
			}

			public void SetMirrorFlag(string mirrorStr)
			{
				// Defaults to not mirrored; only "True" or "Yes" set the flag, so "1" leaves it
				// false.
				fMirror = false;
				if (SameText(mirrorStr, "True") || SameText(mirrorStr, "Yes"))
					fMirror = true;
			}

			public void SetRotation(string rotateStr)
			{
				try
				{
					fRotation = ConvertFloatStrToFloat(rotateStr);
				}
				catch
				{
					fRotation = 0;
				}
			}

			//===============================================================================
			//
			// accessors
			//
			//===============================================================================
            public string Refdes {
				get => fRefdes;
                set => fRefdes = value;
            }
            public string Name {
				get => fName;
                set => fName = value;
            }
            public TCoordPoint Location {
				get => fLocation;
            }
            public TCoordPoint CenterLocation {
				get => fCenterLoc;
            }
            public bool MirrorFlag {
				get => fMirror;
            }
            public double Rotation {
				get => GetRotation();
            }
            public string SymbolLibrary {
				get => fLibrary;
                set => fLibrary = value;
            }
            public bool IsMechanical {
				get => fIsMechanical;
                set => fIsMechanical = value;
            }
            public bool IsFormat {
				get => fIsFormat;
                set => fIsFormat = value;
            }

        };


		//===============================================================================
		//
		// TAllegroStackupLayer - a layer entry in the Allegro stackup structure
		//
		//===============================================================================
		public class TAllegroStackupLayer
		{
			/// <summary>
			/// One row of a stackup, kept as raw text except for the sort order and the mapped PCB
			/// layer. FLayer_Stackup_Name is public, and TAllegroMultiStackupView reads it to group
			/// rows into stackups.
			/// </summary>
			string fLayer_Stackup_Type;
			string fLayer_Thickness;
			public string FLayer_Stackup_Name;
			string fLayer_Conductor;
			string fLayer_Material;
			string fLayer_Function_Type;
			string fLayer_Subclass;
			int fLayer_Sort;
			V7_Layer fCylelorLayer; //cylelor layer mapped to this Allegro stackup layer

			//===============================================================================
			//
			//  Privates
			//
			//===============================================================================
			private void SetLayer_Conductor(string value)
			{
				fLayer_Conductor = value;
			}

			private void SetLayer_Function_Type(string value)
			{
				fLayer_Function_Type = value;
			}

			private void SetLayer_Material(string value)
			{
				fLayer_Material = value;
			}

			private void SetLayer_Stackup_Name(string value)
			{
				FLayer_Stackup_Name = value;
			}

			private void SetLayer_Stackup_Type(string value)
			{
				fLayer_Stackup_Type = value;
			}

			private void SetLayer_Subclass(string value)
			{
				fLayer_Subclass = value;
			}

			private void SetLayer_Thickness(string value)
			{
				fLayer_Thickness = value;
			}

			private void SetLayer_Sort(int value)
			{
				fLayer_Sort = value;
			}

			//===============================================================================
			//
			// accessors
			//
			//===============================================================================
            public int Layer_Sort {
				get => fLayer_Sort;
                set => SetLayer_Sort(value);
            }
            public string Layer_Stackup_Name {
				get => FLayer_Stackup_Name;
                set => SetLayer_Stackup_Name(value);
            }
            public string Layer_Stackup_Type {
				get => fLayer_Stackup_Type;
                set => SetLayer_Stackup_Type(value);
            }
            public string Layer_Subclass {
				get => fLayer_Subclass;
                set => SetLayer_Subclass(value);
            }
            public string Layer_Conductor {
				get => fLayer_Conductor;
                set => SetLayer_Conductor(value);
            }
            public string Layer_Material {
				get => fLayer_Material;
                set => SetLayer_Material(value);
            }
            public string Layer_Thickness {
				get => fLayer_Thickness;
                set => SetLayer_Thickness(value);
            }
            public string Layer_Function_Type {
				get => fLayer_Function_Type;
                set => SetLayer_Function_Type(value);
            }
            public V7_Layer CylelorLayer {
				get => fCylelorLayer;
                set => fCylelorLayer = value;
            }

			//===============================================================================
			//
			//  Constructor
			//
			//===============================================================================
			public TAllegroStackupLayer()
			{
				FLayer_Stackup_Name = "";
				fLayer_Stackup_Type = "";
				fLayer_Thickness = "";
				fLayer_Conductor = "";
				fLayer_Material = "";
				fLayer_Function_Type = "";
				fLayer_Subclass = "";
				fCylelorLayer = V7_Layer.NoLayer();
			}
		};

		//===============================================================================
		//
		// TAllegroMultiStackup - the is a container Allegro stackup layers
		//
		//===============================================================================
		public class TAllegroMultiStackup
		{
			/// <summary>
			/// The rows of one named stackup, in arrival order. LayerInfo returns a small struct by
			/// reference, and its indexer reads fList through the private GetLayerInfo, so callers
			/// can write stackup.LayerInfo[i] without the list itself being exposed.
			/// </summary>
			List<TAllegroStackupLayer> fList;
			string fName;
			IPCB_LayerStack fCylelorLayerStack;
			_LayerInfo layerInfo;

			int GetCount()
			{
				return fList.Count;
			}

			TAllegroStackupLayer GetLayerInfo(int index)
			{
				return fList[index];
			}

			public TAllegroMultiStackup()
			{
				// layerInfo can be built before fList because the struct only stores this object
				// and reads fList when it is indexed.
				layerInfo = new _LayerInfo(this);
				fList = new List<TAllegroStackupLayer>();
				fName = "";
				fCylelorLayerStack = null;
			}

			public void AddObj(TAllegroStackupLayer aObj)
			{
				fList.Add(aObj);
			}

            public string Name {
				get => fName;
                set => fName = value;
            }
            public int Count => GetCount();

            public ref _LayerInfo LayerInfo => ref layerInfo;
            public IPCB_LayerStack CylelorLayerStack {
				get => fCylelorLayerStack;
                set => fCylelorLayerStack = value;
            }

            public struct _LayerInfo
			{
				private readonly TAllegroMultiStackup outer;

				public _LayerInfo(TAllegroMultiStackup outer)
				{
					this.outer = outer;
				}

				/// <summary>
				/// Indexes fList directly, so an index outside 0 to Count - 1 throws
				/// ArgumentOutOfRangeException.
				/// </summary>
				public TAllegroStackupLayer this[int index] => outer.GetLayerInfo(index);
			}
		}

		//===============================================================================
		//
		// TAllegroMultiStackupView - this is a container of TAllegroMultiStackup objects
		//
		//===============================================================================
		public class TAllegroMultiStackupView
		{

			/// <summary>
			/// Holds each named stackup once, in the order its name first appears.
			/// </summary>
			List<TAllegroMultiStackup> fData;
			_Data data;

			int GetCount()
			{
				return fData.Count;
			}

			TAllegroMultiStackup GetMultiStackup(int index)
			{
				return fData[index];
			}

			public TAllegroMultiStackupView()
			{
				fData = new List<TAllegroMultiStackup>();
				data = new _Data(this);
			}

			public void AddObj(TAllegroStackupLayer aObj)
			{
				//look first in the multistack
				var mpos = fData.FindIndex(item => SameText(item.Name, aObj.FLayer_Stackup_Name));
                // The name was looked up with SameText. A row whose name matches no stackup
                // creates a new one at the end of fData; otherwise it is appended to the stackup
                // found.
                TAllegroMultiStackup multiStackup;
				if (mpos < 0)
				{
					multiStackup = new TAllegroMultiStackup();
					multiStackup.Name = aObj.FLayer_Stackup_Name;
					fData.Add(multiStackup);
				}
				else
				{
					multiStackup = fData[mpos];
				}
				multiStackup.AddObj(aObj);
			}

            public ref _Data Data => ref data;
            public int Count => GetCount();

            public struct _Data
			{
				private readonly TAllegroMultiStackupView outer;

				public _Data(TAllegroMultiStackupView outer)
				{
					this.outer = outer;
				}

				public TAllegroMultiStackup this[int index] => outer.GetMultiStackup(index);
			}
		};

		//===============================================================================
		//
		// TAllegroBoardView - container for basic information about the design
		//
		//===============================================================================
		public class TAllegroBoardView
		{
			/// <summary>
			/// Board-wide settings: the unit system, the name and the thickness.
			/// </summary>
			TAllegroUnits fUnits;
			string fName;
			double fBoardThickness;

			//==============================================================================
			//
			// publics
			//
			//==============================================================================
			public TAllegroBoardView()
			{
				fUnits = TAllegroUnits.eUserUnitsMils;
				fName = "Blank";
				fBoardThickness = 0;
			}

			public void SetUserUnits(string unitsStr)
			{
				// Recognises "mils", "cm"/"centimeters", "mm"/"millimeters", "inch"/"inches" and
				// "micron"/"microns"; any other string keeps the previous unit. Either way the
				// result is written to Gv_UserUnits, which later unsuffixed conversions read, so
				// this must run before stackup, pad or coordinate values are parsed.
				if (SameText(unitsStr, "mils"))
					fUnits = TAllegroUnits.eUserUnitsMils;
				else if (SameText(unitsStr, "cm") || SameText(unitsStr, "centimeters"))
					fUnits = TAllegroUnits.eUserUnitsCM;
				else if (SameText(unitsStr, "mm") || SameText(unitsStr, "millimeters"))
					fUnits = TAllegroUnits.eUserUnitsMM;
				else if (SameText(unitsStr, "inch") || SameText(unitsStr, "inches"))
					fUnits = TAllegroUnits.eUserUnitsInch;
				else if (SameText(unitsStr, "micron") || SameText(unitsStr, "microns"))
					fUnits = TAllegroUnits.eUserUnitsMicrons;

				Gv_UserUnits = fUnits;
			}

			public void SetBoardThickness(string thickStr)
			{
				// Converted to database units and stored as a double; "62mil" gives 620,000.
				fBoardThickness = ConvertFloatStrToDbUnits(thickStr);
			}

			public TUnit GetDisplayUnits()
			{
				// Mils and inches give imperial; cm, mm and microns give metric; any other unit
				// keeps the imperial default.
				TUnit result = TUnit.eImperial;
				switch (fUnits)
				{
					case TAllegroUnits.eUserUnitsMils:
					case TAllegroUnits.eUserUnitsInch:
						result = TUnit.eImperial;
						break;
					case TAllegroUnits.eUserUnitsCM:
					case TAllegroUnits.eUserUnitsMM:
					case TAllegroUnits.eUserUnitsMicrons:
						result = TUnit.eMetric;
						break;
				}
				return result;
			}

			//===============================================================================
			//
			// accessors
			//
			//===============================================================================

			public TAllegroUnits UserUnits {
				get => fUnits;
            }
            public string Name {
				get => fName;
                set => fName = value;
            }
            public double BoardThickness {
				get => fBoardThickness;
            }
        };

		//===============================================================================
		//
		// TAllegroLayerStackView - this corresponds to the doc section "Layer Stackup".
		//
		//===============================================================================
		public class TAllegroLayerStackView
		{
			/// <summary>
			/// Layers are kept as name-value pairs in insertion order, so index order follows the
			/// order layers were added, and GatherLayers hands out mid layers in that order.
			/// Conductor layers are also listed in fSignalLayers.
			/// </summary>
			List<KeyValuePair<string, TAllegroLayer>> fLayers;
			List<TAllegroLayer> fSignalLayers;

            internal SolderMaskHeight SolderMaskHeight { get; }  = new SolderMaskHeight();

            //===============================================================================
            //
            // Constructor
            //
            //===============================================================================
            public TAllegroLayerStackView()
			{
				fLayers = new List<KeyValuePair<string, TAllegroLayer>>();
				fSignalLayers = new List<TAllegroLayer>();
			}
			//===============================================================================
			//
			// Public support
			//
			//===============================================================================
			public void AddLayer(TAllegroLayer aLayer)
			{
				// The key is the layer's name when it is added; renaming the layer later does not
				// change the key.
				fLayers.Add(aLayer.LayerName, aLayer);
				if (aLayer.IsConductor)
					fSignalLayers.Add(aLayer);
			}

			public void Delete(TAllegroLayer aLayer)
			{
				// If the layer is a conductor, it is removed from the signal list; the first pair
				// holding this exact object, compared by reference, is then removed from fLayers.
				if (aLayer.IsConductor)
					fSignalLayers.Remove(aLayer);
				for (int i = 0, loopTo = fLayers.Count; i < loopTo; i++)
				{
					if ((object)fLayers[i].Value == aLayer)
					{
						fLayers.RemoveAt(i);
						break;
					}
				}
			}

			public int GetLayerCount()
			{
				return fLayers.Count;
			}

			public TAllegroLayer GetLayer(int index)
			{
				return fLayers[index].Value;
			}

			public string GetLayerName(int index)
			{
				return fLayers[index].Key;
			}

			public TAllegroLayer GetLayerByName(string lName)
			{
				// GatherLayers treats a null result as "not in the stack".
				return fLayers.FindValueByKey(lName);
			}



			public List<TAllegroLayer> SignalLayers => fSignalLayers;
		};


		//===============================================================================
		//
		// TAllegroConnectivityView - maps to the Net Section of the Allegro file
		//
		//===============================================================================
		public class TAllegroConnectivityView
		{
			/// <summary>
			/// Nets filed by name; GetNetByName returns null when no net has that name.
			/// </summary>
			SortedStringList<TAllegroNet> fNets;
			public TAllegroConnectivityView()
			{
				fNets = new SortedStringList<TAllegroNet>();
			}

			public void AddNet(TAllegroNet net)
			{
				fNets.Add(net.Name, net);
			}

			public int GetNetsCount()
			{
				return fNets.Count;
			}
			public TAllegroNet GetNet(int index)
			{
				return fNets[index];
			}
			public TAllegroNet GetNetByName(string netName)
			{
				var index = fNets.IndexOfKey(netName);
				if (index >= 0)
				{
					return fNets[index];
				}
				return null;
			}
		};

		/// <summary>
		/// The lookup contract for pad stacks by name and layer. TAllegroDesign holds the concrete
		/// TAllegroPadStackView through this type.
		/// </summary>
		public abstract class TAllegroPadStackViewBase
		{
			public abstract int GetPadStackCount();
			public abstract TAllegroPadStack GetPadStackByName(string aName, string aLayer, bool aMirrored);
			public abstract TAllegroPadStack GetOrCreatePadStackByName(string aName, string aLayer);
		}
		//===============================================================================
		//
		// TAllegroPadStackView - this is a container of TAllegroPadStack objects
		//
		//===============================================================================
		public class TAllegroPadStackView : TAllegroPadStackViewBase
		{
			/// <summary>
			/// Maps a pad stack name, compared ignoring case, to a list of per-layer pads, each
			/// pair keyed by layer name. GetPadStackCount counts names, not pads.
			/// </summary>
			Dictionary<string, List<KeyValuePair<string, TAllegroPadStack>>> fPadStacks;

			/// <summary>
			/// Translates a layer name into the short form that pads are looked up under. When
			/// mirrored, BOTTOM becomes TOP and the listed bottom mask names become the top short
			/// names; otherwise the listed mask and paste names map to ~TSM, ~BSM, ~TPM or ~BPM,
			/// and any other name passes through unchanged. ("BOTTOM", true) gives "TOP", and
			/// ("SOLDERMASK_TOP", false) gives "~TSM".
			/// </summary>
			string ConvertLayerName(string aName, bool aMirrored)
			{
				string bName;
				if (aMirrored && SameText(aName, "BOTTOM"))
				{
					bName = "TOP";
				}
				else if (aMirrored && SameText(aName, "SOLDERMASK_BOTTOM"))
				{
					bName = "~TSM";
				}
				else if (aMirrored && SameText(aName, "PASTERMASK_BOTTOM"))
				{
					bName = "~TPM";
				}
				else if (SameText(aName, "SOLDERMASK_TOP"))
				{
					bName = "~TSM";
				}
				else if (SameText(aName, "SOLDERMASK_BOTTOM"))
				{
					bName = "~BSM";
				}
				else if (SameText(aName, "PASTEMASK_TOP"))
				{
					bName = "~TPM";
				}
				else if (SameText(aName, "PASTERMASK_BOTTOM"))
				{
					bName = "~BPM";
				}
				else
				{
					bName = aName;
				}

				return bName;
			}

			public TAllegroPadStackView()
			{
				fPadStacks = new Dictionary<string, List<KeyValuePair<string, TAllegroPadStack>>>(StringComparer.InvariantCultureIgnoreCase);
			}

			public override int GetPadStackCount()
			{
				return fPadStacks.Count;
			}

			/// <summary>
			/// The stack name lookup ignores case. The layer name goes through ConvertLayerName
			/// before the per-layer search, so a mirrored BOTTOM request finds the TOP pad. Returns
			/// null when either the stack or the layer entry is missing.
			/// </summary>
			public override TAllegroPadStack GetPadStackByName(string aName, string aLayer, bool aMirrored)
			{
				TAllegroPadStack fPadStack = null;
				List<KeyValuePair<string, TAllegroPadStack>> struc;
				if (fPadStacks.TryGetValue(aName, out struc))
				{
					aLayer = ConvertLayerName(aLayer, aMirrored);
					int index = struc.IndexOfKey(aLayer);
					if (index != -1)
						fPadStack = struc[index].Value;
				}


				return fPadStack;
			}

			/// <summary>
			/// Creates the stack list and the layer entry on first use, then returns the pad for
			/// that layer. The layer name is stored as given, without ConvertLayerName, so
			/// GetPadStackByName finds it only if it is already in the translated form.
			/// </summary>
			public override TAllegroPadStack GetOrCreatePadStackByName(string aName, string aLayer)
			{
				List<KeyValuePair<string, TAllegroPadStack>> struc;
				if (!fPadStacks.TryGetValue(aName, out struc))
				{
					struc = new List<KeyValuePair<string, TAllegroPadStack>>();
					fPadStacks.Add(aName, struc);
				}

				int index = struc.IndexOfKey(aLayer);
				if (index == -1)
				{
					struc.Add(aLayer, new TAllegroPadStack());
					index = struc.IndexOfKey(aLayer);
				}

				return struc[index].Value;
			}
		};

		public class TAllegroSymbolsView
		{
			/// <summary>
			/// Holds symbol definitions keyed by refdes, placed instances in arrival order,
			/// containers for primitives without a refdes keyed by major record tag, and free pins.
			/// fFreePins holds two key styles: GetPinId text from AddFreePin and location-net text
			/// from AddNoRefdesPrimitive.
			/// </summary>
			Dictionary<string, TAllegroSymbolDef> fSymbolDefs;
			List<TAllegroSymbolInst> fSymbolInsts;
			SortedStringList<TAllegroContainer> fNoRefdes;
			SortedStringList<TAllegroPin> fFreePins;

			public TAllegroSymbolsView()
			{
				fSymbolDefs = new Dictionary<string, TAllegroSymbolDef>();
				fSymbolInsts = new List<TAllegroSymbolInst>();
				fNoRefdes = new SortedStringList<TAllegroContainer>();
				fFreePins = new SortedStringList<TAllegroPin>();
			}

			public void AddSymbolInst(TAllegroSymbolInst symInst)
			{
				fSymbolInsts.Add(symInst);
			}

			public void AddFreePin(string pinNumStr, string pinName, string xStr, string yStr, string padStackName, string padShapeName, string pinType, TAllegroObj anObj)
			{
				// Keys the same way as TAllegroSymbolDef.AddPin. The first call for a raw x, y and
				// number key creates the pin and sets its fields; later calls only add the layer
				// shape.
				string pinId = TAllegroPin.GetPinId(Unnull(xStr), Unnull(yStr), Unnull(pinNumStr));
				var index = fFreePins.IndexOfKey(pinId);
				TAllegroPin aPin;
				if (index != -1)
				{
					aPin = fFreePins[index];
				}
				else
				{
					aPin = new TAllegroPin();
					aPin.PinNumber = Unnull(pinNumStr);
					aPin.PinName = Unnull(pinName);
					aPin.SetLocation(xStr, yStr);
					aPin.PinType = Unnull(pinType);
					aPin.PadStackName = Unnull(padStackName);
					aPin.PadShapeName = Unnull(padShapeName);
					fFreePins.Add(pinId, aPin);
				}
				aPin.AddLayerShape(anObj);
			}



			public void AddNoRefdesPrimitive(TAllegroObj aObj)
			{
				TAllegroContainer noRefdesObj;
				string recordTag;
				int index;
				// PIN-class objects must be TAllegroPinViaLayer, or the cast throws. They are
				// gathered into free pins by converted location and net, with the first one
				// supplying the pin's fields. Everything else is grouped into one container per
				// major record tag, so tag 1300 is filed under "1300".
				if (SameText("PIN", aObj.AllegroClass))
				{
					var pin = (TAllegroPinViaLayer)aObj;
					recordTag = pin.GetLocationNetNameId();
					index = fFreePins.IndexOfKey(recordTag);
                    TAllegroPin aPin;
					if (index != -1)
					{
						aPin = fFreePins[index];
					}
					else
					{
						aPin = new TAllegroPin();
						fFreePins.Add(recordTag, aPin);
						aPin.Location = pin.Location;
						aPin.PinName = pin.PinName;
						aPin.PinNumber = pin.PinNumber;
						aPin.NetName = pin.NetName;
						aPin.PadShapeName = pin.ShapeName;
						aPin.PinType = pin.PinType;
						aPin.PadStackName = pin.StackName;
					}
					aPin.AddLayerShape(aObj);
				}
				else
				{
					recordTag = aObj.RecordTagMajor.ToString();
					index = fNoRefdes.IndexOfKey(recordTag);
					if (index != -1)
					{
						noRefdesObj = fNoRefdes[index];
					}
					else
					{
						noRefdesObj = new TAllegroContainer();
						noRefdesObj.SetRecordTag(aObj.RecordTagMajor);
						fNoRefdes.Add(recordTag, noRefdesObj);
					}
					noRefdesObj.AddObj(aObj);
				}
			}

			public void FillLayers(ISet<string> layer_names)
			{
				int index;
				// Walks the symbol definitions through OrderedKeys and adds to the caller's set
				// the layer names of their containers, of each layer container of each pin, and of
				// each attribute. Symbol vias and free pins are not visited here.
				foreach (var symRefdes in fSymbolDefs.OrderedKeys())
				{
					var symDef = fSymbolDefs[symRefdes];
					int objCount = symDef.GetObjCount();
					for (index = 0; index < objCount; index++)
						symDef.GetObj(index).GetLayerNames(layer_names);

					int pinCount = symDef.GetPinCount();
					for (index = 0; index < pinCount; index++)
					{
						var aPin = symDef.GetPin(index);
						for (int j = 0, layerShapeCount = aPin.LayerShapes.Count; j < layerShapeCount; j++)
							aPin.LayerShapes[j].GetLayerNames(layer_names);
					}

					int attrCount = symDef.GetAttrCount();
					for (index = 0; index < attrCount; index++)
					{
						var symAttr = symDef.GetAttr(index);
						layer_names.Add(symAttr.LayerName);
					}
				}
			}

			public int GetSymbolDefsCount()
			{
				return fSymbolDefs.Count;
			}

			public TAllegroSymbolDef GetSymbolDefByRefdes(string refDes)
			{
				TAllegroSymbolDef fSymDef;
				if (!fSymbolDefs.TryGetValue(refDes, out fSymDef))
				{
					fSymDef = null;
				}

				return fSymDef;
			}

			public int GetSymbolInstsCount()
			{
				return fSymbolInsts.Count;
			}

			public TAllegroSymbolInst GetSymbolInst(int index)
			{
				return fSymbolInsts[index];
			}

			public int GetNoRefdesObjCount()
			{
				return fNoRefdes.Count;
			}

			public TAllegroContainer GetNoRefdesObj(int index)
			{
				return fNoRefdes[index];
			}

			/// <summary>
			/// With a refdes, looks among that symbol's pins by number only and ignores x and y.
			/// Without one, looks among free pins by GetPinId text, so x and y must match the raw
			/// text used when the pin was added. Returns null when nothing is found.
			/// </summary>
			public TAllegroPin FindPin(string aRefDes, string aX, string aY, string aPinNumber, string aNetName)
			{
				int index;
				TAllegroPin fPin = null;
				if (aRefDes.Length > 0)
				{
					TAllegroSymbolDef symDef;
					if (fSymbolDefs.TryGetValue(aRefDes, out symDef))
					{
						fPin = symDef.GetPinByPinNumber(aPinNumber);
					}
				}
				else
				{
					index = fFreePins.IndexOfKey(TAllegroPin.GetPinId(aX, aY, aPinNumber));
					if (index > -1)
						fPin = fFreePins[index];
				}
				return fPin;
			}

			public TAllegroSymbolDef GetOrCreateSymbolDefByRefdes(string refDes)
			{
				// Returns the existing definition, or creates one with its Refdes set and
				// registers it under refDes.
				TAllegroSymbolDef fSymDef = GetSymbolDefByRefdes(refDes);
				if (fSymDef == null)
				{
					fSymDef = new TAllegroSymbolDef();
					fSymDef.Refdes = refDes;
					fSymbolDefs.Add(refDes, fSymDef);
				}
				return fSymDef;
			}

			public SortedStringList<TAllegroPin> FreePins {
				get => fFreePins;
            }
        };

		//===============================================================================
		//
		// TAllegroGeometryView - the container of free Allegro primitives
		// this corresponds to the doc section "Allegro Geometry"
		//
		//===============================================================================
		public class TAllegroGeometryView
		{
			/// <summary>
			/// Free primitives that belong to no symbol. AddObj collects containers in fObjsDat
			/// keyed by major record tag, and AddViaObj collects vias in fViasHolder. GetObj and
			/// GetViaObj see none of them until RemoveDuplicateShapes moves them into fObjs and
			/// fVias.
			/// </summary>
			Dictionary<int, TAllegroContainer> fObjsDat;
			SortedStringList<TAllegroVia> fVias;
			SortedStringList<object> fViasHolder; //temporary holding place for via shapes
			List<TAllegroContainer> fObjs;


			public TAllegroGeometryView()
			{
				fObjsDat = new Dictionary<int, TAllegroContainer>();
				fVias = new SortedStringList<TAllegroVia>();
				fViasHolder = new SortedStringList<object>();
				fObjs = new List<TAllegroContainer>();
			}

			public void AddObj(TAllegroObj aObj)
			{
				// Null objects are ignored. Each other object joins the container for its major
				// record tag; that container is created with the tag on first use.
				if (aObj == null)
					return;

				TAllegroContainer aContainer;
				if (!fObjsDat.TryGetValue(aObj.RecordTagMajor, out aContainer))
				{
					aContainer = new TAllegroContainer();
					aContainer.SetRecordTag(aObj.RecordTagMajor);

					fObjsDat.Add(aObj.RecordTagMajor, aContainer);
				}

				aContainer.AddObj(aObj);
			}

			public void AddViaObj(TAllegroObj vObj, TAllegroSymbolsView sym_view)
			{
				TAllegroVia aVia;
				string recordTag;

				// vObj must be a TAllegroPinViaLayer, or the cast throws. Layers are keyed by
				// converted location and net; for a new key, an object whose class is exactly
				// "PIN" (ordinal comparison) is handed to the symbols view as a free pin instead
				// of starting a via. Once a via exists for a key, later PIN-class layers at that
				// key join the via, so arrival order decides where a pin layer goes.
				var aPin = (TAllegroPinViaLayer)vObj;
				recordTag = aPin.GetLocationNetNameId();
				int index = fViasHolder.IndexOfKey(recordTag);
				if (index == -1)
				{
					if (string.Equals(aPin.AllegroClass, "PIN"))
					{
						//moves this pin to the noRefdes Symbols
						sym_view.AddNoRefdesPrimitive(vObj);
						return;
					}
					else
					{
						aVia = new TAllegroVia();
						fViasHolder.Add(recordTag, aVia);
						aVia.Location = aPin.Location;
						aVia.NetName = aPin.NetName;
						aVia.ViaStackName = aPin.StackName;
						aVia.FRecordTagMajor = vObj.RecordTagMajor;
						aVia.FRecordTagMinor = vObj.RecordTagMinor;
					}
				}
				else
				{
					aVia = (TAllegroVia)(fViasHolder[index]);
				}

				aVia.LayerShapes.Add(aPin);
			}

			/// <summary>
			/// Counts fObjs, which stays empty until RemoveDuplicateShapes has run.
			/// </summary>
			public int GetObjCount()
			{ return fObjs.Count; }

			public int GetViasCount()
			{ return fVias.Count; }

			public TAllegroContainer GetObj(int index)
			{ return fObjs[index]; }
			public void RemoveObj(int index)
			{
				fObjs.RemoveAt(index);
			}
			public TAllegroVia GetViaObj(int index)
			{ return fVias[index]; }

			/// <summary>
			/// First moves the held vias into fVias, then drops containers that have shape lists
			/// with the same GetShapeStr key, keeping the one met first while fObjsDat is
			/// enumerated; containers without shapes are all kept. Keys to delete are collected and
			/// removed after the loop because a Dictionary cannot be changed while it is
			/// enumerated.
			/// </summary>
			public void RemoveDuplicateShapes(TAllegroLayerStackView layerStackView)
			{
				ProcessVias(layerStackView);

				int index;
				var containersByShape = new Dictionary<string, TAllegroContainer>();
				var delList = new List<int>();
				try
				{
					foreach (int key in fObjsDat.Keys)
					{
						index = key;
						TAllegroContainer aContainer;
						if (fObjsDat.TryGetValue(index, out aContainer) && aContainer.IsShape())
						{
							if (!containersByShape.ContainsKey(aContainer.GetShapeStr()))
								containersByShape.Add(aContainer.GetShapeStr(), aContainer);
							else
								delList.Add(index);
						}
					}

					var n = delList.Count;
					for (index = 0; index < n; index++)
					{
						fObjsDat.Remove(delList[index]);
					}
				}
				finally
				{
					// The finally block moves the surviving containers into fObjs through
					// OrderedValues and empties fObjsDat even if the loop throws. A second call
					// with no new AddObj calls in between therefore adds nothing.
					fObjs.AddRange(fObjsDat.OrderedValues());
					fObjsDat.Clear();
				}
			}

			public void ProcessVias(TAllegroLayerStackView layerStackView)
			{
				// Each held via may be split by SplitByLayers before it is moved into fVias under
				// the same key. The loop reads fViasHolder.Count on every pass, so a via that
				// SplitByLayers adds to the holder during the loop can itself be visited, split
				// and moved.
				for (int i = 0; i < fViasHolder.Count; i++)
				{
					var viahole = (TAllegroVia)fViasHolder[i];
					SplitByLayers(fViasHolder.GetKey(i), viahole);
					fVias.Add(fViasHolder.GetKey(i), viahole);
				}
				fViasHolder.Clear();

				void SplitByLayers(string index, TAllegroVia via)
				{
					// Works on a copy that holds only the eRegular layers; with three or fewer
					// such layers the via is left whole. Otherwise it finds the first pair of
					// neighbouring regular layers whose net, shape name or stack name differ, and
					// moves the second layer of that pair and every later entry of the full layer
					// list into a new via stored under the old key plus "-1". Example: regular
					// layers A and B on GND, then C and D on VCC, at key "100,200,GND" leave A and
					// B in the via and put C and D in a new VCC via under "100,200,GND-1".
					var viaLayers = via.LayerShapes.ToList();
					for (int i = viaLayers.Count - 1; i >= 0; i--)
					{
						if (viaLayers[i].ShapeType != TAllegroPadShapeType.eRegular)
							viaLayers.RemoveAt(i);
					}
					if (viaLayers.Count <= 3)
						return;
					TAllegroPinViaLayer viaLayer1, viaLayer2;
					var n = viaLayers.Count - 2;
					for (var j = 0; j <= n; j++)
					{
						viaLayer1 = viaLayers[j];
						viaLayer2 = viaLayers[j + 1];
						if (!string.Equals(viaLayer1.NetName, viaLayer2.NetName) ||
						    !string.Equals(viaLayer1.ShapeName, viaLayer2.ShapeName) ||
						    !string.Equals(viaLayer1.StackName, viaLayer2.StackName))
						{
							var newVia = new TAllegroVia();
							newVia.Location = via.Location;
							newVia.ViaStackName = via.ViaStackName;
							// The new via takes its tags and net from the first layer that moves,
							// but its location and stack name from the original via.
							newVia.FRecordTagMajor = viaLayer2.RecordTagMajor;
							newVia.FRecordTagMinor = viaLayer2.RecordTagMinor;
							newVia.NetName = viaLayer2.NetName;
							// startIndex is found in the full LayerShapes list, so non-regular
							// layers after the split point move with it and those before it stay.
							int startIndex = via.LayerShapes.IndexOf(viaLayer2);
							var layerShapeCount = via.LayerShapes.Count;
							for (int k1 = startIndex; k1 < layerShapeCount; k1++)
							{
								var viaLayer = via.LayerShapes[k1];
								newVia.LayerShapes.Add(viaLayer);
							}

							int n3 = startIndex;
							for (int k = via.LayerShapes.Count - 1; k >= n3; k--)
							{
								via.LayerShapes.RemoveAt(k);
							}

							// Returning here makes at most one split per call. The split-off via
							// goes back into the holder, where the ProcessVias loop can reach it
							// and split it further.
							fViasHolder.Add(index + "-1", newVia);
							return;
						}
					}
                }
            }
        };

		//===============================================================================
		//
		// TAllegroDesign - container for all design objects; contained by the TAllegroAlgFile
		// class.
		//
		//===============================================================================
		public class TAllegroDesign
		{
			/// <summary>
			/// Owns one of each view plus the design-wide settings. ForceSignalLayers changes how
			/// GatherLayers maps plane layers.
			/// </summary>
			TAllegroBoardView fBoardView;
			TAllegroLayerStackView fLayerStackView;
			TAllegroConnectivityView fConnectivityView;
			TAllegroPadStackViewBase fPadStackView;
			TAllegroSymbolsView fSymbolsView;
			TAllegroGeometryView fGeometryView;
			TAllegroMultiStackupView fMultiStackupView;
			string fCutoutLayerName;
			string fOutlineLayerName;
			string fConstraintsFile;
			TAllegroFormat fAlgFormat;

			/// <summary>
			/// When set, plane layers are mapped like signal layers.
			/// </summary>
			public bool ForceSignalLayers { get; set; }

			//===============================================================================
			//
			// constructor
			//
			//===============================================================================
			public TAllegroDesign()
			{

				fBoardView = new TAllegroBoardView();
				fLayerStackView = new TAllegroLayerStackView();
				fConnectivityView = new TAllegroConnectivityView();

				DXP.GlobalVars.Client.GetInternalOptions();

				fPadStackView = new TAllegroPadStackView();
				fSymbolsView = new TAllegroSymbolsView();
				fGeometryView = new TAllegroGeometryView();
				fMultiStackupView = new TAllegroMultiStackupView();
				fCutoutLayerName = "";
				fOutlineLayerName = "";
				fConstraintsFile = "";
			}

			//===============================================================================
			//
			// publics
			//
			//===============================================================================
			public bool AreLayersLoaded()
			{
				// True once the layer stack holds at least one layer, which includes layers that
				// GatherLayers has added.
				var result = false;
				if (LayerStackView.GetLayerCount() > 0)
					result = true;
				return result;
			}

			/// <summary>
			/// Works in three steps. It maps each stackup layer to a PCB layer, collects every
			/// layer name used by the stackup, free containers, free vias and symbols into
			/// layerNames, and then adds a layer entry for each collected name the stack lacks,
			/// except ALL. Free containers and vias are read through GetObj and GetViaObj, so
			/// RemoveDuplicateShapes must have run first.
			/// </summary>
			public void GatherLayers(ISet<string> layerNames)
			{
				int index;
				string lname;
				TAllegroLayer aLayer;

				// plane_layers records the mid layers already handed out and drill_layers the
				// internal plane layers already handed out, so each range is used up in stack
				// order.
				var plane_layers = PCB.GlobalVars.PCBServer.LayerSet().EmptySet();
				var drill_layers = PCB.GlobalVars.PCBServer.LayerSet().EmptySet();

				PCB.GlobalVars.PCBServer.LayerSet().EmptySet();

				V7_Layer lCylelorLayer;
				int cnt = fLayerStackView.GetLayerCount();

				for (index = 0; index < cnt; index++)
				{
					lname = fLayerStackView.GetLayerName(index);
					aLayer = fLayerStackView.GetLayer(index);

					// TOP and BOTTOM are matched by name before the type test, so they get the
					// fixed top and bottom layers whatever their LayerType.
					if (SameText("TOP", lname))
					{
						aLayer.SetCylelorLayer(TV6_Layer.eTopLayer.ToV7());
					}

					else if (SameText("BOTTOM", lname))
					{
						aLayer.SetCylelorLayer(TV6_Layer.eBottomLayer.ToV7());
					}
					else if (aLayer.LayerType == TLayerType.eSignal || aLayer.LayerType == TLayerType.ePlane && ForceSignalLayers)
					{
						// Signal layers, and plane layers when ForceSignalLayers is set, take the
						// next free layer from the mid-layer range. Once the range is used
						// up, every remaining layer falls back to MidLayer30 and they share it.
						lCylelorLayer = PCB.GlobalVars.PCBServer.LayerUtils().FirstLayerInRange(TLayerPartition.eMidLayers, plane_layers).ToV7();

						// The condition above groups as signal OR (plane AND ForceSignalLayers)
						// because && binds tighter than ||, so a plane layer without the flag goes
						// to the next branch.
						if (lCylelorLayer.IsNoLayer() != false)
							lCylelorLayer = TV6_Layer.eV6_MidLayer30.ToV7();
						else
							plane_layers.Include(lCylelorLayer.ToTV7());
						aLayer.SetCylelorLayer(lCylelorLayer);
					}
					else if (aLayer.LayerType == TLayerType.ePlane)
					{
						// Plane layers take the next free layer from the internal plane range, and fall
						// back to InternalPlane16 once it is used up.
						lCylelorLayer = PCB.GlobalVars.PCBServer.LayerUtils().FirstLayerInRange(TLayerPartition.eInternalPlaneLayers, drill_layers).ToV7();

						if (lCylelorLayer.IsNoLayer() != false)
							lCylelorLayer = TV6_Layer.eInternalPlane16.ToV7();
						else
							drill_layers.Include(lCylelorLayer.ToTV7());
						aLayer.SetCylelorLayer(lCylelorLayer);
					}
					else
						aLayer.SetCylelorLayer(TV6_Layer.eNoLayer.ToV7());

					// A layer of any other type was mapped to no PCB layer just before this. Every
					// stackup name, mapped or not, is added to the set.
					layerNames.Add(lname);
				}

				// Names from the free geometry: each container reports its own layer-name set, and
				// each via reports the layers of its layer shapes.
				int objCount = fGeometryView.GetObjCount();

				for (index = 0; index < objCount; index++)
					fGeometryView.GetObj(index).GetLayerNames(layerNames);

				int viaCount = fGeometryView.GetViasCount();
				for (index = 0; index < viaCount; index++)
					fGeometryView.GetViaObj(index).GetLayerNames(layerNames);
				//symbols
				fSymbolsView.FillLayers(layerNames);

				// Layers created in this loop come after the mapping loop, so they keep the
				// eNoLayer mapping from the TAllegroLayer constructor. Only the stack view gains
				// entries here; layerNames itself is not changed while it is enumerated.
				foreach (var layerName in layerNames)
				{
					lname = layerName;

					if (fLayerStackView.GetLayerByName(lname) == null)
					{
						if (!SameText("~TFM", lname) || !SameText("~BFM", lname))
						{
							// The short mask and paste names made by
							// TAllegroPadStackView.ConvertLayerName, and the long names, get mask,
							// paste or silkscreen types, while ~DRILL becomes a keep-out layer.
							if (SameText("~TSM", lname))
							{

								aLayer = new TAllegroLayer();
								aLayer.SetLayerName(lname);
								aLayer.SetType(TLayerType.eSolderMask);
								fLayerStackView.AddLayer(aLayer);
							}
							else if (SameText("~BSM", lname))
							{
								aLayer = new TAllegroLayer();
								aLayer.SetLayerName(lname);
								aLayer.SetType(TLayerType.eSolderMask);
								fLayerStackView.AddLayer(aLayer);
							}
							else if (SameText("~TPM", lname))
							{
								aLayer = new TAllegroLayer();
								aLayer.SetLayerName(lname);
								aLayer.SetType(TLayerType.eSolderPaste);
								fLayerStackView.AddLayer(aLayer);
							}
							else if (SameText("~BPM", lname))
							{
								aLayer = new TAllegroLayer();
								aLayer.SetLayerName(lname);
								aLayer.SetType(TLayerType.eSolderPaste);
								fLayerStackView.AddLayer(aLayer);
							}
							else if (SameText("SOLDERMASK_TOP", lname))
							{
								aLayer = new TAllegroLayer();
								aLayer.SetLayerName(lname);
								aLayer.SetType(TLayerType.eSolderMask);
								fLayerStackView.AddLayer(aLayer);
							}
							else if (SameText("SOLDERMASK_BOTTOM", lname))
							{
								aLayer = new TAllegroLayer();
								aLayer.SetLayerName(lname);
								aLayer.SetType(TLayerType.eSolderMask);
								fLayerStackView.AddLayer(aLayer);
							}
							else if (SameText("SILKSCREEN_TOP", lname))
							{
								aLayer = new TAllegroLayer();
								aLayer.SetLayerName(lname);
								aLayer.SetType(TLayerType.eSilkScreen);
								fLayerStackView.AddLayer(aLayer);
							}
							else if (SameText("SILKSCREEN_BOTTOM", lname))
							{
								aLayer = new TAllegroLayer();
								aLayer.SetLayerName(lname);
								aLayer.SetType(TLayerType.eSilkScreen);
								fLayerStackView.AddLayer(aLayer);
							}
							else if (SameText("PASTEMASK_TOP", lname))
							{
								aLayer = new TAllegroLayer();
								aLayer.SetLayerName(lname);
								aLayer.SetType(TLayerType.eSolderPaste);
								fLayerStackView.AddLayer(aLayer);
							}
							else if (SameText("PASTEMASK_BOTTOM", lname))
							{
								aLayer = new TAllegroLayer();
								aLayer.SetLayerName(lname);
								aLayer.SetType(TLayerType.eSolderPaste);
								fLayerStackView.AddLayer(aLayer);
							}
							else if (SameText("~DRILL", lname))
							{
								aLayer = new TAllegroLayer();
								aLayer.SetLayerName(lname);
								aLayer.SetType(TLayerType.ltKeepOut);
								fLayerStackView.AddLayer(aLayer);
							}
							else if (!SameText(lname, "ALL"))
							{
								//generic non-conductive layer
								aLayer = new TAllegroLayer();
								// The name ALL is skipped, so it gets no layer entry here; any
								// other leftover name becomes a user-defined layer.
								aLayer.SetLayerName(lname);
								aLayer.SetType(TLayerType.eLayerType_UserDefined);
								fLayerStackView.AddLayer(aLayer);
							}
						}
					}
				}
			}


			//===============================================================================
			//
			// routines for TAllegroStdReader
			//
			//===============================================================================

			public bool ImportPrecalculatedRegions => InternalOptionsHelper.IsNoGUIMode();

            //===============================================================================
            //
            // accessors...these are only used by conversion utilities
            //
            //===============================================================================

            public int GetNumLayers()
			{ return fLayerStackView.GetLayerCount(); }

			/// <summary>
			/// Returns the layer object's current name, which can differ from the key stored when
			/// the layer was added if it was renamed since.
			/// </summary>
			public string GetLayerName(int index)
			{
				return fLayerStackView.GetLayer(index).LayerName;
			}

			public TAllegroLayer GetLayer(int index)
			{ return fLayerStackView.GetLayer(index); }

			public TAllegroLayer GetLayerByName(string index)
			{ return fLayerStackView.GetLayerByName(index); }

			public TAllegroBoardView BoardView => fBoardView;

			public TAllegroLayerStackView LayerStackView => fLayerStackView;

			public TAllegroConnectivityView ConnectivityView => fConnectivityView;

			public TAllegroPadStackViewBase PadStackView => fPadStackView;

			public TAllegroSymbolsView SymbolsView => fSymbolsView;

			public TAllegroGeometryView GeometryView => fGeometryView;

            public TAllegroMultiStackupView MultiStackupView => fMultiStackupView;

			public string OutlineLayerName {
				get => fOutlineLayerName;
                set => fOutlineLayerName = value;
            }
            public string CutoutLayerName {
				get => fCutoutLayerName;
                set => fCutoutLayerName = value;
            }
            public string ConstraintsFile {
				get => fConstraintsFile;
                set => fConstraintsFile = value;
            }
            public TAllegroFormat AlgFormat {
				get => fAlgFormat;
                set => fAlgFormat = value;
            }
        };

		/// <summary>
		/// GetShapeData swaps the end points of clockwise arcs, so its callers receive
		/// counter-clockwise data. The numeric value of the direction is also appended to container
		/// shape keys.
		/// </summary>
		public enum TAllegroArcDirection
		{
			eClockwise = 0,
			eCounterClockwise = 1,
		}

		public enum TAllegroFileProducer
		{
			eCreatorUnknown = 0,
		}

		public enum TAllegroFormat
		{
			afInternal = 0,
			afExternal = 1,
			afExternalV2 = 2,
		}

		public enum TAllegroJustification
		{
			eAllegroLeft = 0,
			eAllegroCenter = 1,
			eAllegroRight = 2,
		}

		public enum TAllegroLayerArtwork
		{
			eArtworkPositive = 0,
			eArtworkNegative = 1,
			eArtworkBlank = 2,
		}

		public enum TAllegroLayerUse
		{
			eUseEmbeddedPlane = 0,
			eUseBlank = 1,
		}

		/// <summary>
		/// Each value selects one list in TAllegroContainer.AddObj, and TAllegroObj.SetType maps
		/// keywords from the file onto these values.
		/// </summary>
		public enum TAllegroObjType
		{
			eAllegroConnect = 0,
			eAllegroNotConnect = 1,
			eAllegroShape = 2,
			eAllegroVoid = 3,
			eAllegroPolygon = 4,
			eAllegroOther = 5,
			eAllegroPinShape = 6,
		}

		/// <summary>
		/// Returned by GetObjId. The numeric value is written into GetShapeStr keys, and only
		/// eAllegroArc adds the arc fields there.
		/// </summary>
		public enum TAllegroObjectId
		{
			eAllegroObj = 0,
			eAllegroArc = 1,
			eAllegroLine = 2,
			eAllegroObjShape = 3,
			eAllegroText = 4,
			eAllegroAttr = 5,
			eAllegroPin = 6,
			eAllegroVia = 7,
			eAllegroDrill = 8,
		}

		/// <summary>
		/// Only eRegular layers count when SplitByLayers decides whether and where to split a via.
		/// Empty or unknown shape text maps to eRegular.
		/// </summary>
		public enum TAllegroPadShapeType
		{
			eRegular = 0,
			eThermal = 1,
			eAnti = 2,
			eDirect = 3,
		}
	}
}
