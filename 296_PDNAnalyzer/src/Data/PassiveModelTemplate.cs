/*
 * Pairs a pin model template with an enable flag and resistance.
 */
namespace PDNAnalyzer.Data
{
    class PassiveModelTemplate
    {
        public PinModelTemplate PinModel { get; set; }
        public bool Enable { get; set; }
        public double Resistance { get; set; }
    }
}
