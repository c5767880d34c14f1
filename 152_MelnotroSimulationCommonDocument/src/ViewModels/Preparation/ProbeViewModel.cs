/*
 * Presents one probe row, merging a voltage-difference positive probe and its matching negative
 * probe into a single row. Create decides the shape of the row: a negative probe gets no row, and
 * a positive probe is paired with another probe in the model that has the same Id and DocumentId
 * and is negative. Any other probe stands alone. Edits to Used and Color are written to both
 * probes, pushed to the repository for the primary probe when interactive probe mode is on, and
 * mark the document modified. Name and Valid combine both probes when a pair exists.
 */
using System.Windows.Input;

using RT_ClientServerInterface;
using DXP;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Models.Preparation;
using Melnotro.Simulation.Common.DocumentViews.Repositories;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Preparation;

public class ProbeViewModel : Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase
{
    /// <summary>
    /// The probe the row is built from; pairedProbeModel is its negative partner, or null.
    /// </summary>
    private readonly ProbeSource model;
    private readonly ProbeSource pairedProbeModel;
    private readonly IRepository repository;

    private ICommand selectProbeCommand;
    private ICommand showPropertiesCommand;

    private ProbeViewModel(ProbeSource model, ProbeSource pairedProbeModel, IRepository repository)
    {
        this.model = model;
        this.pairedProbeModel = pairedProbeModel;
        this.repository = repository;
    }

    public static ProbeViewModel Create(ProbeSource probeSource, PreparationModel preparationModel,
        IRepository repository)
    {
        // Negative probes are reached only through their positive partner's row, so callers must
        // skip this null result.
        if (probeSource.IsVdNegProbe)
        {
            return null;
        }

        ProbeSource pairedVdNegProbe = GetPairedVdNegProbe(probeSource, preparationModel);
        return new ProbeViewModel(probeSource, pairedVdNegProbe, repository);
    }

    private static ProbeSource GetPairedVdNegProbe(ProbeSource probeSource, PreparationModel preparationModel)
    {
        // Only positive voltage-difference probes can have a partner; every other probe gets null
        // and stands alone.
        if (!probeSource.IsVdPosProbe)
        {
            return null;
        }

        ProbeSource pairedProbe = GetPairedProbe(probeSource, preparationModel);
        // A match that is not a negative probe is ignored, which leaves the row unpaired.
        if (pairedProbe == null || !pairedProbe.IsVdNegProbe)
        {
            return null;
        }

        return pairedProbe;
    }

    private static ProbeSource GetPairedProbe(ProbeSource probeSource, PreparationModel preparationModel)
    {
        string id = probeSource.Id;
        // A null or empty Id never matches, so such probes are never paired.
        if (string.IsNullOrEmpty(id))
        {
            return null;
        }

        string documentId = probeSource.DocumentId;
        foreach (ProbeSource probe in preparationModel.Probes)
        {
            // The reference check excludes the probe itself, and the first other probe with the
            // same Id and DocumentId is taken.
            if (probe != probeSource && probe.Id == id && probe.DocumentId == documentId)
            {
                return probe;
            }
        }

        return null;
    }

    public bool Used
    {
        get
        {
            // A pair counts as used only when both of its probes are.
            if (this.pairedProbeModel != null)
            {
                return this.model.Used && this.pairedProbeModel.Used;
            }

            return this.model.Used;
        }

        set
        {
            this.model.Used = value;

            if (this.pairedProbeModel != null)
            {
                this.pairedProbeModel.Used = value;
            }

            // Only the primary probe is passed to UpdateSingleInteractiveProbe, even for a pair.
            if (this.repository.IsInteractiveProbeModeEnabled())
            {
                this.repository.UpdateSingleInteractiveProbe(this.model);
            }

            this.repository.DocumentModified(false);

            this.OnPropertyChanged(nameof(this.Used));
        }
    }

    public string Name
    {
        get
        {
            if (this.pairedProbeModel == null)
            {
                return this.model.Name;
            }

            // For example, a positive name "A" and a negative name "B" give "A - B".
            string vDiffPosName = GetVdProbeName(this.model);
            string vDiffNegName = GetVdProbeName(this.pairedProbeModel);
            return $"{vDiffPosName} - {vDiffNegName}";
        }
    }

    public string Value => this.model.Value;

    public uint Color
    {
        get => this.model.Color;
        set
        {
            this.model.Color = value;
            if (this.pairedProbeModel != null)
            {
                this.pairedProbeModel.Color = value;
            }

            if (this.repository.IsInteractiveProbeModeEnabled())
            {
                this.repository.UpdateSingleInteractiveProbe(this.model);
            }

            this.repository.DocumentModified(false);
            this.OnPropertyChanged(nameof(this.Color));
        }
    }

    public bool Valid
    {
        get
        {
            if (this.pairedProbeModel == null)
            {
                return IsProbeValid(this.model);
            }

            // A pair is valid only if neither of its probes is an empty probe.
            return IsProbeValid(this.model) && IsProbeValid(this.pairedProbeModel);
        }
    }

    public ProbeSource Probe1 => this.model;
    public ProbeSource Probe2 => this.pairedProbeModel;

    private string GetVdProbeName(ProbeSource probeSource)
    {
        string customName = probeSource.CustomName;
        string generatedName = probeSource.GeneratedName;

        // A custom name always wins. Otherwise a valid probe's generated name loses its first two
        // characters, so a six-character name shows its last four, while an invalid probe keeps
        // its generated name whole and a null generated name gives null.
        if (string.IsNullOrEmpty(customName))
        {
            return IsProbeValid(probeSource) ? generatedName?.Substring(2) : generatedName;
        }

        return customName;
    }

    /// <summary>
    /// A probe counts as invalid when its generated name equals "Empty Probe", ignoring case.
    /// </summary>
    private bool IsProbeValid(ProbeSource probeSource)
    {
        return !string.Equals(probeSource.GeneratedName, "Empty Probe", System.StringComparison.OrdinalIgnoreCase);
    }

    public ICommand SelectProbeCommand =>
        this.selectProbeCommand ?? (this.selectProbeCommand = new SimpleCommand(this.SelectProbe));

    private void SelectProbe()
    {
        // For an unpaired row Probe2?.Probe is null, so only the primary object is passed.
        this.repository.NavigateToObjectList(this.Probe1.Probe?.GetDocument(), this.Probe1?.Probe, this.Probe2?.Probe);
    }

    public ICommand ShowPropertiesCommand =>
        this.showPropertiesCommand ?? (this.showPropertiesCommand = new SimpleCommand(this.ShowProperties));

    private void ShowProperties()
    {
        // The underlying objects are selected only around the command sent to the properties panel
        // module, and they are deselected afterwards.
        this.Probe1.Probe?.SetState_Selection(true);
        this.Probe2?.Probe?.SetState_Selection(true);

        const string SourceModule = "InteractiveProperties:DisplayInteractivePropertiesPanel";
        const string Parameters = "Action=Show|SetFocus=True|Mode=Dialog";
        IServerDocumentView documentView = GlobalVars.Client?.GetCurrentView();
        Utils.MessageRouterSendCommandToModule(SourceModule, Parameters, documentView);

        this.Probe1.Probe?.SetState_Selection(false);
        this.Probe2?.Probe?.SetState_Selection(false);
    }
}
