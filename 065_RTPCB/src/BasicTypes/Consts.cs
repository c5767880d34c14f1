/*
 * Gathers the constants shared by chart, wave, cursor and digital-trace code, some lookup tables,
 * and a set type for viewable primitive ids. Layout sizes are integers in which cOnePixel_Mils,
 * 10, is one pixel, so they must be scaled before drawing. The primitive arrays list which ids
 * take part in each kind of mouse interaction. TViewablePrimitiveSet keeps its membership in a
 * byte array, and its set operations are all delegated to Basic.SetConverter.
 */
using System;
using System.Collections.Generic;
using Rt_Wave;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Linq;


namespace BasicTypes
{
    public class Consts
    {
        /// <summary>
        /// Holds no state: every member is const or static readonly, so code reads them through the
        /// type name and an instance adds nothing.
        /// </summary>
        public Consts(){}

        // Constants for DefaultHelpScript class

        public const int cDefaultFilteredWavesBlend = 80;
        /// <summary>
        /// Two cursors, which matches the A and B ends named in cDeltaTypeStrings.
        /// </summary>
        public const int cCursorCount = 2;
        public const int c_DesignationCount = 8;
        public const int c_HistSize = 150;
        public const int c_DefaultFFTSize = 128;

        // Constants for default Chart and Wave Settings

        public const double cMinValInit = 1e+20;
        /// <summary>
        /// Read this with cMinValInit. If they seed a running minimum and maximum, both start on
        /// the wrong side of any sample smaller than 1e+20 in size, so the first sample compared
        /// replaces both; a first sample of 3.0 gives minimum 3.0 and maximum 3.0.
        /// </summary>
        public const double cMaxValInit = -1e+20; // Maximum decimal value of a 32 bit float: 3.4*10^38 (Smallest = 1.5*10^-45))
        /// <summary>
        /// The value is 0.1 divided by 86400, that is, a tenth of a second written as a fraction of
        /// a day.
        /// </summary>
        public const double cOneTenthSecond = 1.1574e-6;
        public const double cSmallestDataValue = 1.5e-45;
        public const double cLargestDataValue = 3.4e+38;
        public const double cLargestDataValue_Double = 3.4e+38;
        public const double cYoffsetZeroRatio = 1.0e-5;
        public const double cMaxDivSize = 1.0E51;
        public const double cMinDivSize = 1.0E-24;
        public const double cMaxOffset = 1.0E15;
        public const double cMinOffset = -1.0E15;
        public const int cDefaultPrecision = 3;
        /// <summary>
        /// The minimum is tied to cDefaultPrecision, so precision ranges from 3 to 9, and changing
        /// the default also moves the minimum.
        /// </summary>
        public const int cMinPrecision = cDefaultPrecision;
        public const int cMaxPrecision = 9;
        public const double cRescaleMargin = 0.001;

        // Constants for Chart constructor

        public const int cDefaultXDivisions = 8;
        public const int cDefaultYDivisions = 8;
        /// <summary>
        /// The defaults of 8 lie inside the 4 to 12 range set here, so a new default should stay
        /// within it.
        /// </summary>
        public const int cMinimumDivisions = 4;
        public const int cMaximumDivisions = 12;

        // Constants for display sizes and locations.  These are all in units of 1=10 Mils.
        //  The name for a constant includes the unit type (usually 'Mils') to make clear how 
        //  that constant is being used.

        public const int cOnePixel_Mils = 10;
        public const int cSymbolRadius_Mils = 42;  // Even # so integer is more exact when used in Timer class

        public const int cSymbolFieldWidth_Mils = 114;
        public const int cScrollArrowMargin_Mils = 30;
        public const int cScrollArrowWidth_Mils = 110;
        public const int cScrollArrowHeight_Mils = 180;
        public const int cWaveLegendMargin_Mils = 32;  

        public const int cSelectionMarkerWidth_Pixels = 15;
        /// <summary>
        /// Same width as cSelectionMarkerWidth_Pixels, in layout units: 15 pixels times 10 gives
        /// 150, so the two must change together.
        /// </summary>
        public const int cSelectionMarkerWidth_Mils = 150;
        public const int cSmallMargin_Mils = 60;
        public const int cFieldMargin_Mils = 100;
        public const int cRightMargin_Mils = 310;
        public const int cTopMargin_Mils = 100;
        public const int cBottomMargin_Mils = 100;
        public const int cStandardPlotTopMargin_Mils = 100;

