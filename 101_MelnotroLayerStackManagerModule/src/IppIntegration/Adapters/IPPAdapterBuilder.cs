/*
 * Builds flat adapter objects for the stackup, impedance, via span and drill span views from the
 * selected layer stack and the matching view model. Each Build overload creates its adapter with
 * Initializing set to true. It then copies stack properties, then stack-info totals, then the
 * settings shared by all view models, then the fields for the view's current selection.
 * Initializing is cleared in a finally block, so the flag is reset even if a copy throws. A null
 * stack, null stack info or null view model skips that step and leaves the adapter's defaults in
 * place.
 */
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.LayerStackManager;
using Melnotro.LayerStackManager.Integrations.Impedance;
using Melnotro.LayerStackManager.Integrations.ViaSpan;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Module.IppIntegration.Adapters.Impedance;
using Melnotro.LayerStackManager.Module.IppIntegration.Adapters.Spans;
using Melnotro.LayerStackManager.UI.ViewModels;

namespace Melnotro.LayerStackManager.Module.IppIntegration.Adapters;

public static class IPPAdapterBuilder
{
    /// <summary>
    /// Stackup overload: beyond the shared data, it adds only the selected layer id and the
    /// master-stack flag.
    /// </summary>
    public static StackupEntityAdapter Build(ILayerStack? selectedStack, StackupMainViewModel? viewModel)
    {
        var result = new StackupEntityAdapter
        {
            Initializing = true
        };
        
        try
        {
            if (selectedStack != null)
            {
                FillLayerStackData(result, selectedStack);
            }
            
            // Stack info is checked separately, so a stack without info still gets its name,
            // symmetry and flex data but no layer counts or thicknesses.
            if (selectedStack?.LayerStackInfo != null)
            {
                FillLayerStackInfoData(result, selectedStack.LayerStackInfo);
            }

            if (viewModel != null)
            {
                FillBaseViewModelData(result, viewModel);

                result.LayerId = viewModel.SelectedLayerId;
                // With no DocumentViewModel, ShowMasterStack is false; every overload sets this
                // flag the same way.
                result.ShowMasterStack = viewModel.DocumentViewModel?.ShowMasterStack ?? false;
            }
        }
        finally
        {
            result.Initializing = false;
        }

        return result;
    }

