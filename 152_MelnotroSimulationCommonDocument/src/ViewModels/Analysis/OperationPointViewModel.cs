/*
 * Edits an operation point analysis setup and starts it through the repository. Scalar properties
 * read and write the model directly, while each of the three display-mode toggles sets or clears
 * one flag in DisplayType and then hands the whole flag set to the repository. Sources and Nodes
 * are filled from the model, and the analysis and transfer function choices are listed as pairs of
 * display text and enum value. Update re-raises change notification for the bound scalar
 * properties and for Sources and Nodes, for when the model was changed from outside.
 */
using Melnotro.Controls.Wpf;
using System.Collections.Generic;
using DevExpress.Mvvm;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.OperationPoint;
using Melnotro.Simulation.Common.DocumentViews.Repositories;
using Melnotro.Simulation.Common.DocumentViews.Models;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;

public class OperationPointViewModel : AnalysisChildViewModel
{
    private readonly OperationPoint model;
    private readonly IRepository repository;
    private readonly SimulationModel simulationModel;

    public OperationPointViewModel(OperationPoint model, SimulationModel simulationModel, IRepository repository)
    {
        this.model = model;
        this.simulationModel = simulationModel;
        this.repository = repository;
        // Sources and Nodes are filled from the model only here; Update re-announces them but does
        // not refill them.
        this.Sources = new ObservableCollectionEx<string>();
        this.Sources.AddRangeSuppressChangeEvents(model.Sources);
        this.Nodes = new ObservableCollectionEx<string>();
        this.Nodes.AddRangeSuppressChangeEvents(model.Nodes);
        this.AnalysisTypes = new ObservableCollectionEx<KeyValuePair<string, OperationPointPoleZeroAnalysisType>>();
        // Each pair holds an enum value's display text for the list and the value itself, which
        // has the same type as CurrentAnalysisType.
        using (AnalysisTypes.DeclareSuppressChangeEventsBlock())
        {
            foreach (OperationPointPoleZeroAnalysisType analysisType in EnumHelper<OperationPointPoleZeroAnalysisType>.GetValues(OperationPointPoleZeroAnalysisType.P))
                this.AnalysisTypes.Add(new KeyValuePair<string, OperationPointPoleZeroAnalysisType>(analysisType.GetDisplayValue(), analysisType));
        }
        this.TransferFunctionTypes = new ObservableCollectionEx<KeyValuePair<string, OperationPointPoleZeroTransferFunctionType>>();
        using (TransferFunctionTypes.DeclareSuppressChangeEventsBlock())
        {
            foreach (OperationPointPoleZeroTransferFunctionType transferFunctionType in EnumHelper<OperationPointPoleZeroTransferFunctionType>.GetValues(OperationPointPoleZeroTransferFunctionType.Vol))
                this.TransferFunctionTypes.Add(new KeyValuePair<string, OperationPointPoleZeroTransferFunctionType>(transferFunctionType.GetDisplayValue(), transferFunctionType));
        }
    }

    /// <summary>
    /// Raises notification for every scalar property and for Sources and Nodes, but not for
    /// AnalysisTypes or TransferFunctionTypes, which this class fills only in its constructor.
    /// </summary>
    public void Update()
    {
        this.OnPropertyChanged(nameof(this.IsVoltageModeDisplay));
        this.OnPropertyChanged(nameof(this.IsPowerModeDisplay));
        this.OnPropertyChanged(nameof(this.IsCurrentModeDisplay));
        this.OnPropertyChanged(nameof(this.TransferFunction));
        this.OnPropertyChanged(nameof(this.Sources));
        this.OnPropertyChanged(nameof(this.CurrentSource));
        this.OnPropertyChanged(nameof(this.Nodes));
        this.OnPropertyChanged(nameof(this.CurrentRefNode));
        this.OnPropertyChanged(nameof(this.PoleZeroAnalysis));
        this.OnPropertyChanged(nameof(this.CurrentInput));
        this.OnPropertyChanged(nameof(this.CurrentOutput));
        this.OnPropertyChanged(nameof(this.CurrentInputRef));
        this.OnPropertyChanged(nameof(this.CurrentOutputRef));
        this.OnPropertyChanged(nameof(this.CurrentAnalysisType));
        this.OnPropertyChanged(nameof(this.CurrentTransferFunctionType));
    }

    /// <summary>
    /// Exposes the same model object the setters change, so reads through Model see edits at once.
    /// </summary>
    public OperationPoint Model => model;

    /// <summary>
    /// Example: with DisplayType Voltage|Current, setting IsPowerModeDisplay true gives
    /// Voltage|Power|Current, and then setting IsVoltageModeDisplay false gives Power|Current. The
    /// repository call happens before the notification is raised.
    /// </summary>
    public bool IsVoltageModeDisplay
    {
        get => (model.DisplayType & OperationPointDisplayType.Voltage) != 0;
        set
        {
            if (value)
                model.DisplayType |= OperationPointDisplayType.Voltage;
            else
                model.DisplayType &= ~OperationPointDisplayType.Voltage;
            this.UpdateDisplayOnSchematicData();
            this.OnPropertyChanged(nameof(this.IsVoltageModeDisplay));
        }
    }

