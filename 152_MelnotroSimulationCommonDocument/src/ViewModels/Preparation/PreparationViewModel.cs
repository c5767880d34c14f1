/*
 * Backs the preparation step of a simulation document by mirroring the model's simulation sources
 * and probes as observable collections of row view models, and by turning add and remove commands
 * into repository calls. Each add or remove goes to the repository first. The on-screen collection
 * changes only when the repository returns a new object or reports success. The step status and
 * the source status message depend only on the number of simulation sources, so every change to
 * that collection is followed by UpdateStatus, while probes never affect the status.
 */
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models;
using Melnotro.Simulation.Common.DocumentViews.Models.Preparation;
using Melnotro.Simulation.Common.DocumentViews.Repositories;
using Melnotro.Simulation.Common.DocumentViews.Properties;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Preparation;

public class PreparationViewModel : BaseStepViewModel
{
    private readonly IRepository repository;
    private readonly PreparationModel model;

    /// <summary>
    /// Each view is created on the first read of its property and then reused, so every binding
    /// gets the same view instance.
    /// </summary>
    private System.ComponentModel.ICollectionView simulationSourcesView;
    private System.ComponentModel.ICollectionView probesView;

    private ICommand addSimulationSourceCommand;
    private ICommand removeSimulationSourceCommand;
    private ICommand addProbeSourceCommand;
    private ICommand removeProbeSourceCommand;

    public PreparationViewModel(PreparationModel model, IRepository repository)
    {
        this.model = model;
        this.repository = repository;

        this.SimulationSources = new ObservableCollectionEx<SimulationSourceViewModel>();
        this.SimulationSources.AddRangeSuppressChangeEvents(this.model.SimulationSources.Select(
            x => new SimulationSourceViewModel(x, repository)));

        // ProbeViewModel.Create returns null for the negative probe of a voltage-difference pair,
        // which is shown through its positive partner's row; the Where drops those nulls.
        this.Probes = new ObservableCollectionEx<ProbeViewModel>();
        this.Probes.AddRangeSuppressChangeEvents(this.model.Probes.Select(x => ProbeViewModel.Create(x, model, repository))
            .Where(x => x != null));
    }

    public override string StepName => this.model.StepName;

    /// <summary>
    /// Unknown while the step is active or disabled; otherwise NeedFixes with zero sources and Done
    /// with one or more.
    /// </summary>
    public override StepStatus StepStatus
    {
        get
        {
            if (this.IsActive || !this.IsEnabled)
            {
                return StepStatus.Unknown;
            }

            if (this.SimulationSources.Count == 0)
            {
                return StepStatus.NeedFixes;
            }

            return StepStatus.Done;
        }
    }

    public bool ShowInteractiveProbeControl => Utils.InteractiveProbesEnabledOption;

    public bool InteractiveProbeMode
    {
        get => this.model.InteractiveProbeMode;
        // There is no equality check, so each assignment writes the model, pushes the value to the
        // repository and raises the change, even when the value is the same.
        set
        {
            this.model.InteractiveProbeMode = value;
            this.repository.SetInteractiveProbeMode(value);
            this.OnPropertyChanged(nameof(this.InteractiveProbeMode));
        }
    }

    public ObservableCollectionEx<SimulationSourceViewModel> SimulationSources { get; }

    public System.ComponentModel.ICollectionView SimulationSourcesView =>
        this.simulationSourcesView ?? (this.simulationSourcesView = GetCollectionView(this.SimulationSources));

    public string SimulationSourceStatus =>
        this.SimulationSources.Count == 0 ?
            Resources.PreparationStep_SimulationSources_ErrorMessage :
            string.Empty;

    public ObservableCollectionEx<ProbeViewModel> Probes { get; }

    public System.ComponentModel.ICollectionView ProbesView =>
        this.probesView ?? (this.probesView = GetCollectionView(this.Probes));

