/*
 * Result record for a current load that reads the load current and its minimum and maximum voltage
 * criteria from the wrapped model, so the LoadResultDataModel pass check runs against that load's
 * own limits.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Properties;

namespace PDNAnalyzer.DataModel
{
    internal class CurrentLoadResultDataModel : LoadResultDataModel, ICurrentLoadResultDataModel
    {
        public CurrentLoadResultDataModel(ICurrentLoadDataModel currentLoad)
        {
            ComponentPin = currentLoad;
        }

        public override string ModelTypeName => Resources.DataModel_CompPin_ModelType_Current;

        /// <summary>
        /// The cast holds because the constructor stores an ICurrentLoadDataModel in ComponentPin.
        /// </summary>
        public ICurrentLoadDataModel CurrentLoad => (ICurrentLoadDataModel)ComponentPin;

        public override double Value => CurrentLoad.LoadCurrent;

        public override double MinVoltage => CurrentLoad.MinVoltageCriteria;

        public override double MaxVoltage => CurrentLoad.MaxVoltageCriteria;

        public double ActualAverageVoltage { get; set; }

        public bool IsNegativeCurrentLoad => CurrentLoad.LoadCurrent < 0;

        /// <summary>
        /// Built from the power component's designator together with the reference component's
        /// designator.
        /// </summary>
        public override string ReferenceDesignators => this.CurrentLoad.PowerComponent.Designator.GetReferenceDesignators(this.CurrentLoad.ReferenceComponent.Designator);
    }
}