    public bool IsPowerModeDisplay
    {
        get => (model.DisplayType & OperationPointDisplayType.Power) != 0;
        set
        {
            if (value)
                model.DisplayType |= OperationPointDisplayType.Power;
            else
                model.DisplayType &= ~OperationPointDisplayType.Power;
            this.UpdateDisplayOnSchematicData();
            this.OnPropertyChanged(nameof(this.IsPowerModeDisplay));
        }
    }

    public bool IsCurrentModeDisplay
    {
        get => (model.DisplayType & OperationPointDisplayType.Current) != 0;
        set
        {
            if (value)
                model.DisplayType |= OperationPointDisplayType.Current;
            else
                model.DisplayType &= ~OperationPointDisplayType.Current;
            this.UpdateDisplayOnSchematicData();
            this.OnPropertyChanged(nameof(this.IsCurrentModeDisplay));
        }
    }

    /// <summary>
    /// Sends the full combined flag value, not only the toggled flag, so the repository receives
    /// every mode at once.
    /// </summary>
    public void UpdateDisplayOnSchematicData()
    {
        this.repository.SetOpDisplayMode(model.DisplayType);
    }


    public bool TransferFunction
    {
        get => model.TransferFunction;
        set
        {
            model.TransferFunction = value;
            this.OnPropertyChanged(nameof(this.TransferFunction));
        }
    }

    public ObservableCollectionEx<string> Sources { get; }

    /// <summary>
    /// The setter does not check that the value appears in Sources; the same holds for the node,
    /// input and output setters below.
    /// </summary>
    public string CurrentSource
    {
        get => model.Source;
        set
        {
            model.Source = value;
            this.OnPropertyChanged(nameof(this.CurrentSource));
        }
    }

    public ObservableCollectionEx<string> Nodes { get; }

    public string CurrentRefNode
    {
        get => model.RefNode;
        set
        {
            model.RefNode = value;
            this.OnPropertyChanged(nameof(this.CurrentRefNode));
        }
    }

    public bool PoleZeroAnalysis
    {
        get => model.PoleZeroAnalysis;
        set
        {
            model.PoleZeroAnalysis = value;
            this.OnPropertyChanged(nameof(this.PoleZeroAnalysis));
        }
    }

    public string CurrentInput
    {
        get => model.Input;
        set
        {
            model.Input = value;
            this.OnPropertyChanged(nameof(this.CurrentInput));
        }
    }

    public string CurrentOutput
    {
        get => model.Output;
        set
        {
            model.Output = value;
            this.OnPropertyChanged(nameof(this.CurrentOutput));
        }
    }

    public string CurrentInputRef
    {
        get => model.InputRef;
        set
        {
            model.InputRef = value;
            this.OnPropertyChanged(nameof(this.CurrentInputRef));
        }
    }

    public string CurrentOutputRef
    {
        get => model.OutputRef;
        set
        {
            model.OutputRef = value;
            this.OnPropertyChanged(nameof(this.CurrentOutputRef));
        }
    }

    public ObservableCollectionEx<KeyValuePair<string, OperationPointPoleZeroAnalysisType>> AnalysisTypes { get; }

    public OperationPointPoleZeroAnalysisType CurrentAnalysisType
    {
        get => model.AnalysisType;
        set
        {
            model.AnalysisType = value;
            this.OnPropertyChanged(nameof(this.CurrentAnalysisType));
        }
    }

    public ObservableCollectionEx<KeyValuePair<string, OperationPointPoleZeroTransferFunctionType>> TransferFunctionTypes { get; }

    public OperationPointPoleZeroTransferFunctionType CurrentTransferFunctionType
    {
        get => model.TransferFunctionType;
        set
        {
            model.TransferFunctionType = value;
            this.OnPropertyChanged(nameof(this.CurrentTransferFunctionType));
        }
    }

    /// <summary>
    /// Asks the repository to stop its current analysis before starting this one, passing both the
    /// operation point settings and the simulation model.
    /// </summary>
    protected override void RunAnalysis()
    {
        Utils.TrackUserInterfaceFeature("RunAnalysis.OP");
        this.repository.StopCurrentAnalysis();
        this.repository.RunOperationPointAnalysis(this.model, this.simulationModel);
    }

    /// <summary>
    /// Stops the repository's run first, then lets the base class do its own stopping.
    /// </summary>
    protected override void StopAnalysis()
    {
        this.repository.StopCurrentAnalysis();
        base.StopAnalysis();
    }
}
