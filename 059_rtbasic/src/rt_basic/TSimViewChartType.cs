/*
 * Three chart kinds stored in a byte: XY scatter 0, table 1, pole-zero 2. First and Last mark the
 * ends.
 */
namespace rt_basic
{
    public enum TSimViewChartType : byte
    {
        eSimViewChartType_XYscatter,
        eSimViewChartType_Table,
        eSimViewChartType_PoleZero,
    }
    public static class TSimViewChartTypeConsts
    {
        public const TSimViewChartType First = TSimViewChartType.eSimViewChartType_XYscatter;
        public const TSimViewChartType Last = TSimViewChartType.eSimViewChartType_PoleZero;
    }
}
