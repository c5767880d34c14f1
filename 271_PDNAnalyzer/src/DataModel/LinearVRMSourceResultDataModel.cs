/*
 * Source-side result record for a linear regulator: output voltage and the current criteria come
 * from the wrapped regulator, the caller fills in measured power dissipation and margins, and the
 * overall pass combines the inherited check with a dissipation limit.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Properties;
using System;

namespace PDNAnalyzer.DataModel
{
    internal class LinearVRMSourceResultDataModel : SourceResultDataModel, ILinearVRMSourceResultDataModel
    {
        public LinearVRMSourceResultDataModel(ILinearVoltageRegulatorDataModel linearVRMSource)
        {
            ComponentPin = linearVRMSource;
        }

        public override string ModelTypeName => Resources.DataModel_CompPin_ModelType_Linear;

        public ILinearVoltageRegulatorDataModel LinearVRM => (ILinearVoltageRegulatorDataModel)ComponentPin;

        public double MaxPowerDissipationCriteria => LinearVRM.MaxPowerDissipationCriteria;

        public override double OutputVoltageSettings => LinearVRM.Voltage;

        public override double MaxCurrentCriteria => LinearVRM.MaxCurrentCriteria;

        public override double MaxPinCurrentCriteria => LinearVRM.MaxPowerPinsCurrentCriteria;

        public double ActualPowerDissipation { get; set; }

        public double PowerMargin { get; set; }

        public double PowerMarginInPercent { get; set; }

        /// <summary>
        /// A criterion whose magnitude is within double.Epsilon counts as unset and passes;
        /// otherwise actual dissipation must be strictly below it, so a limit of 1.5 with 1.5
        /// actual fails.
        /// </summary>
        public bool IsPassPowerDissipationCriteria => !(Math.Abs(LinearVRM.MaxPowerDissipationCriteria) > double.Epsilon) || ActualPowerDissipation < MaxPowerDissipationCriteria;

        public override string ReferenceDesignators => this.LinearVRM.OutTerminal.Component.Designator.GetReferenceDesignators(this.LinearVRM.RefTerminal.Component.Designator);

        public override bool IsPassCriteria => base.IsPassCriteria && IsPassPowerDissipationCriteria;
    }
}
