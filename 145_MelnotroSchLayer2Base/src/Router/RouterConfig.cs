/*
 * Holds the costs the router adds to a path score. The intersect fees for objects can be changed
 * at run time, while the connection-point, turn, pin-entry, junction, probe and step fees are
 * constants.
 */
using NLog;

namespace Melnotro.Sch.Layer2Base.Router
{
    public static class RouterConfig
    {
        public static int IntersectPartFee { get; set; } = 1001;
        public static int IntersectPinFee { get; set; } = 1002;
        public static int IntersectSheetEntryHarnessEntryFee { get; set; } = 1003;
        public static int IntersectNetFee { get; set; } = 1;
        public static int IntersectNetLabelFee { get; set; } = 1004;
        public static int IntersectTextFee { get; set; } = 1;
        public static int IntersectDiffPairFee { get; set; } = 1005;
        public static int IntersectParameterSetFee { get; set; } = 1006;
        public static int IntersectNoErcFee { get; set; } = 1007;
        /// <summary>
        /// Move charges this instead of DirectionChangeFee when a turn happens at a point that has
        /// a connection.
        /// </summary>
        public const int IntersectConnectionPointFee = 500;
        public const int DirectionChangeFee = 5;
        public const int PinEntryOrientationFee = 200;
        public const int IntersectManualJunctionFee = 1008;
        public const int IntersectProbeFee = 1009;
        public const int MoveStepAboveOptimal = 1;


        /// <summary>
        /// Because this is false, Find never records its solutions through RouterUtils.AddSolution.
        /// </summary>
        public static bool ShowGraphEdges => false;
        public static int GraphEdgesTimer => 3000;
        public static int GraphEdgesMoveValues => 300000;
        public static string GraphEdgesKey => "";
    }
}
