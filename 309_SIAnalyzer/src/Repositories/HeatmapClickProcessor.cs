using System.Windows;
using RT_PCB;
using SIAnalyzer.Contracts.DataModel.HeatMap;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.DataModel.SimulationResultsProcessing;
using SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;

namespace SIAnalyzer.Repositories
{
    /// <summary>
    /// Lets the user pick a probe's point on the heat map shown on the board: the board asks for a
    /// location, and the nearest result among the displayed nets' sections (or only the given net's)
    /// is the point, with its section and the heat map's value there.
    /// </summary>
    internal class HeatmapClickProcessor
    {
        private readonly IPCB_Board board;

        public HeatmapClickProcessor(IPCB_Board board)
        {
            this.board = board;
        }

        public bool TrySpecifyProbePoint(
            out (Vector hitPoint, ProcessedResultSection probeResultRecord, double accumulatedLength) point,
            out INetConstraintsWrapperDataModel netWrapper,
            HeatMapType heatMapType,
            IReadOnlyList<INetConstraintsWrapperDataModel> netsHeatmapDisplayed,
            IReadOnlyDictionary<int, (ProcessedResultSection section, INetConstraintsWrapperDataModel model)> heatmapMeshLookup,
            INetConstraintsWrapperDataModel onlyNet = null)
        {
            point = default;
            netWrapper = null;

            int x = 0, y = 0;
            if (!board.ChooseLocation(ref x, ref y, "Choose a probe location"))
            {
                return false;
            }

            var query = new Vector(x, y);
            var nets = onlyNet != null ? new[] { onlyNet } : netsHeatmapDisplayed.ToArray();
            var shownSections = new HashSet<ProcessedResultSection>(heatmapMeshLookup.Values.Where(v => nets.Contains(v.model)).Select(v => v.section));
            var nearest = double.PositiveInfinity;
            foreach (var net in nets)
            {
                if (net.ProcessedResult is IProcessedResultInternal result &&
                    result.TryGetResultAtPoint(query, heatMapType, out var hit, s => shownSections.Contains(s.ProcessedResultSection)))
                {
                    var distance = (query - hit.Location).LengthSquared;
                    if (distance < nearest)
                    {
                        nearest = distance;
                        point = (hit.Location, hit.Section, hit.Value);
                        netWrapper = net;
                    }
                }
            }

            return netWrapper != null;
        }
    }
}
