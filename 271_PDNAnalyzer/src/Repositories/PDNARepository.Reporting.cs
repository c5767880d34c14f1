/*
 * Turns the simulation result of one network into flat string rows for reports: series element
 * performance, per-pin voltage and current of series elements, and a definition summary of
 * sources, loads and series elements. Each public method is a lazy iterator that looks up the
 * network result in the document's simulation results, yields nothing when there is none, filters
 * the component pin results by type and yields one row per match. The private Extract helpers
 * switch on the runtime result type to pick terminal pins or a numeric parameter, and return an
 * empty string or null for types that lack that field.
 */
using System.Collections.Generic;
using System.Linq;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Reporting;
using PDNAnalyzer.Helpers;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository
    {
        /// <summary>
        /// Builds one performance row per series element result. Because of yield, nothing here
        /// runs until the caller enumerates, so the network lookup happens at enumeration time and
        /// again on each new enumeration.
        /// </summary>
        public IEnumerable<ISeriesElementPerformanceSummary> GetSeriesElementPerformanceSummaryInfo(IPDNADocument document, INetworkDataModel networkDataModel)
        {
            var networkResult = document.SimulationResults.GetNetworkResult(networkDataModel);

            // A missing network result ends the sequence at once, so callers get an empty sequence
            // rather than null.
            if (networkResult == null)
                yield break;

            // OfType keeps only series element results and drops null entries; no sorting is
            // applied, so rows follow the order of ComponentPinResults.
            var seriesElementResultRowsUnsorted = networkResult.ComponentPinResults.OfType<ISeriesElementResultDataModel>();

            foreach (var seriesElementResultRow in seriesElementResultRowsUnsorted)
            {
                // The boolean pass flag is turned into report text by
                // ReportingHelper.IsPassedToString.
                var passed = seriesElementResultRow.IsPassCriteria;

                // RefDes joins the in- and out-terminal component designators through
                // StringHelper. Numbers are formatted with the shared significant-digit count.
                // When MaxCurrentCriteria is below 1e-12, including zero or negative values, the
                // absolute margin is shown as the infinity sign rather than a number. For example,
                // a criterion of 0 gives "∞", while 2.0 formats CurrentMargin as usual. The
                // percent margin goes through its own helper with no such check here.
                ISeriesElementPerformanceSummary seriesElementPerformanceSummaryItem = new SeriesElementPerformanceSummary
                {
                    RefDes = StringHelper.GetReferenceDesignators(seriesElementResultRow.SeriesElement.InTerminal.Component.Designator, seriesElementResultRow.SeriesElement.OutTerminal.Component.Designator),
                    Passed = ReportingHelper.IsPassedToString(passed),
                    Voltage = StringHelper.DoubleToEngineerString(seriesElementResultRow.VoltageParameter, ReportingHelper.DefaultSignificantCount),
                    Resistance = StringHelper.DoubleToEngineerString(seriesElementResultRow.ResistorParameter, ReportingHelper.DefaultSignificantCount),
                    MaxCurrent = StringHelper.DoubleToEngineerString(seriesElementResultRow.MaxCurrentCriteria, ReportingHelper.DefaultSignificantCount),
                    ActualCurrent = StringHelper.DoubleToEngineerString(seriesElementResultRow.ActualCurrent, ReportingHelper.DefaultSignificantCount),
                    MarginAbsolute = seriesElementResultRow.MaxCurrentCriteria < 0.000000000001 ? "\u221e" : StringHelper.DoubleToEngineerString(seriesElementResultRow.CurrentMargin, ReportingHelper.DefaultSignificantCount),
                    MarginPercent = ReportingHelper.PrepareMarginInPercent(seriesElementResultRow.CurrentMarginInPercent),
                    ActualVoltageDrop = StringHelper.DoubleToEngineerString(seriesElementResultRow.ActualVoltage, ReportingHelper.DefaultSignificantCount)
                };

                // Each row is handed out as soon as it is built, so a caller that stops early
                // never touches the remaining results.
                yield return seriesElementPerformanceSummaryItem;
            }
        }

        /// <summary>
        /// Yields one row per pin of each series element, with the terminal, component designator,
        /// pin designator and the pin's simulated voltage and current.
        /// </summary>
        public IEnumerable<ISeriesElementPinVoltageCurrentDetails> GetSeriesElementPinVoltageCurrentDetailsInfo(IPDNADocument document, INetworkDataModel networkDataModel)
        {
            var networkResult = document.SimulationResults.GetNetworkResult(networkDataModel);

            if (networkResult == null)
                yield break;

            // The filter is on the concrete SeriesElementResultDataModel class, not the interface
            // used elsewhere in this class. Other implementations of ISeriesElementResultDataModel
            // produce no rows here, and PinDetailResults is read from the class.
            var seriesElementResults = networkResult.ComponentPinResults.OfType<SeriesElementResultDataModel>();

            foreach (var seriesElementResult in seriesElementResults)
            {
                // A series element whose PinDetailResults is empty contributes no rows.
                foreach (var pinDetailResult in seriesElementResult.PinDetailResults)
                {
                    // RefDes here comes from the component owning the individual pin, not from the
                    // in/out terminal pair used in the performance summary.
                    var seriesElementPerformanceSummaryItem = new SeriesElementPinVoltageCurrentDetails
                    {
                        Terminal = pinDetailResult.Terminal,
                        RefDes = pinDetailResult.PinResult.Pin.Component.Designator,
                        Pin = pinDetailResult.PinResult.Pin.Designator,
                        PinVoltage = StringHelper.DoubleToEngineerString(pinDetailResult.PinResult.Voltage, ReportingHelper.DefaultSignificantCount),
                        PinCurrent = StringHelper.DoubleToEngineerString(pinDetailResult.PinResult.Current, ReportingHelper.DefaultSignificantCount)
                    };
                    // Rows come out grouped by series element, in that element's pin detail order.
                    yield return seriesElementPerformanceSummaryItem;
                }
            }
        }

        /// <summary>
        /// Builds one definition row per source, load and series element, with pin lists per
        /// terminal role and the component's configured parameters.
        /// </summary>
        public IEnumerable<IComponentDefinitionSummary> GetComponentDefinitionSummaryInfo(IPDNADocument document, INetworkDataModel networkDataModel)
        {
            var networkResult = document.SimulationResults.GetNetworkResult(networkDataModel);

            if (networkResult == null)
                yield break;

            // Each group is cast to the common IComponentPinResultDataModel so the three groups
            // can share one list. ToList materialises them, so rows come in a fixed order: all
            // sources, then all loads, then all series elements.
            var sources = networkResult.ComponentPinResults.OfType<ISourceResultDataModel>().Cast<IComponentPinResultDataModel>().ToList();

            var loads = networkResult.ComponentPinResults.OfType<ILoadResultDataModel>().Cast<IComponentPinResultDataModel>().ToList();
            // A result implementing more than one of the three interfaces is added once per group
            // it matches and so produces more than one row.
            sources.AddRange(loads);

            var others = networkResult.ComponentPinResults.OfType<ISeriesElementResultDataModel>().Cast<IComponentPinResultDataModel>().ToList();
            sources.AddRange(others);

            foreach (var componentResult in sources)
            {
                // Every Extract helper is called for every component. Fields that do not apply to
                // a type get an empty string from the pin helpers or null from the numeric
                // helpers, and those nulls go to ReportingHelper.TryToGetStringFromDouble for
                // formatting.
                var compDefinitionSummaryItem = new ComponentDefinitionSummary
                {
                    RefDes = componentResult.ReferenceDesignators,
                    Type = componentResult.ModelTypeName,

                    InPlusPins = ExtractInPlusPins(componentResult),
                    InMinusPins = ExtractInMinusPins(componentResult),

                    OutPlusPins = ExtractOutPlusPins(componentResult),
                    OutMinusPins = ExtractOutMinusPins(componentResult),
                    SPlus = ExtractSPlusPins(componentResult),
                    SMinus = ExtractSMinusPins(componentResult),

                    Vout = ReportingHelper.TryToGetStringFromDouble(ExtractVout(componentResult)),
                    Efficiency = ReportingHelper.TryToGetStringFromDouble(ExtractEfficiency(componentResult)),
                    Ibias = ReportingHelper.TryToGetStringFromDouble(ExtractBias(componentResult)),
                    Resistance = ReportingHelper.TryToGetStringFromDouble(ExtractResistance(componentResult)),
                    LoadCurrent = ReportingHelper.TryToGetStringFromDouble(ExtractLoadCurrent(componentResult)),

                    VMin = ReportingHelper.TryToGetStringFromDouble(ExtractVMin(componentResult)),
                    VMax = ReportingHelper.TryToGetStringFromDouble(ExtractVMax(componentResult)),
                    IOutMax = ReportingHelper.TryToGetStringFromDouble(ExtractIOut(componentResult)),
                    PDMax = ReportingHelper.TryToGetStringFromDouble(ExtractPDMax(componentResult)),
                    PinCurrentMax = ReportingHelper.TryToGetStringFromDouble(ExtractPinCurrentMax(componentResult))
                };
                yield return compDefinitionSummaryItem;
            }
        }

        /// <summary>
        /// Returns the input-side pins as text. For linear VRMs and series elements this is the In
        /// terminal, for current and resistor loads the power pins, and for switched-mode VRMs the
        /// InPlus terminal. Cases are tested top to bottom and the first match wins.
        /// </summary>
        private string ExtractInPlusPins(IComponentPinResultDataModel componentPinResult)
        {
            switch (componentPinResult)
            {
                case ILinearVRMLoadResultDataModel linearVRMLoadResult:
                    return ReportingHelper.GetPinsString(linearVRMLoadResult.LinearVRM.InTerminal.Pins);

                case ILinearVRMSourceResultDataModel linearVRMSourceResult:
                    return ReportingHelper.GetPinsString(linearVRMSourceResult.LinearVRM.InTerminal.Pins);

                case ISeriesElementResultDataModel seriesElementResult:
                    return ReportingHelper.GetPinsString(seriesElementResult.SeriesElement.InTerminal.Pins);

                case ICurrentLoadResultDataModel currentLoadResult:
                    // Current and resistor loads expose their power pins through
                    // IPowerGroundComponentPinDataModel, so the load object is cast to that
                    // interface. A load object that did not implement it would throw
                    // InvalidCastException.
                    return ReportingHelper.GetPinsString(((IPowerGroundComponentPinDataModel)currentLoadResult.CurrentLoad).PowerPins);

                case IResistorLoadResultDataModel resistorLoadResult:
                    return ReportingHelper.GetPinsString(((IPowerGroundComponentPinDataModel)resistorLoadResult.ResistorLoad).PowerPins);

                case ISwitchedModeSenseVRMLoadResultDataModel switchedModeSenseVRMLoadResult:
                    return ReportingHelper.GetPinsString(switchedModeSenseVRMLoadResult.SwitchedModeSenseVRM.InPlusTerminal.Pins);

                case ISwitchedModeVRMLoadResultDataModel switchedModeVRMLoadResult:
                    return ReportingHelper.GetPinsString(switchedModeVRMLoadResult.SwitchedModeVRM.InPlusTerminal.Pins);
            }
            // Voltage sources and any type not listed have no input-plus pins and get an empty
            // string.
            return string.Empty;
        }

        /// <summary>
        /// Returns the input return-side pins. Linear VRMs use their Ref terminal, switched-mode
        /// VRMs their InMinus terminal, and current and resistor loads their ground pins. Series
        /// elements fall through to an empty string.
        /// </summary>
        private string ExtractInMinusPins(IComponentPinResultDataModel componentPinResult)
        {
            switch (componentPinResult)
            {
                case ILinearVRMLoadResultDataModel linearVRMLoadResult:
                    return ReportingHelper.GetPinsString(linearVRMLoadResult.LinearVRM.RefTerminal.Pins);

                case ILinearVRMSourceResultDataModel linearVRMSourceResult:
                    return ReportingHelper.GetPinsString(linearVRMSourceResult.LinearVRM.RefTerminal.Pins);

                case ISwitchedModeSenseVRMLoadResultDataModel switchedModeSenseVRMLoadResult:
                    return ReportingHelper.GetPinsString(switchedModeSenseVRMLoadResult.SwitchedModeSenseVRM.InMinusTerminal.Pins);

                case ISwitchedModeVRMLoadResultDataModel switchedModeVRMLoadResult:
                    return ReportingHelper.GetPinsString(switchedModeVRMLoadResult.SwitchedModeVRM.InMinusTerminal.Pins);

                case ICurrentLoadResultDataModel currentLoadResult:
                    return ReportingHelper.GetPinsString(((IPowerGroundComponentPinDataModel)currentLoadResult.CurrentLoad).GroundPins);

                case IResistorLoadResultDataModel resistorLoadResult:
                    return ReportingHelper.GetPinsString(((IPowerGroundComponentPinDataModel)resistorLoadResult.ResistorLoad).GroundPins);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the output-side pins. A voltage source reports its power pins, reached through
        /// the power/ground cast. Regulators and series elements report their Out or OutPlus
        /// terminal. Loads have no output and get an empty string.
        /// </summary>
        private string ExtractOutPlusPins(IComponentPinResultDataModel componentPinResult)
        {
            switch (componentPinResult)
            {
                case IVoltageSourceResultDataModel voltageLoadResult:
                    return ReportingHelper.GetPinsString(((IPowerGroundComponentPinDataModel)voltageLoadResult.VoltageSource).PowerPins);

                case ILinearVRMLoadResultDataModel linearVRMLoadResult:
                    return ReportingHelper.GetPinsString(linearVRMLoadResult.LinearVRM.OutTerminal.Pins);

                case ILinearVRMSourceResultDataModel linearVRMSourceResult:
                    return ReportingHelper.GetPinsString(linearVRMSourceResult.LinearVRM.OutTerminal.Pins);

                case ISeriesElementResultDataModel seriesElementResult:
                    return ReportingHelper.GetPinsString(seriesElementResult.SeriesElement.OutTerminal.Pins);

                case ISwitchedModeSenseVRMLoadResultDataModel switchedModeSenseVRMLoadResult:
                    return ReportingHelper.GetPinsString(switchedModeSenseVRMLoadResult.SwitchedModeSenseVRM.OutPlusTerminal.Pins);

                case ISwitchedModeVRMLoadResultDataModel switchedModeVRMLoadResult:
                    return ReportingHelper.GetPinsString(switchedModeVRMLoadResult.SwitchedModeVRM.OutPlusTerminal.Pins);
            }
            return string.Empty;
        }

        /// <summary>
        /// Only voltage sources, through their ground pins, and switched-mode VRMs, through
        /// OutMinus, have an output return. Linear VRMs, series elements and loads yield an empty
        /// string.
        /// </summary>
        private string ExtractOutMinusPins(IComponentPinResultDataModel componentPinResult)
        {
            switch (componentPinResult)
            {
                case IVoltageSourceResultDataModel voltageLoadResult:
                    return ReportingHelper.GetPinsString(((IPowerGroundComponentPinDataModel)voltageLoadResult.VoltageSource).GroundPins);

                case ISwitchedModeSenseVRMLoadResultDataModel switchedModeSenseVRMLoadResult:
                    return ReportingHelper.GetPinsString(switchedModeSenseVRMLoadResult.SwitchedModeSenseVRM.OutMinusTerminal.Pins);

                case ISwitchedModeVRMLoadResultDataModel switchedModeVRMLoadResult:
                    return ReportingHelper.GetPinsString(switchedModeVRMLoadResult.SwitchedModeVRM.OutMinusTerminal.Pins);
            }
            return string.Empty;
        }

        /// <summary>
        /// Sense-plus pins exist only on the sense-capable switched-mode VRM; every other type
        /// gives an empty string.
        /// </summary>
        private string ExtractSPlusPins(IComponentPinResultDataModel componentPinResult)
        {
            switch (componentPinResult)
            {
                case ISwitchedModeSenseVRMLoadResultDataModel switchedModeSenseVRMLoadResult:
                    return ReportingHelper.GetPinsString(switchedModeSenseVRMLoadResult.SwitchedModeSenseVRM.SensePlusTerminal.Pins);
            }
            return string.Empty;
        }

        /// <summary>
        /// Mirrors ExtractSPlusPins for the sense-minus terminal, again only for the sense-capable
        /// switched-mode VRM.
        /// </summary>
        private string ExtractSMinusPins(IComponentPinResultDataModel componentPinResult)
        {
            switch (componentPinResult)
            {
                case ISwitchedModeSenseVRMLoadResultDataModel switchedModeSenseVRMLoadResult:
                    return ReportingHelper.GetPinsString(switchedModeSenseVRMLoadResult.SwitchedModeSenseVRM.SenseMinusTerminal.Pins);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the configured output voltage. Regulators are read through
        /// IVoltageRegulatorDataModel, series elements through their own Voltage, and loads get
        /// null.
        /// </summary>
        private double? ExtractVout(IComponentPinResultDataModel componentPinResult)
        {
            switch (componentPinResult)
            {
                case IVoltageSourceResultDataModel voltageSourceResult:
                    return voltageSourceResult.VoltageSource.Voltage;

                case ILinearVRMLoadResultDataModel linearVRMLoadResult:
                    // The cast to IVoltageRegulatorDataModel is how each regulator result exposes
                    // its set voltage here; the same pattern repeats for every regulator case.
                    return ((IVoltageRegulatorDataModel)linearVRMLoadResult.LinearVRM).Voltage;

                case ILinearVRMSourceResultDataModel linearVRMSourceResult:
                    return ((IVoltageRegulatorDataModel)linearVRMSourceResult.LinearVRM).Voltage;

                case ISeriesElementResultDataModel seriesElementResult:
                    return seriesElementResult.SeriesElement.Voltage;

                case ISwitchedModeSenseVRMLoadResultDataModel switchedModeSenseVRMLoadResult:
                    return ((IVoltageRegulatorDataModel)switchedModeSenseVRMLoadResult.SwitchedModeSenseVRM).Voltage;

                case ISwitchedModeVRMLoadResultDataModel switchedModeVRMLoadResult:
                    return ((IVoltageRegulatorDataModel)switchedModeVRMLoadResult.SwitchedModeVRM).Voltage;
            }
            return null;
        }

        /// <summary>
        /// Only switched-mode VRMs, with or without sense pins, carry an efficiency; any other type
        /// gives null.
        /// </summary>
        private double? ExtractEfficiency(IComponentPinResultDataModel componentPinResult)
        {
            switch (componentPinResult)
            {
                case ISwitchedModeSenseVRMLoadResultDataModel switchedModeSenseVRMLoadResult:
                    return switchedModeSenseVRMLoadResult.SwitchedModeSenseVRM.Efficiency;

                case ISwitchedModeVRMLoadResultDataModel switchedModeVRMLoadResult:
                    return switchedModeVRMLoadResult.SwitchedModeVRM.Efficiency;
            }
            return null;
        }

        /// <summary>
        /// The bias column is filled from the linear VRM's quiescent current, for both its
        /// load-side and source-side results; other types give null.
        /// </summary>
        private double? ExtractBias(IComponentPinResultDataModel componentPinResult)
        {
            switch (componentPinResult)
            {
                case ILinearVRMLoadResultDataModel linearVRMLoadResult:
                    return linearVRMLoadResult.LinearVRM.QuiescentCurrent;

                case ILinearVRMSourceResultDataModel linearVRMSourceResult:
                    return linearVRMSourceResult.LinearVRM.QuiescentCurrent;
            }
            return null;
        }

        /// <summary>
        /// Resistance comes from resistor loads and series elements; regulators, sources and
        /// current loads give null.
        /// </summary>
        private double? ExtractResistance(IComponentPinResultDataModel componentPinResult)
        {
            switch (componentPinResult)
            {
                case IResistorLoadResultDataModel resistorLoadResult:
                    return resistorLoadResult.ResistorLoad.Resistance;

                case ISeriesElementResultDataModel seriesElementResult:
                    return seriesElementResult.SeriesElement.Resistance;
            }
            return null;
        }

        /// <summary>
        /// Load current is the configured LoadCurrent for current loads. For switched-mode VRMs it
        /// is their FixedCurrent, so a regulator shows the current it draws as a load. All other
        /// types give null.
        /// </summary>
        private double? ExtractLoadCurrent(IComponentPinResultDataModel componentPinResult)
        {
            switch (componentPinResult)
            {
                case ICurrentLoadResultDataModel currentLoadResult:
                    return currentLoadResult.CurrentLoad.LoadCurrent;

                case ISwitchedModeSenseVRMLoadResultDataModel switchedModeSenseVRMLoadResult:
                    return switchedModeSenseVRMLoadResult.SwitchedModeSenseVRM.FixedCurrent;

                case ISwitchedModeVRMLoadResultDataModel switchedModeVRMLoadResult:
                    return switchedModeVRMLoadResult.SwitchedModeVRM.FixedCurrent;
            }
            return null;
        }

        /// <summary>
        /// Minimum voltage criterion, read through IPowerGroundLoadComponentPinDataModel, only for
        /// current and resistor loads; sources, regulators and series elements give null.
        /// </summary>
        private double? ExtractVMin(IComponentPinResultDataModel componentPinResult)
        {
            switch (componentPinResult)
            {
                case ICurrentLoadResultDataModel currentLoadResult:
                    return ((IPowerGroundLoadComponentPinDataModel)currentLoadResult.CurrentLoad).MinVoltageCriteria;

                case IResistorLoadResultDataModel resistorLoadResult:
                    return ((IPowerGroundLoadComponentPinDataModel)resistorLoadResult.ResistorLoad).MinVoltageCriteria;
            }
            return null;
        }

        /// <summary>
        /// Maximum voltage criterion with the same scope and cast as ExtractVMin, so both columns
        /// are filled for the same rows.
        /// </summary>
        private double? ExtractVMax(IComponentPinResultDataModel componentPinResult)
        {
            switch (componentPinResult)
            {
                case ICurrentLoadResultDataModel currentLoadResult:
                    return ((IPowerGroundLoadComponentPinDataModel)currentLoadResult.CurrentLoad).MaxVoltageCriteria;

                case IResistorLoadResultDataModel resistorLoadResult:
                    return ((IPowerGroundLoadComponentPinDataModel)resistorLoadResult.ResistorLoad).MaxVoltageCriteria;
            }
            return null;
        }
    }
}
