namespace Rt_Schematic
{
    public partial class Consts
    {
        /// <summary>The objects placed on a harness wiring diagram.</summary>
        public static readonly TObjectId[] WirPrimitiveArray =
        {
            TObjectId.eHarnessComponent, TObjectId.eHarnessPin, TObjectId.eHarnessWire, TObjectId.eHarnessWireLabel, TObjectId.eHarnessWireBreak,
            TObjectId.eHarnessSplice, TObjectId.eHarnessShield, TObjectId.eHarnessTwist, TObjectId.eHarnessCable, TObjectId.eHarnessNoConnect,
        };

        /// <summary>The objects placed on a harness layout drawing.</summary>
        public static readonly TObjectId[] LdrPrimitiveArray =
        {
            TObjectId.eHarnessLayoutComponent, TObjectId.eHarnessLayoutConnectionPoint, TObjectId.eHarnessLayoutLabel, TObjectId.eHarnessBundle,
            TObjectId.eHarnessCovering,
        };

        /// <summary>The primitives a harness library component is drawn with: a library component's and its harness pins.</summary>
        public static readonly TObjectId[] HarnessLibPrimitiveArray =
        {
            TObjectId.eRectangle, TObjectId.eLine, TObjectId.eArc, TObjectId.eEllipticalArc, TObjectId.eRoundRectangle, TObjectId.eImage,
            TObjectId.ePie, TObjectId.eTextFrame, TObjectId.eEllipse, TObjectId.ePolygon, TObjectId.ePolyline, TObjectId.eBezier,
            TObjectId.eLabel, TObjectId.eHarnessPin, TObjectId.eParameter, TObjectId.eSymbol, TObjectId.eDesignator,
        };

        /// <summary>The objects placed on an electronics system design document.</summary>
        public static readonly TObjectId[] ElectronicsSystemDesignPrimitiveArray =
        {
            TObjectId.eFunctionalBlock, TObjectId.eFunctionalConnectionLine, TObjectId.eFunctionalTextFrame,
        };
    }
}
