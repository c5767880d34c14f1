/*
 * Declares a readable and writable MaxCurrentCriteria value for implementers.
 */
namespace PDNAnalyzer.DataModel.Interfaces
{
    public interface IMaxCurrentCriteriaSource
    {
        public double MaxCurrentCriteria { get; set; }
    }
}
