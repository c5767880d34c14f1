/*
 * Presents one simulation source row over a SimulationSource model, passing reads straight through
 * and routing edits and navigation to the repository. Changing Used writes the model and marks the
 * document modified. The two commands navigate to the source's schematic component or open its
 * properties panel.
 */
using System;
using System.Windows.Input;

using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Models.Preparation;
using Melnotro.Simulation.Common.DocumentViews.Repositories;

using RT_ClientServerInterface;
using DXP;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Preparation;

public class SimulationSourceViewModel : Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase
{
    private readonly IRepository repository;
    private readonly SimulationSource model;

    private ICommand selectComponentCommand;
    private ICommand showPropertiesCommand;

    public SimulationSourceViewModel(SimulationSource model, IRepository repository)
    {
        this.repository = repository;
        this.model = model;
    }

    public bool Used
    {
        get => this.model.Used;
        set
        {
            // The model is written before the repository is told, and DocumentModified is always
            // called with true, unlike probe rows, which pass false.
            this.model.Used = value;
            this.repository.DocumentModified(true);
            this.OnPropertyChanged(nameof(this.Used));
        }
    }

    public string Name => this.model.Name;

    public string Value => this.model.Value;

    public string Kind => this.model.Kind;

    public SimulationSource Source => this.model;

    public ICommand SelectComponentCommand =>
        this.selectComponentCommand ?? (this.selectComponentCommand = new SimpleCommand(this.SelectComponent));

    private void SelectComponent()
    {
        // When the source has no schematic component, both the document and the object passed are
        // null.
        this.repository.NavigateToObjectList(this.Source.SchComponent?.GetDocument(), this.Source.SchComponent);
    }

    public ICommand ShowPropertiesCommand =>
        this.showPropertiesCommand ?? (this.showPropertiesCommand = new SimpleCommand(this.ShowProperties));

    private void ShowProperties()
    {
        // The component stays selected only while the properties panel command is sent, and it is
        // deselected afterwards.
        this.Source.SchComponent?.SetState_Selection(true);
        const string SourceModule = "InteractiveProperties:DisplayInteractivePropertiesPanel";
        const string Parameters = "Action=Show|SetFocus=True|Mode=Dialog";
        IServerDocumentView documentView = GlobalVars.Client?.GetCurrentView();
        Utils.MessageRouterSendCommandToModule(SourceModule, Parameters, documentView);
        this.Source.SchComponent?.SetState_Selection(false);
    }
}
