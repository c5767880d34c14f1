/*
 * Builds a table listing each source, load and series element of one network with its pins, model
 * parameters and limits. The constructor pulls these results from the simulator's network result,
 * in that type order, and writes one row per result. Each column comes from a matching Extract
 * helper. Numeric helpers return null when a value doesn't apply to that result type, and
 * TryToGetStringFromDouble turns that null into an empty cell. GetPinsStr formats a pin group as a
 * component-prefixed list.
 */
using PDNA.DataModel;
using PDNA.DataModel.ResultDataModel;
using PDNAnalyzer.Source_Code;
using System.Collections.Generic;
using System.Linq;
using PDNA.Common;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    public partial class ResultTableNetworkDetailsComponentDefinitionSummary : ResultTable 
    {
        public ResultTableNetworkDetailsComponentDefinitionSummary(SimulatorManager simulator, NetworkModel network, string tableId) : base(simulator, tableId)
        {
            // The header has 19 columns and each row below adds 19 items in the same order, so
            // adding, removing or moving a column means changing both places together.
            Header = new Line("ID", "Ref Des", "Type", "In+ Pins", "In- Pins", "Out+ Pins", "Out- Pins", "S+", "S-", "Vout (V)", "Efficiency (%)", "Ibias (A)", "Resistance", "Load Current (A)", "Vmin", "Vmax", "Iout max (A)", "PD max (W)", "Pin Current max (A)");

            NetworkResult networkResult = simulator.SimulateResult.GetNetworkResult(network);
            // Rows come out grouped as all sources, then all loads, then all series elements, each
            // group in the order the network result returns it.
            List<CompPinResult> cprs = networkResult.GetAllResultsByTypes<SourceResult>().Cast<CompPinResult>().ToList();
            cprs.AddRange(networkResult.GetAllResultsByTypes<LoadResult>().Cast<CompPinResult>().ToList());
            cprs.AddRange(networkResult.GetAllResultsByTypes<SeriesElementResult>().Cast<CompPinResult>().ToList());
            foreach (CompPinResult cpr in cprs)
            {
                // Each result gets its own row, and its cells are appended left to right to match
                // the header.
                Line currentLine = AddLine();
                currentLine.AddItems(new Item(cpr.ID));
                currentLine.AddItems(new Item(cpr.GetRefDes()));
                currentLine.AddItems(new Item(cpr.ModelType));
                currentLine.AddItems(new Item(ExtractInPlusPins(cpr)));
                currentLine.AddItems(new Item(ExtractInMinusPins(cpr)));
                currentLine.AddItems(new Item(ExtractOutPlusPins(cpr)));
                currentLine.AddItems(new Item(ExtractOutMinusPins(cpr)));
                currentLine.AddItems(new Item(ExtractSPlusPins(cpr)));
                currentLine.AddItems(new Item(ExtractSMinusPins(cpr)));
                currentLine.AddItems(new Item(TryToGetStringFromDouble(ExtractVout(cpr))));
                currentLine.AddItems(new Item(TryToGetStringFromDouble(ExtractEfficiency(cpr))));
                currentLine.AddItems(new Item(TryToGetStringFromDouble(ExtractBias(cpr))));
                currentLine.AddItems(new Item(TryToGetStringFromDouble(ExtractResistance(cpr))));
                currentLine.AddItems(new Item(TryToGetStringFromDouble(ExtractLoadCurrent(cpr))));
                currentLine.AddItems(new Item(TryToGetStringFromDouble(ExtractVMin(cpr))));
                currentLine.AddItems(new Item(TryToGetStringFromDouble(ExtractVMax(cpr))));
                currentLine.AddItems(new Item(TryToGetStringFromDouble(ExtractIOut(cpr))));
                currentLine.AddItems(new Item(TryToGetStringFromDouble(ExtractPDMax(cpr))));
                currentLine.AddItems(new Item(TryToGetStringFromDouble(ExtractPinCurrentMax(cpr))));
            }
        }

        /// <summary>
        /// Only resistor loads and series elements have a resistance, read from the result's pin
        /// model cast to the matching model class. Every other type returns null and shows an empty
        /// Resistance cell.
        /// </summary>
        double? ExtractResistance(CompPinResult cpr)
        {
            if (cpr is ResistorLoadResult)
            {
                return ((cpr as ResistorLoadResult).PinModel as ResisterLoadModel).ResistanceParameter;
            }
            if (cpr is SeriesElementResult)
            {
                return ((cpr as SeriesElementResult).PinModel as SeriesElementModel).ResistanceParameter;
            }
            return null;
        }

        /// <summary>
        /// Minimum voltage exists only for current loads and resistor loads; sources and series
        /// elements get null and a blank cell. ExtractVMax follows the same rule for the maximum.
        /// </summary>
        double? ExtractVMin(CompPinResult cpr)
        {
            if (cpr is CurrentLoadResult)
            {
                return (cpr as CurrentLoadResult).GetMinVoltage();
            }
            if (cpr is ResistorLoadResult)
            {
                return (cpr as ResistorLoadResult).GetMinVoltage();
            }
            return null;
        }

        double? ExtractVMax(CompPinResult cpr)
        {
            if (cpr is CurrentLoadResult)
            {
                return (cpr as CurrentLoadResult).GetMaxVoltage();
            }
            if (cpr is ResistorLoadResult)
            {
                return (cpr as ResistorLoadResult).GetMaxVoltage();
            }
            return null;
        }

        /// <summary>
        /// Null becomes an empty string rather than zero, so inapplicable values stay blank. Other
        /// values are formatted by StringUtils.DoubleToEngineerString with DefaultSignificantCount.
        /// </summary>
        string TryToGetStringFromDouble(double? dbl)
        {
            if (dbl == null)
            {
                return "";
            }
            return StringUtils.DoubleToEngineerString((double)dbl, DefaultSignificantCount);
        }

        /// <summary>
        /// Returns an empty string for null or empty input. Otherwise the pin designators are
        /// deduplicated in first-seen order, grouped by StringUtils.GroupDesignators and prefixed
        /// with the first pin's component designator and a dash. For example, pins 3, 1, 3 of U5
        /// give "U5-" followed by the grouping of 3 and 1. Only the first pin's component supplies
        /// the prefix.
        /// </summary>
        string GetPinsStr(IEnumerable<PinObject> pins)
        {
            if (pins == null || pins.Count() == 0)
            {
                return "";
            }
            List<string> designators = new List<string>(pins.Count());
            foreach (PinObject pin in pins)
            {
                designators.Add(pin.Designator);
            }
            string pinNumbers = StringUtils.GroupDesignators(designators.Distinct().ToList());
            return pins.FirstOrDefault().Component.Designator + "-" + pinNumbers;
        }
    }
}