        public const int cCellularTopMargin_Mils = 365;
        public const int cCellularXLegendHeight_Mils = 155;
        public const int cCellularLeftMargin_Mils = 830;
        /// <summary>
        /// Lower bound for the cellular left margin, below its 830 default.
        /// </summary>
        public const int cMinCellularLeftMargin_Mils = 500;
        public const int cCellularRightMargin_Mils = 625;
        public const int cCellMargin_Mils = 21;    // On a zoomed out Cellular chart a small margin between cells.

        public const int cTableTopMargin_Mils = 105;
        public const int cTableLeftMargin_Mils = 105;
        public const int cTableRowHeight_Mils = 210;

        public const int cCursorTabWidth_Mils = 105;
        public const int cCursorTabHeight_Mils = 155;

        public const int cWaveLabelHeight_Mils = 160;
        public const int cWaveLabelTextHeight_Mils = 135;
        public const int cWaveLabelMaxWidth_Mils = 1250;

        public const int cDefaultCellHeight_Mils = 520;
        /// <summary>
        /// Lower bound for a cell's height, below the 520 default.
        /// </summary>
        public const int cMinimumCellHeight_Mils = 310;
        public const int cSmallGrid_Mils = 625;

        public const int cMinorDivisions = 5;
        public const int cMinorDivisionLength_Mils = 80;
        public const int cMajorDivisionLength_Mils = 120;
        public const int cStandardPenWidth_Mils = 10;
        /// <summary>
        /// At 10 units per pixel, the standard pen draws 1 pixel wide and the bold pen 2.
        /// </summary>
        public const int cBoldPenWidth_Mils = 20;

        // Constants pertinent to the CursorDisplayTable

        public const int  cMaxCursorDisplayColumns = 3;
        public const int cCursorDisplayMargin = 75;

        // Constants pertinent to digital waves

        public const int cWaveNumberUnknown = -1;

        // Constants pertinent to digital waves

        public const int cDigitalWaveMargin = 42;
        public const int cDigitalWaveFieldHeight = 250;
        /// <summary>
        /// Inside the 250-high field, the one level sits 208 above the zero level at 0. That leaves
        /// 250 - 208 = 42 above it, the same as cDigitalWaveMargin.
        /// </summary>
        public const int cDigitalOneOffset = 208;
        public const int cDigitalZeroOffset = 0;

        public const double cDigitalUndefined = 0.5;
        /// <summary>
        /// The undefined band is centred between the zero and one levels. It starts 52 above 0 and
        /// ends at 156, which is 52 below 208, so its height of 156 - 52 = 104 matches
        /// cDigitalUndefinedHeight.
        /// </summary>
        public const int cDigitalUndefinedMargin = 52;
        public const int cDigitalUndefinedLowOffset = 52;
        public const int cDigitalUndefinedHighOffset = 156;
        public const int cDigitalUndefinedHeight = 104;

        public const double cDigitalThirdState = 1.1;
        public const int cDigitalThirdStateMargin = 73;
        public const int cDigitalThirdStateLowOffset = 73;
        public const int cDigitalThirdStateHighOffset = 135;
        /// <summary>
        /// The third-state band is also centred: it runs from 73 above 0 to 135, which is 73 below
        /// 208. That gives a height of 135 - 73 = 62, narrower than the undefined band.
        /// </summary>
        public const int cDigitalThirdStateHeight = 62;

        public const char cDigitalThirdStateTextValue = 'Z';
        public const char cDigitalUndefinedTextValue = 'X';
        public const char cDigitalOneTextValue = '1';
        public const char cDigitalZeroTextValue = '0';


        // Orders of Magnitude used in AdjustNumber functions

        public const int cOrderCount = 26;
        public const int cStepCount = 9;
        public const int c_ColorCount = 15;


        // Constants for Wave variable strings - Start.

        // Constants for Wave variable strings

        public const string cSimpleMagnitudeFunction = "MAG";
        public const string cMagnitudeFunction = "dB";
        public const string cOldMagnitudeFunction = "dB";
        public const string cRealFunction = "REAL";
        public const string cImagFunction = "IMAG";
        public const string cPhaseFunction = "PHASE";
        public const string cRadiansFunction = "RAD";
        public const string cDelayFunction = "DELAY";

        // Constants for Wave variable strings - End.

        public const double cDigitalUndefinedDataValue = 0.5;
        public const double cDigitalThirdStateDataValue = 1.1;

        public const TViewablePrimitiveId cFirstViewableprimitive = TViewablePrimitiveId.eViewablePrimitive_ChartTitle;


