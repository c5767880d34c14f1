using PDNA.DataModel;
using PDNA.DataModel.ResultDataModel;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    public partial class ResultTableNetworkDetailsComponentDefinitionSummary
    {
        // The cells each component's row reads from its model (this half of the class was not in the
        // tree; written from the row's columns, after the other analyzer's component summary, part
        // 271): a regulator's load side is its input, its source side its output. An empty text or
        // null is a cell that does not apply to the component.

        string ExtractInPlusPins(CompPinResult cpr)
        {
            switch (cpr.PinModel)
            {
                case LinearVRMModel linear: return GetPinsStr(linear.InTerminal?.Pins);
                case SeriesElementModel series: return GetPinsStr(series.InTerminal?.Pins);
                case PowerGroundLoadCompPinModel load: return GetPinsStr(load.PowerPins);
                case SwitchedModeVRMModelBase smps when cpr is LoadResult: return GetPinsStr(smps.InPlusTerminal?.Pins);
            }
            return "";
        }

        string ExtractInMinusPins(CompPinResult cpr)
        {
            switch (cpr.PinModel)
            {
                case LinearVRMModel linear: return GetPinsStr(linear.RefTerminal?.Pins);
                case PowerGroundLoadCompPinModel load: return GetPinsStr(load.GroundPins);
                case SwitchedModeVRMModelBase smps when cpr is LoadResult: return GetPinsStr(smps.InMinusTerminal?.Pins);
            }
            return "";
        }

        string ExtractOutPlusPins(CompPinResult cpr)
        {
            switch (cpr.PinModel)
            {
                case BatterySourceModel source: return GetPinsStr(source.PowerPins);
                case LinearVRMModel linear: return GetPinsStr(linear.OutTerminal?.Pins);
                case SeriesElementModel series: return GetPinsStr(series.OutTerminal?.Pins);
                case SwitchedModeVRMModelBase smps when cpr is LoadResult: return GetPinsStr(smps.OutPlusTerminal?.Pins);
            }
            return "";
        }

        string ExtractOutMinusPins(CompPinResult cpr)
        {
            switch (cpr.PinModel)
            {
                case BatterySourceModel source: return GetPinsStr(source.GroundPins);
                case SwitchedModeVRMModelBase smps when cpr is LoadResult: return GetPinsStr(smps.OutMinusTerminal?.Pins);
            }
            return "";
        }

        string ExtractSPlusPins(CompPinResult cpr)
        {
            return cpr.PinModel is SwitchedModeSenseVRMModel sense && cpr is LoadResult ? GetPinsStr(sense.SensePlusTerminal?.Pins) : "";
        }

        string ExtractSMinusPins(CompPinResult cpr)
        {
            return cpr.PinModel is SwitchedModeSenseVRMModel sense && cpr is LoadResult ? GetPinsStr(sense.SenseMinusTerminal?.Pins) : "";
        }

        double? ExtractVout(CompPinResult cpr)
        {
            switch (cpr.PinModel)
            {
                case BatterySourceModel source: return source.VoltageParameter;
                case LinearVRMModel linear: return linear.VoltageParameter;
                case SeriesElementModel series: return series.VoltageParameter;
                case SwitchedModeVRMModelBase smps when cpr is LoadResult: return smps.VoltageParameter;
            }
            return null;
        }

        double? ExtractEfficiency(CompPinResult cpr)
        {
            return cpr.PinModel is SwitchedModeVRMModelBase smps && cpr is LoadResult ? smps.EfficiencyParameter : (double?)null;
        }

        double? ExtractBias(CompPinResult cpr)
        {
            return cpr.PinModel is LinearVRMModel linear ? linear.QuiescentCurrentParameter : (double?)null;
        }

        double? ExtractLoadCurrent(CompPinResult cpr)
        {
            switch (cpr.PinModel)
            {
                case CurrentLoadModel load: return load.LoadCurrentParameter;
                case SwitchedModeVRMModelBase smps when cpr is LoadResult: return smps.FixedCurrentParameter;
            }
            return null;
        }

        /// <summary>The current a source (a voltage source or a regulator's output) may give.</summary>
        double? ExtractIOut(CompPinResult cpr)
        {
            return cpr is SourceResult source ? source.GetMaxCurrentCriteria() : (double?)null;
        }

        /// <summary>The power a linear regulator may dissipate.</summary>
        double? ExtractPDMax(CompPinResult cpr)
        {
            return cpr is LinearVRMSourceResult linear ? linear.MaxPowerDissipationCriteria : (double?)null;
        }

        /// <summary>The current one pin of a source may carry.</summary>
        double? ExtractPinCurrentMax(CompPinResult cpr)
        {
            return cpr is SourceResult source ? source.GetMaxPinCurrentCriteria() : (double?)null;
        }
    }
}
