/*
 * Gives BaseExporter the net-rules view title, an optional file name and a fixed list of net
 * column names through ExporterParameters. The list below is the only column data this exporter
 * defines. The names are returned in the order shown, so the column order follows it directly, and
 * the spellings are kept exactly as written.
 */
using System.IO;
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Exporter
{
    /// <summary>
    /// NetRulesExporter
    /// </summary>
    public class NetRulesExporter : BaseExporter
    {
        #region Construction/destruction

        /// <summary>initializes a new instance of the NetRulesExporter class</summary>
        public NetRulesExporter(Board board, string fileName = null)
            : base(board, ResourceAllegro.FileTitle_AllegroNetRulesView,fileName)
        {
            // NOP
        }

        #endregion /Construction/destruction

        #region Protected methods

        /// <inheritdoc />
        protected override string[] ExporterParameters
        {
            // A new array is built on every read. A caller that changes the array it gets back
            // does not change what later reads return.
            get
            {
                // Each entry is one column name only, and no per-net values are held here.
                // Reordering, adding or removing entries changes the column layout that the base
                // exporter receives.
                return new[]
                {
                    "NET_NAME_SORT", "NET_NAME", "NET_STATUS", "NET_CAPACITANCE", "NET_ETCH_LENGTH",
                    "NET_ETCH_WIDTH_AVERAGE", "NET_IMPEDANCE_AVERAGE", "NET_IMPEDANCE_MAXIMUM", "NET_IMPEDANCE_MINIMUM",
                    "NET_INDUCTANCE",
                    "NET_MANHATTAN_LENGTH", "NET_MANHATTEN_LENGTH", "NET_PATH_LENGTH", "NET_PROPAGATION_DELAY",
                    "NET_RESISTANCE",
                    "NET_VIA_COUNT",
                    "NET_BUS_NAME", "NET_PHYSICAL_TYPE", "NET_PROPAGATION_DELAY", "NET_DIFFERENTIAL_PAIR",
                    "NET_DRIVER_TERM_VAL", "NET_ECL", "NET_ECL_TEMP", "NET_FIXED", "NET_LOAD_TERM_VAL",
                    "NET_RELATIVE_PROPAGATION_DELAY",
                    "NET_MAX_BVIA_STAGGER", "NET_MAX_FINAL_SETTLE", "NET_MAX_OVERSHOOT", "NET_MAX_PARALLEL",
                    "NET_MAX_VIA_COUNT",
                    "NET_MIN_BVIA_GAP", "NET_MIN_BVIA_STAGGER", "NET_MIN_LINE_WIDTH", "NET_MIN_NOISE_MARGIN",
                    "NET_NET_PHYSICAL_TYPE",
                    "NET_NET_SPACING_TYPE", "NET_NO_GLOSS", "NET_NO_PIN_ESCAPE", "NET_NO_RAT", "NET_NO_RIPUP",
                    "NET_NO_ROUTE",
                    "NET_NO_TEST", "NET_PROBE_NUMBER", "NET_RATSNEST_SCHEDULE", "NET_ROUTE_PRIORITY",
                    "NET_ROUTE_TO_SHAPE",
                    "NET_SAME_NET", "NET_SPACING_TYPE", "NET_STUB_LENGTH", "NET_TS_ALLOWED", "NET_VIA_LIST", "NET_VOLTAGE",
                    "NET_WEIGHT"
                };
            }
        }

        #endregion /Protected methods
        #region Public methods

        /// <inheritdoc />
        public override void RunSpecific(StreamWriter writer)
        {
            //NOP
        }
        #endregion /Public methods

    }
}
