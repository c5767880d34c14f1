/*
 * Load result for a resistor model. The power terminal serves as the load input and the ground
 * terminal as the reference in the shared LoadResult calculation. The voltage limits, resistance
 * and designators come straight from the model.
 */
using PDNA.DataModel;

namespace PDNA.DataModel
{
    public class ResistorLoadResult : LoadResult
    {
        public ResistorLoadResult(ResisterLoadModel resistorLoad)
        {
            PinModel = resistorLoad;
            this.ModelType = "Resistor";
        }

        private ResisterLoadModel ResisterLoad => (ResisterLoadModel)PinModel;

        public override void AnalyzeResult(System.Collections.Generic.IEnumerable<VirtualPinResult> pinResults)
        {
            Calculate(pinResults, ResisterLoad.PowerTerminal, ResisterLoad.GroundTerminal);
        }

        public override double GetMaxVoltage()
        {
            // LoadResult treats a zero limit as unset.
            return ResisterLoad.MaxVoltageCriteria;
        }

        public override double GetMinVoltage()
        {
            return ResisterLoad.MinVoltageCriteria;
        }

        public override string GetRefDes()
        {
            return GetRefDes(ResisterLoad.PwrComponent.Designator, ResisterLoad.RefComponent.Designator);
        }

        public override double GetValue()
        {
            return ResisterLoad.ResistanceParameter;
        }
    }
}
