/*
 * Declares a readable and writable Voltage value for implementers.
 */
namespace PDNAnalyzer.DataModel.Interfaces
{
    public interface IVoltageSource
    {
        public double Voltage { get; set; }
    }
}
