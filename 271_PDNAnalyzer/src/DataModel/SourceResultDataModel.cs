/*
 * Holds a voltage source's simulated output figures and checks them against limits that each
 * concrete subclass supplies through the three abstract criteria properties. The overall pass
 * result needs both the whole-source current check and the per-pin current check to pass.
 */
using System;
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel
{
    internal abstract class SourceResultDataModel : ComponentPinResultDataModel, ISourceResultDataModel
    {
        #region METHODS

        #region ISourceResultDataModel

        public abstract double OutputVoltageSettings { get; }

        public abstract double MaxCurrentCriteria { get; }

        public abstract double MaxPinCurrentCriteria { get; }

        #endregion ISourceResultDataModel

        #region IComponentPinResultDataModel

        /// <summary>
        /// Each check can pass on its own when its limit is zero, so a source with no limits always
        /// passes.
        /// </summary>
        public override bool IsPassCriteria => IsPassMaxCurrentCriteria && IsPassMaxPinCurrentCriteria;

        #endregion IComponentPinResultDataModel

        public double ActualOutputVoltage { get; set; }

        public double ActualOutputCurrent { get; set; }

        public double ActualMaxPinCurrent { get; set; }

        public double CurrentMargin { get; set; }

        public double CurrentMarginInPercent { get; set; }

        public double PinCurrentMargin { get; set; }

        public double PinCurrentMarginInPercent { get; set; }

        /// <summary>
        /// Uses the configured voltage, not the measured one; subclasses may override this.
        /// </summary>
        public virtual double OutputPower => OutputVoltageSettings * ActualOutputCurrent;

        /// <summary>
        /// A limit with magnitude at most double.Epsilon counts as unset; otherwise, for example,
        /// 3.2 A against a 3.0 A limit fails.
        /// </summary>
        public bool IsPassMaxCurrentCriteria => !(Math.Abs(MaxCurrentCriteria) > double.Epsilon) || ActualOutputCurrent <= MaxCurrentCriteria;

        public bool IsPassMaxPinCurrentCriteria => !(Math.Abs(MaxPinCurrentCriteria) > double.Epsilon) || ActualMaxPinCurrent <= MaxPinCurrentCriteria;

        #endregion METHODS
    }
}