    /// <summary>
    /// Impedance overload: besides the shared data, it copies the selected transmission line and
    /// the selected impedance profile, either of which may be absent on its own.
    /// </summary>
    public static ImpedanceEntityAdapter Build(ILayerStack? selectedStack, ImpedanceMainViewModel? viewModel)
    {
        var result = new ImpedanceEntityAdapter
        {
            Initializing = true
        };
        
        try
        {
            if (selectedStack != null)
            {
                FillLayerStackData(result, selectedStack);
            }
            
            if (selectedStack?.LayerStackInfo != null)
            {
                FillLayerStackInfoData(result, selectedStack.LayerStackInfo);
            }

            if (viewModel != null)
            {
                FillBaseViewModelData(result, viewModel);

                // Calculation modes are copied into new CalculationModeItem objects. With no
                // selected transmission line, the list is an empty array rather than null.
                result.AvailableCalculationModes = viewModel.SelectedTransmissionLine != null 
                    ? viewModel.SelectedTransmissionLine.AvailableCalculationModes.Select(i => new CalculationModeItem
                    {
                        Value = i.Value,
                        DisplayName = i.DisplayName
                    }).ToArray()
                    : [];
                result.IsTransmissionLineEnabled = viewModel.SelectedTransmissionLine?.IsEnabled ?? false;
                // Without a selected line, CalcMode falls back to Impedance, unlike most other
                // line fields, which become null or false.
                result.CalcMode = viewModel.SelectedTransmissionLine?.CalcMode ?? TLCalculationMode.Impedance;
                // These two flags record which selections exist, because many fields below are
                // null both when nothing is selected and when the selected item's value is null.
                result.IsTransmissionLineSelected = viewModel.SelectedTransmissionLine != null;
                result.IsImpedanceProfileSelected = viewModel.SelectedImpedanceProfile != null;
                result.SourceImpedanceProfile = viewModel.SelectedImpedanceProfile?.SourceImpedanceProfile;
                result.SourceTransmissionLine = viewModel.SelectedTransmissionLine?.SourceTransmissionLine;
                // Impedance and ImpedanceCommon are read only when a line is selected; otherwise
                // both get the default ElectricResistanceValue.
                result.TransmissionImpedance = viewModel.SelectedTransmissionLine != null 
                    ? viewModel.SelectedTransmissionLine.Impedance 
                    : default(ElectricResistanceValue);
                result.TransmissionImpedanceCommon = viewModel.SelectedTransmissionLine != null
                    ? viewModel.SelectedTransmissionLine.ImpedanceCommon
                    : default(ElectricResistanceValue);
                result.TLConfig = viewModel.SelectedTransmissionLine?.TLConfig;
                result.CanEditImpedance = viewModel.SelectedTransmissionLine?.CanEditImpedance ?? false;
                result.EtchFactor = viewModel.SelectedTransmissionLine?.EtchFactor;
                result.ImpedanceError = viewModel.SelectedTransmissionLine?.ImpedanceError;
                result.TraceWidth = viewModel.SelectedTransmissionLine?.TraceWidth;
                result.CanEditWidth = viewModel.SelectedTransmissionLine?.CanEditWidth ?? false;
                result.CanEditTransmission = viewModel.SelectedTransmissionLine?.CanEdit ?? false;
                result.TraceGap = viewModel.SelectedTransmissionLine?.TraceGap;
                result.CanEditGap = viewModel.SelectedTransmissionLine?.CanEditGap ?? false;
                result.PropagationDelay = viewModel.SelectedTransmissionLine?.PropagationDelay;
                result.Inductance = viewModel.SelectedTransmissionLine?.Inductance;
                result.Capacitance = viewModel.SelectedTransmissionLine?.Capacitance;
                
                // Profile
                result.Name = viewModel.SelectedImpedanceProfile?.CustomName;
                // With no profile selected, Type follows the document mode: single-layer mode
                // gives Single, otherwise Differential.
                result.Type = viewModel.SelectedImpedanceProfile?.Type ?? (viewModel.Document.IsSingleLayerMode 
                    ? ImpedanceProfileType.Single 
                    : ImpedanceProfileType.Differential);
                
                // Impedance and Tolerance take their type defaults when no profile is selected.
                result.Impedance = viewModel.SelectedImpedanceProfile?.Impedance ?? default;
                result.Tolerance = viewModel.SelectedImpedanceProfile?.Tolerance ?? default;
                
                // The coated heights and the clearance come from the transmission line, not the
                // profile, and are null when no line is selected.
                result.CoatedHeight1 = viewModel.SelectedTransmissionLine?.CoatedHeight1;
                result.CoatedHeight2 = viewModel.SelectedTransmissionLine?.CoatedHeight2;
                result.ClearanceToPlane = viewModel.SelectedTransmissionLine?.ClearanceToPlane;
                
                result.ShowMasterStack = viewModel.DocumentViewModel?.ShowMasterStack ?? false;
            }
        }
        finally
        {
            result.Initializing = false;
        }
        
        return result;
    }

    public static ViaSpanEntityAdapter Build(ILayerStack? selectedStack, ViaSpansMainViewModel? viewModel)
    {
        var result = new ViaSpanEntityAdapter
        {
            Initializing = true
        };
        
        try
        {
            if (selectedStack != null)
            {
                FillLayerStackData(result, selectedStack);
            }
            
            if (selectedStack?.LayerStackInfo != null)
            {
                FillLayerStackInfoData(result, selectedStack.LayerStackInfo);
            }

            if (viewModel != null)
            {
                FillBaseViewModelData(result, viewModel);

                // Every via-span field below reads SelectedViaSpan. With none selected, the
                // booleans become false, ViaType takes its default and the rest become null.
                result.IsViaSpanSelected = viewModel.SelectedViaSpan != null;
                result.SourceViaSpan = viewModel.SelectedViaSpan?.SourceViaSpan;
                result.Name = viewModel.SelectedViaSpan?.DisplayName;  
                result.CanEdit = viewModel.SelectedViaSpan?.CanEdit ?? false;
                result.ViaType = viewModel.SelectedViaSpan?.Type ?? default;
                result.StartLayerId = viewModel.SelectedViaSpan?.StartLayerId;
                result.StopLayerId = viewModel.SelectedViaSpan?.StopLayerId;
                result.IsSymmetric = viewModel.SelectedViaSpan?.IsSymmetric ?? false;
                result.CanBeSymmetric = viewModel.SelectedViaSpan?.CanBeSymmetric ?? false;
                result.CanNotBeSymmetricReason = viewModel.SelectedViaSpan?.CanNotBeSymmetricReason;
                // Unlike the impedance calculation modes, the via type and start/stop layer lists
                // stay null, not empty, when no span is selected; their items are copied into new
                // objects.
                result.AvailableViaTypes = viewModel.SelectedViaSpan?.AvailableViaTypes.Select(i => new ViaSpanItem
                {
                    Value = i.Value,
                    DisplayName = i.DisplayName
                }).ToArray();
                result.AvailableViaSpanStartStopLayers = viewModel.SelectedViaSpan?.AvailableViaSpanStartStopLayers.Select(i => new ConductiveLayerItem
                {
                    Id = i.Id,
                    DisplayName =  i.DisplayName
                }).ToArray(); 
                
                result.ShowMasterStack = viewModel.DocumentViewModel?.ShowMasterStack ?? false;
            }
        }
        finally
        {
            result.Initializing = false;
        }
        
        return result;
    }

