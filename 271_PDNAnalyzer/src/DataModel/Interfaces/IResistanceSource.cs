/*
 * Declares a readable and writable Resistance value for implementers.
 */
namespace PDNAnalyzer.DataModel.Interfaces
{
    public interface IResistanceSource
    {
        public double Resistance { get; set; }
    }
}