        /// <summary>
        /// Display text for each cursor delta measurement. Wrapping the dictionary in
        /// ReadOnlyDictionary blocks adds and removes. Indexing it with a TDeltaType that is not
        /// one of these seven keys throws KeyNotFoundException.
        /// </summary>
        public static readonly IReadOnlyDictionary<TDeltaType, string> cDeltaTypeStrings = new ReadOnlyDictionary<TDeltaType, string>(
        new Dictionary<TDeltaType, string>
        {
                    { TDeltaType.eBminusA, "B - A" },
                    { TDeltaType.eMinBtoA, "Minimum  A . . B" },
                    { TDeltaType.eMaxBtoA, "Maximum  A . . B" },
                    { TDeltaType.eAverageBtoA, "Average  A . . B" },
                    { TDeltaType.eAcRmsBtoA, "AC RMS  A . . B" },
                    { TDeltaType.eRmsBtoA, "RMS  A . . B" },
                    { TDeltaType.eFrequency, "Frequency  A . . B" }
        });

        /// <summary>
        /// Display names for primitive ids, read-only in the same way as cDeltaTypeStrings.
        /// </summary>
        public static readonly IReadOnlyDictionary<TPrimitiveId, string> cStringsForPrimitives = new ReadOnlyDictionary<TPrimitiveId, string>(new Dictionary<TPrimitiveId, string>
        {
            {TPrimitiveId.ePrimitive_None, "None"},
            {TPrimitiveId.ePrimitive_Wave, "Wave"},
            {TPrimitiveId.ePrimitive_XAxis, "X-Axis"},
            {TPrimitiveId.ePrimitive_YAxis, "Y-Axis"},
            {TPrimitiveId.ePrimitive_Plot, "Plot"},
            {TPrimitiveId.ePrimitive_Chart, "Chart"},
            {TPrimitiveId.ePrimitive_WaveLegend, "Wave Legend"},
            {TPrimitiveId.ePrimitive_WaveLabel, "Wave Label"},
            {TPrimitiveId.ePrimitive_ScrollArrow, "Scroll Arrow"},
            {TPrimitiveId.ePrimitive_SelectionButton, "Selection Button"},
            {TPrimitiveId.ePrimitive_ChartTitle, "ChartTitle"},
            {TPrimitiveId.ePrimitive_PlotTitle, "Plot Title"},
            {TPrimitiveId.ePrimitive_GridArea, "Grid Area"},
            {TPrimitiveId.ePrimitive_GridLines, "Grid Lines"},
            {TPrimitiveId.ePrimitive_MeasurementCursor, "Measurement Cursor"},
            {TPrimitiveId.ePrimitive_MeasurementCursorData, "Measurement Cursor Data"}
        });

        /// <summary>
        /// These arrays say which ids respond to each mouse action, and one id can be in several.
        /// For example, WaveLabel appears in the right-click, left-click, double-click, editable
        /// and mouse-event arrays, but not in cZoomAtCursorPrimitives.
        /// </summary>
        public static readonly TViewablePrimitiveId[] cRightClickablePrimitives = new TViewablePrimitiveId[]
        {
            TViewablePrimitiveId.eViewablePrimitive_WaveLabel,
            TViewablePrimitiveId.eViewablePrimitive_StandardChart,
            TViewablePrimitiveId.eViewablePrimitive_StandardPlot,
            TViewablePrimitiveId.eViewablePrimitive_SelectionButton,
            TViewablePrimitiveId.eViewablePrimitive_StandardMeasurementCursor,
            TViewablePrimitiveId.eViewablePrimitive_StandardXAxis,
            TViewablePrimitiveId.eViewablePrimitive_StandardYAxis,
            TViewablePrimitiveId.eViewablePrimitive_CellularChart,
            TViewablePrimitiveId.eViewablePrimitive_CellularPlot,
            TViewablePrimitiveId.eViewablePrimitive_CellularMeasurementCursor,
            TViewablePrimitiveId.eViewablePrimitive_CellularXAxis,
            TViewablePrimitiveId.eViewablePrimitive_TableChart,
            TViewablePrimitiveId.eViewablePrimitive_TableWave,
        };

        /// <summary>
        /// ScrollArrow is left- and double-clickable but is not in the right-click array.
        /// </summary>
        public static readonly TViewablePrimitiveId[] cLeftClickablePrimitives = new TViewablePrimitiveId[]
        {
            TViewablePrimitiveId.eViewablePrimitive_WaveLabel,
            TViewablePrimitiveId.eViewablePrimitive_ScrollArrow,
            TViewablePrimitiveId.eViewablePrimitive_SelectionButton,
            TViewablePrimitiveId.eViewablePrimitive_StandardPlot,
            TViewablePrimitiveId.eViewablePrimitive_StandardMeasurementCursor,
            TViewablePrimitiveId.eViewablePrimitive_StandardYAxis,
            TViewablePrimitiveId.eViewablePrimitive_CellularPlot,
            TViewablePrimitiveId.eViewablePrimitive_CellularMeasurementCursor,
            TViewablePrimitiveId.eViewablePrimitive_TableChart,
            TViewablePrimitiveId.eViewablePrimitive_TableWave,
        };

