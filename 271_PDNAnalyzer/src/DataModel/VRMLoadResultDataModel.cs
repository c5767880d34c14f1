/*
 * Load result for a voltage regulator. It reads the regulator back from the inherited ComponentPin
 * by cast, reports zero for Value, MinVoltage and MaxVoltage, and stores an ActualPower supplied
 * by the caller. Its reference designators combine the regulator's input-load and reference-load
 * components.
 */
namespace PDNAnalyzer.DataModel
{
    using Contracts.DataModel;
    using Contracts.Helpers;

    internal abstract class VRMLoadResultDataModel : LoadResultDataModel, IVoltageRegulatorLoadResultDataModel
    {
        public IVoltageRegulatorDataModel VrmModel
        {
            get
            {
                // An explicit cast, so it throws InvalidCastException when ComponentPin holds a
                // model that is not a voltage regulator; a null passes through as null.
                return (IVoltageRegulatorDataModel)this.ComponentPin;
            }
        }

        public override double Value
        {
            get
            {
                return 0.0;
            }
        }

        public override double MinVoltage
        {
            get
            {
                return 0.0;
            }
        }

        public override double MaxVoltage
        {
            get
            {
                return 0.0;
            }
        }

        public double ActualPower { get; set; }

        public override string ReferenceDesignators
        {
            get
            {
                return StringHelper.GetReferenceDesignators(this.VrmModel.LoadIn.Component.Designator, this.VrmModel.LoadRef.Component.Designator);
            }
        }
    }
}
