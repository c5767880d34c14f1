/*
 * Chart view modes stored in one byte and numbered 0 to 5 by position. First and Last name the two
 * ends of that range.
 */
namespace BasicTypes
{
    public enum TChartView : byte
    {
        eAllPlots = 0,
        ePlot,
        eOverlaid,
        eBlank,
        eGraphEditorView,
        eTimeView
    }
    
    public static class TChartViewConsts
    {
        public const TChartView First = TChartView.eAllPlots;
        public const TChartView Last = TChartView.eTimeView;
    }
}
