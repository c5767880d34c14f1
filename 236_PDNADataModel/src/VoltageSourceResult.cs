/*
 * Source result for a battery model. Its power terminal is measured as the output and its ground
 * terminal as the reference. The current limits, voltage setting and designators are read from the
 * model.
 */
namespace PDNA.DataModel
{
    public class VoltageSourceResult : SourceResult
    {
        private BatterySourceModel VoltageSource => (BatterySourceModel)PinModel;

        public VoltageSourceResult(BatterySourceModel voltageSource)
        {
            PinModel = voltageSource;
            ModelType = "Voltage Source";
        }

        public override void AnalyzeResult(System.Collections.Generic.IEnumerable<VirtualPinResult> pinResults)
        {
            // The shared Calculate fills voltage, current, margins and pin detail rows. No check
            // is added here, so the verdict is the base current checks.
            Calculate(pinResults, VoltageSource.PowerTerminal, VoltageSource.GroundTerminal);
        }

        public override double GetMaxCurrentCriteria()
        {
            return VoltageSource.MaxCurrentCriteria;
        }

        public override double GetMaxPinCurrentCriteria()
        {
            return VoltageSource.MaxPowerPinsCurrentCriteria;
        }

        public override double GetOutputVoltageSettings()
        {
            return VoltageSource.VoltageParameter;
        }

        public override string GetRefDes()
        {
            return GetRefDes(VoltageSource.PwrComponent.Designator, VoltageSource.RefComponent.Designator);
        }
    }
}
