/*
 * Holds the category name string "Performance".
 */
namespace RT_PerformanceAnalytics
{
    public class Consts
    {
        public const string cPerformance = "Performance";
    }
}
