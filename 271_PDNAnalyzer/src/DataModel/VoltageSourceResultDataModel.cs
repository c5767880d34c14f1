/*
 * Source result for a battery-type voltage source. The constructor stores the source as the
 * inherited ComponentPin. Every override then reads back through the VoltageSource cast: output
 * voltage, maximum current, maximum power-pin current and reference designators built from the
 * power and reference components.
 */
namespace PDNAnalyzer.DataModel
{
    using Contracts.DataModel;
    using Contracts.Helpers;

    using Properties;

    internal class VoltageSourceResultDataModel : SourceResultDataModel, IVoltageSourceResultDataModel
    {
        public VoltageSourceResultDataModel(IBatterySourceDataModel voltageSource)
        {
            // Store the source first; every property below depends on ComponentPin holding it.
            this.ComponentPin = voltageSource;
        }

        public override string ModelTypeName
        {
            get
            {
                return Resources.DataModel_CompPin_ModelType_VoltageSource;
            }
        }

        public IBatterySourceDataModel VoltageSource
        {
            get
            {
                // Throws InvalidCastException if ComponentPin is later replaced by a model that is
                // not a battery source.
                return (IBatterySourceDataModel)this.ComponentPin;
            }
        }

        public override double OutputVoltageSettings
        {
            get
            {
                return this.VoltageSource.Voltage;
            }
        }

        public override double MaxCurrentCriteria
        {
            get
            {
                return this.VoltageSource.MaxCurrentCriteria;
            }
        }

        public override double MaxPinCurrentCriteria
        {
            get
            {
                // The pin-current limit reported here is the source's criterion for its power
                // pins.
                return this.VoltageSource.MaxPowerPinsCurrentCriteria;
            }
        }

        public override string ReferenceDesignators
        {
            get
            {
                return StringHelper.GetReferenceDesignators(this.VoltageSource.PowerComponent.Designator, this.VoltageSource.ReferenceComponent.Designator);
            }
        }
    }
}
