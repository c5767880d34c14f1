/*
 * Nine popup menu kinds held in one byte and numbered 0 to 8. pmNone is 0, so an unset value means
 * no menu. First and Last span pmNone to pmXAxis.
 */
namespace BasicTypes
{
    public enum TPopupMenuType : byte
    {
        pmNone = 0,
        pmTableWave,
        pmTableChart,
        pmChartTab,
        pmWaveLabel,
        pmMeasurementCursor,
        pmYAxis,
        pmChart,
        pmXAxis
    }
    
    public static class TPopupMenuTypeConsts
    {
        public const TPopupMenuType First = TPopupMenuType.pmNone;
        public const TPopupMenuType Last = TPopupMenuType.pmXAxis;
    }
}
