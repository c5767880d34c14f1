using System;
using System.Globalization;
using System.IO;
using Melnotro.Data.Dimensional;

// Helpers the full report's HTML export (PDNARepository.ReportExport) calls, of another version, written from
// its calls.
namespace PDNAnalyzer.Helpers
{
    /// <summary>The layers the report looks for by kind.</summary>
    public enum TLayer
    {
        eLayerOutline,
    }

    public static class PCBBoardHelper
    {
        /// <summary>
        /// The host's V7 id of a layer kind. The host's layer stack holds no outline layer: the outline
        /// is NoLayer's id (0), which no stack layer has, so the report finds no outline layer.
        /// </summary>
        public static uint TLayerDefinedValueToIntResultPCB(TLayer layer) => 0;
    }

    /// <summary>
    /// The nets a layer stack optimizer mapped to the primary (power), ground and secondary (AC) nets
    /// of a board.
    /// </summary>
    public class LayerStackSyncResult
    {
        public bool primaryNetWasMapped { get; set; }
        public bool GroundNetWasMapped { get; set; }
        public bool SecondaryNetWasMapped { get; set; }
        public string PrimaryNetName { get; set; } = string.Empty;
        public string GroundNetName { get; set; } = string.Empty;
        public string SecondaryNetName { get; set; } = string.Empty;
    }

    public static class PCBOptLayerStackRetriever
    {
        /// <summary>
        /// The layer stack optimizer's net mapping of the board file. The tree holds no optimizer and
        /// the host keeps no mapping: no net is mapped.
        /// </summary>
        public static LayerStackSyncResult LayerStackSync(string boardFilePath) => new LayerStackSyncResult();
    }

    public static class CoreHelpers
    {
        /// <summary>A file's path on the server side: the client is its own server, the full local path.</summary>
        public static string GetServerSideFilePath(string path) => Path.GetFullPath(path);
    }

    public enum CoordinateSystem
    {
        /// <summary>Values as a person reads them (mm, mil), not the internal coordinates.</summary>
        Human,
    }

    public enum CoordinateUnits
    {
        /// <summary>The unit system's own unit (mm, mil), as many decimals as the value needs.</summary>
        Auto,
    }

    /// <summary>Formats internal coordinates (10000 a mil) in a unit system.</summary>
    public class CoordUnitsHelper
    {
        private readonly UnitSystem unitSystem;

        private CoordUnitsHelper(UnitSystem unitSystem) => this.unitSystem = unitSystem;

        public static CoordUnitsHelper Instance(CoordinateSystem system) => new CoordUnitsHelper(UnitSystem.Metric);

        public CoordUnitsHelper CoordUnitsPreferences(UnitSystem system, CoordinateUnits units) => new CoordUnitsHelper(system);

        /// <summary>The coordinate in mm (metric) or mils (otherwise), up to four decimals, the sign appended when asked.</summary>
        public string CoordToString(int coord, string unitSign, bool appendUnit)
        {
            double mils = coord / 10000.0;
            double value = unitSystem == UnitSystem.Metric ? mils * 0.0254 : mils;
            return Math.Round(value, 4).ToString("0.####", CultureInfo.InvariantCulture) + (appendUnit ? unitSign : string.Empty);
        }
    }

    public static class UIntPtrHelper
    {
        /// <summary>A device context handle passed as an unsigned pointer, as the render call takes it.</summary>
        public static IntPtr ToObject(UIntPtr value) => new IntPtr(unchecked((long)value.ToUInt64()));
    }
}