    public static DrillSpanEntityAdapter Build(ILayerStack? selectedStack, DrillSpansMainViewModel? viewModel)
    {
        var result = new DrillSpanEntityAdapter()
        {
            Initializing = true,
        };
        
        try
        {
            if (selectedStack != null)
            {
                FillLayerStackData(result, selectedStack);
            }
            
            if (selectedStack?.LayerStackInfo != null)
            {
                FillLayerStackInfoData(result, selectedStack.LayerStackInfo);
            }

            if (viewModel != null)
            {
                FillBaseViewModelData(result, viewModel);

                // Drill spans follow the via-span pattern without a type: no selection gives false
                // flags and a null name, null ids, a null reason and a null layer list.
                result.IsDrillSpanSelected = viewModel.SelectedDrillSpan != null;
                result.SourceDrillSpan = viewModel.SelectedDrillSpan?.SourceDrillSpan;
                result.Name = viewModel.SelectedDrillSpan?.DisplayName;
                result.StartLayerId = viewModel.SelectedDrillSpan?.StartLayerId;
                result.StopLayerId = viewModel.SelectedDrillSpan?.StopLayerId;
                result.IsSymmetric = viewModel.SelectedDrillSpan?.IsSymmetric ?? false;
                result.CanBeSymmetric = viewModel.SelectedDrillSpan?.CanBeSymmetric ?? false;
                result.CanNotBeSymmetricReason = viewModel.SelectedDrillSpan?.CanNotBeSymmetricReason;
                result.AvailableDrillSpanStartStopLayers = viewModel.SelectedDrillSpan?.AvailableDrillSpanStartStopLayers.Select(i => new ConductiveLayerItem
                {
                    Id = i.Id,
                    DisplayName =  i.DisplayName
                }).ToArray(); 
                
                result.ShowMasterStack = viewModel.DocumentViewModel?.ShowMasterStack ?? false;
            }
        }
        finally
        {
            result.Initializing = false;
        }

        return result;
    }

    /// <summary>
    /// Copies per-stack properties; all four overloads share it through the common base adapter
    /// type.
    /// </summary>
    private static void FillLayerStackData(BaseLayerStackEntityAdapter adapter, ILayerStack layerStack)
    {
        adapter.IsFlex = layerStack.IsFlex;
        adapter.StackName = layerStack.Name;
        adapter.StackSymmetry = layerStack.IsSymmetric;
        adapter.LibraryCompliance = layerStack.LibraryCompliance;
    }

    private static void FillLayerStackInfoData(BaseLayerStackEntityAdapter adapter, ILayerStackInfo info)
    {
        // The counts and thickness sums come straight from the electric and isolation info lists,
        // without the hidden-layer filter used for the total.
        adapter.ElectricLayersCount = info.ElectricLayersInfo.Count;
        adapter.IsolationLayersCount = info.IsolationLayersInfo.Count;
        adapter.ElectricLayersThickness = info.ElectricLayersInfo.Sum(l => l.Thickness);
        adapter.IsolationLayersThickness = info.IsolationLayersInfo.Sum(l => l.Thickness);
        // The total sums only layers that are not hidden, taken over all layers rather than just
        // the electric and isolation ones. For example, layers of thickness 35, 100 and 35 with
        // the middle one hidden give 70.
        adapter.TotalThickness = info.Layers.Where(l => !l.IsHidden()).Sum(l => l.Thickness);
    }

    /// <summary>
    /// Reads document-wide stackup settings, so every adapter gets the same roughness, copper,
    /// plating and temperature values whatever the view.
    /// </summary>
    private static void FillBaseViewModelData(BaseLayerStackEntityAdapter adapter, DocumentViewChildViewModelBase viewModel)
    {
        adapter.RoughnessModelType = viewModel.Document.Stackup.RoughnessModelType;
        adapter.RoughnessFactorModelSR = viewModel.Document.Stackup.RoughnessFactorModelSR;
        adapter.RoughnessFactorModelRF = viewModel.Document.Stackup.RoughnessFactorModelRF;
        adapter.IsRigidFlex = viewModel.IsRigidFlex;
        adapter.IsPrinted = viewModel.IsPrintedType;
        adapter.CopperResistance = viewModel.Document.Stackup.CopperResistance;
        adapter.ViaPlatingThickness = viewModel.Document.Stackup.ViaPlatingThickness;
        adapter.AmbientTemperature = viewModel.Document.Stackup.AmbientTemperature;
        adapter.TemperatureRise = viewModel.Document.Stackup.TemperatureRise;
    }
}
