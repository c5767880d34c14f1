/*
 * Presents a resistor load as a load result, reading its value, voltage limits and designators
 * from the wrapped load.
 */
using PDNA.Simulation.Contracts.Keysight;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Properties;

namespace PDNAnalyzer.DataModel
{
    class ResistorLoadResultDataModel : LoadResultDataModel, IResistorLoadResultDataModel
    {
        public ResistorLoadResultDataModel(IResistorLoadDataModel resistorLoad)
        {
            // Kept in the base ComponentPin; ResistorLoad casts it back to the resistor type.
            ComponentPin = resistorLoad;
        }

        public override string ModelTypeName => Resources.DataModel_CompPin_ModelType_Resistor;

        public IResistorLoadDataModel ResistorLoad => (IResistorLoadDataModel)ComponentPin;

        /// <summary>
        /// These null-conditional reads return 0 when there is no load.
        /// </summary>
        public override double Value => ResistorLoad?.Resistance ?? 0;
        public override double MinVoltage => ResistorLoad?.MinVoltageCriteria ?? 0;
        public override double MaxVoltage => ResistorLoad?.MaxVoltageCriteria ?? 0;

        public override string ReferenceDesignators => StringHelper.GetReferenceDesignators(
                ResistorLoad?.PowerComponent?.Designator,
                ResistorLoad?.ReferenceComponent?.Designator);
    }
}