        /// <summary>
        /// ChartTitle and PlotTitle occur only here, so titles react to a double click and to no
        /// other listed action.
        /// </summary>
        public static readonly TViewablePrimitiveId[] cDblClickablePrimitives = new TViewablePrimitiveId[]
        {
            TViewablePrimitiveId.eViewablePrimitive_ChartTitle,
            TViewablePrimitiveId.eViewablePrimitive_PlotTitle,
            TViewablePrimitiveId.eViewablePrimitive_WaveLabel,
            TViewablePrimitiveId.eViewablePrimitive_ScrollArrow,
            TViewablePrimitiveId.eViewablePrimitive_StandardPlot,
            TViewablePrimitiveId.eViewablePrimitive_StandardXAxis,
            TViewablePrimitiveId.eViewablePrimitive_StandardYAxis,
            TViewablePrimitiveId.eViewablePrimitive_CellularPlot,
            TViewablePrimitiveId.eViewablePrimitive_CellularXAxis,
            TViewablePrimitiveId.eViewablePrimitive_TableChart,
            TViewablePrimitiveId.eViewablePrimitive_TableWave,
        };

        /// <summary>
        /// The two grid-area ids appear here and in cMouseEventPrimitives, but in none of the click
        /// arrays.
        /// </summary>
        public static readonly TViewablePrimitiveId[] cGraphicallyEditablePrimitives = new TViewablePrimitiveId[]
        {
            TViewablePrimitiveId.eViewablePrimitive_WaveLabel,
            TViewablePrimitiveId.eViewablePrimitive_SelectionButton,
            TViewablePrimitiveId.eViewablePrimitive_StandardPlot,
            TViewablePrimitiveId.eViewablePrimitive_StandardMeasurementCursor,
            TViewablePrimitiveId.eViewablePrimitive_StandardGridArea,
            TViewablePrimitiveId.eViewablePrimitive_CellularPlot,
            TViewablePrimitiveId.eViewablePrimitive_CellularMeasurementCursor,
            TViewablePrimitiveId.eViewablePrimitive_CellularGridArea,
            TViewablePrimitiveId.eViewablePrimitive_TableWave,
        };

        // ADOS: These are the primitives that have advised response to the mouse events in GraphicCanvasMouse
        public static readonly TViewablePrimitiveId[] cMouseEventPrimitives = new TViewablePrimitiveId[]
        {
            TViewablePrimitiveId.eViewablePrimitive_WaveLabel,
            TViewablePrimitiveId.eViewablePrimitive_ScrollArrow,
            TViewablePrimitiveId.eViewablePrimitive_StandardGridArea,
            TViewablePrimitiveId.eViewablePrimitive_CellularPlot,
            TViewablePrimitiveId.eViewablePrimitive_CellularGridArea,
            TViewablePrimitiveId.eViewablePrimitive_TableWave
        };

        /// <summary>
        /// Both plot ids listed here also appear in the left-click and double-click arrays.
        /// </summary>
        public static readonly TViewablePrimitiveId[] cZoomAtCursorPrimitives = new TViewablePrimitiveId[]
        {
            TViewablePrimitiveId.eViewablePrimitive_StandardPlot,
            TViewablePrimitiveId.eViewablePrimitive_CellularPlot,
        };

        public static readonly IReadOnlyDictionary<TVariableType, string> cVariableTypeStrings = new ReadOnlyDictionary<TVariableType, string>(new Dictionary<TVariableType, string>
        {
            {TVariableType.eVariableType_General, "General"},
            {TVariableType.eVariableType_Digital, "Digital"},
            {TVariableType.eVariableType_NodeVoltage, "NodeVoltage"}
        });
    }

    /// <summary>
    /// A value type, so default(TViewablePrimitiveSet) or new TViewablePrimitiveSet() leaves
    /// RawData null, which Allocated reports as false.
    /// </summary>
    public struct TViewablePrimitiveSet
    {
        /// <summary>
        /// In unmanaged layout the array is placed inline as a fixed 5-byte field rather than as a
        /// pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] RawData;

