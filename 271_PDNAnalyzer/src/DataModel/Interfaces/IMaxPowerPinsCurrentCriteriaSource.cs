/*
 * Declares a readable and writable MaxPowerPinsCurrentCriteria value for implementers.
 */
namespace PDNAnalyzer.DataModel.Interfaces
{
    public interface IMaxPowerPinsCurrentCriteriaSource
    {
        public double MaxPowerPinsCurrentCriteria { get; set; }
    }
}
