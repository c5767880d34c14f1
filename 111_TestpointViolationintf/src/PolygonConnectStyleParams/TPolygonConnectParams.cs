/*
 * Holds one flat set of polygon-to-pad connection settings as public fields. Several settings sit
 * beside an Allow, Use or Enable flag, and the struct itself has no behaviour or checks.
 */
using RT_PCB;

namespace PolygonConnectStyleParams
{
    public struct TPolygonConnectParams
    {
        public RT_PCB.TPlaneConnectStyle ConnectStyle;
        public int ReliefConductorWidth;
        public int ReliefEntries;
        public RT_PCB.TPolygonReliefAngle PolygonReliefAngle;
        public int AirGapWidth;
        public bool ConductorByPadEdge;
        public bool AllowConductorByPadEdge;
        public int MinDistance;
        public bool EnableMinDistance;
        public bool UseCustomRelief;
        public bool AllowCustomRelief;
    }
}