        /// <summary>
        /// The byte layout for the given ids, including an empty params list, is defined entirely
        /// by Basic.SetConverter.SetToByteArray.
        /// </summary>
        public TViewablePrimitiveSet(params TViewablePrimitiveId[] values)
        {
            RawData = Basic.SetConverter<TViewablePrimitiveId>.SetToByteArray(values);
        }

        /// <summary>
        /// The new set holds the wrapper's array reference, not a copy, so a change made in place
        /// to that array shows in both.
        /// </summary>
        public static implicit operator TViewablePrimitiveSet(Basic.SetWrapper<TViewablePrimitiveId> source)
        {
            return new TViewablePrimitiveSet { RawData = source.RawData };
        }

        /// <summary>
        /// Defers to Equals, so a set whose RawData is null is unequal to every set, itself
        /// included.
        /// </summary>
        public static bool operator ==(TViewablePrimitiveSet left, TViewablePrimitiveSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TViewablePrimitiveSet left, TViewablePrimitiveSet right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// result starts with RawData null and is handed to Union by ref, which lets SetConverter
        /// store the combined bytes there.
        /// </summary>
        public static TViewablePrimitiveSet operator +(TViewablePrimitiveSet left, TViewablePrimitiveSet right)
        {
            var result = new TViewablePrimitiveSet();
            Basic.SetConverter<TViewablePrimitiveId>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// Ids in left that are not in right, built the same way as the union.
        /// </summary>
        public static TViewablePrimitiveSet operator -(TViewablePrimitiveSet left, TViewablePrimitiveSet right)
        {
            var result = new TViewablePrimitiveSet();
            Basic.SetConverter<TViewablePrimitiveId>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// Ids present in both operands, built the same way as the union.
        /// </summary>
        public static TViewablePrimitiveSet operator *(TViewablePrimitiveSet left, TViewablePrimitiveSet right)
        {
            var result = new TViewablePrimitiveSet();
            Basic.SetConverter<TViewablePrimitiveId>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;

        }

        /// <summary>
        /// RawData is passed by ref so SetConverter can update or replace the array. Because this
        /// is a struct, only the variable the method is called on changes; calling it on a copy,
        /// such as one returned by a property, leaves the original set as it was.
        /// </summary>
        public void Set(TViewablePrimitiveId value)
        {
            Basic.SetConverter<TViewablePrimitiveId>.SetValue(value, ref this.RawData);
        }

        /// <summary>
        /// Removes the id the same way Set adds it, and the same struct-copy rule applies.
        /// </summary>
        public void Unset(TViewablePrimitiveId value)
        {
            Basic.SetConverter<TViewablePrimitiveId>.UnsetValue(value, ref this.RawData);
        }

        /// <summary>
        /// Decodes the stored bytes back into an array of ids.
        /// </summary>
        public TViewablePrimitiveId[] GetValues()
        {
            return Basic.SetConverter<TViewablePrimitiveId>.ByteArrayToSet(this.RawData);
        }

        public bool ContainsValue(TViewablePrimitiveId value)
        {
            // The id is narrowed to a byte, so only enum values from 0 to 255 keep their identity
            // here.
            return Basic.SetConverter<TViewablePrimitiveId>.ContainsValue((byte)value, this.RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // Boxed values of other types are never equal. A boxed TViewablePrimitiveSet is
            // unboxed and compared by the typed overload.
            return obj is TViewablePrimitiveSet && Equals((TViewablePrimitiveSet)obj);
        }

        public bool Equals(TViewablePrimitiveSet value)
        {
            // A null array on either side makes the result false, so only two allocated sets can
            // be equal.
            if (!this.Allocated || !value.Allocated)
                return false;

            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            if (!this.Allocated)
                return 0;
            else
            {
                // Folds the bytes into a long that starts at 495: each step multiplies by 397 and
                // XORs in the next byte, and the cast then keeps the low 32 bits. For bytes 1 and
                // 2: 495 * 397 = 196515, XOR 1 gives 196514, times 397 is 78016058, and XOR 2
                // gives 78016056. Equal arrays give equal hashes, matching Equals, and an empty
                // array hashes to 495.
                return (int)RawData.Aggregate<byte, long>(495,
                    (current, item) => ((current * 397) ^ item));
            }
        }

        public bool Allocated
        {
            // True once RawData refers to an array, whatever its length.
            get { return RawData != null; }
        }

        private bool RawDataEquals(byte[] value)
        {
            // Arrays of different lengths are unequal before any byte is compared.
            if (this.RawData.Length != value.Length)
                return false;

            // Compares byte by byte at matching indexes; any one differing byte makes the sets
            // unequal.
            return !this.RawData.Where((item, index) => item != value[index]).Any();
        }
    }

}