    public ICommand AddSimulationSourceCommand =>
        this.addSimulationSourceCommand ?? (this.addSimulationSourceCommand =
            new RelayCommand<SimSourceType>(this.AddSimulationSource));

    /// <summary>
    /// Runs with the source type as the command parameter; the command has no can-execute check.
    /// </summary>
    private void AddSimulationSource(SimSourceType simSource)
    {
        // A type not handled by the name mapping yields an empty name, so the tracked feature is
        // just "AddSource.".
        Utils.TrackUserInterfaceFeature("AddSource." + GetSourceTypeNameForAnalytics(simSource));

        // A null return means the repository created nothing, and the list and status stay as they
        // were.
        SimulationSource source = this.repository.AddSimulationSource(this.model, simSource);
        if (source != null)
        {
            SimulationSourceViewModel viewModel = new SimulationSourceViewModel(source, this.repository);
            this.SimulationSources.Add(viewModel);
            this.UpdateStatus();
        }
    }

    public ICommand RemoveSimulationSourceCommand =>
        this.removeSimulationSourceCommand ?? (this.removeSimulationSourceCommand =
            new RelayCommand<SimulationSourceViewModel>(this.RemoveSimulationSource, vm => vm != null));

    private void RemoveSimulationSource(SimulationSourceViewModel viewModel)
    {
        // The row is removed only if the repository reports that the removal succeeded.
        if (this.repository.RemoveSimulationSource(this.model, viewModel.Source))
        {
            this.SimulationSources.Remove(viewModel);
        }

        // Runs whether or not the removal succeeded.
        this.UpdateStatus();
    }

    public ICommand AddProbeSourceCommand =>
        this.addProbeSourceCommand ??
        (this.addProbeSourceCommand = new RelayCommand<ProbeType>(this.AddProbeSource));

    /// <summary>
    /// Both properties are computed from SimulationSources.Count, so both are re-raised together
    /// whenever that collection changes.
    /// </summary>
    public void UpdateStatus()
    {
        this.OnPropertyChanged(nameof(this.StepStatus));
        this.OnPropertyChanged(nameof(this.SimulationSourceStatus));
    }

    private void AddProbeSource(ProbeType probeType)
    {
        Utils.TrackUserInterfaceFeature("AddProbe." + GetProbeTypeNameForAnalytics(probeType));

        // As with sources, a null result leaves the probe list untouched; the step status is not
        // refreshed because probes do not feed it.
        ProbeSource probeSource = this.repository.AddProbe(this.model, probeType);
        if (probeSource != null)
        {
            ProbeViewModel viewModel = ProbeViewModel.Create(probeSource, this.model, this.repository);
            this.Probes.Add(viewModel);
        }
    }

    public ICommand RemoveProbeSourceCommand =>
        this.removeProbeSourceCommand ?? (this.removeProbeSourceCommand =
            new RelayCommand<ProbeViewModel>(this.RemoveProbeSource, vm => vm != null));

    private void RemoveProbeSource(ProbeViewModel viewModel)
    {
        // Probe2 is the paired negative probe of a voltage-difference row and null for any other
        // row; both are passed so that a pair is removed in one call.
        if (this.repository.RemoveProbeSource(this.model, viewModel.Probe1, viewModel.Probe2))
        {
            this.Probes.Remove(viewModel);
        }
    }

    private string GetSourceTypeNameForAnalytics(SimSourceType simSource)
    {
        switch (simSource)
        {
            case SimSourceType.Voltage:
                return "Voltage";
            case SimSourceType.Current:
                return "Current";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Maps each listed probe type to a fixed display name; any other type returns an empty string.
    /// </summary>
    private string GetProbeTypeNameForAnalytics(ProbeType probeType)
    {
        switch (probeType)
        {
            case ProbeType.Voltage:
                return "Voltage";
            case ProbeType.Current:
                return "Current";
            case ProbeType.Power:
                return "Power";
            case ProbeType.VoltageDifference:
                return "Voltage Difference";
            default:
                return string.Empty;
        }
    }
}
