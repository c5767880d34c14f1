/*
 * Abstract base for regulator models holding input and output networks, Voltage, Resistance and
 * current criteria, with Resistance defaulting to 100 and both maximum current criteria to 10;
 * subclasses decide which terminals fill the source and load roles.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.DataModel.Interfaces;

namespace PDNAnalyzer.DataModel
{
    internal abstract class VoltageRegulatorDataModel : ComponentPinDataModel, IVoltageRegulatorDataModel, IResistanceSource, IMaxCurrentCriteriaSource, IMaxPowerPinsCurrentCriteriaSource, IVoltageSource
    {
        public abstract ITerminalDataModel SourceOut { get; }

        public abstract ITerminalDataModel SourceRef { get; }

        public abstract ITerminalDataModel LoadIn { get; }

        public abstract ITerminalDataModel LoadRef { get; }

        public INetworkDataModel InNetwork { get; set; }

        public INetworkDataModel OutNetwork { get; set; }

        public double Voltage { get; set; }

        public double Resistance { get; set; } = 100;

        public double MaxCurrentCriteria { get; set; } = 10;

        public double MaxPowerPinsCurrentCriteria { get; set; } = 10;

        public double MaxGndPinsCurrentCriteria { get; set; }

        /// <summary>
        /// Without overrides IsIterative and IsStabilized are false and ChangeRatio is 0.
        /// </summary>
        public virtual bool IsIterative { get; }

        public virtual bool IsStabilized { get; }

        public virtual double ChangeRatio { get; }

        /// <summary>
        /// Requires both networks and all four role terminals to exist, and each terminal must pass
        /// its own IsValid check.
        /// </summary>
        public override bool IsValid => InNetwork is not null &&
                                        OutNetwork is not null &&
                                        SourceOut is not null && SourceOut.IsValid &&
                                        SourceRef is not null && SourceRef.IsValid &&
                                        LoadIn is not null && LoadIn.IsValid &&
                                        LoadRef is not null && LoadRef.IsValid;
    }
}
