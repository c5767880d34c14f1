using System.Windows.Input;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.UI.Messages;

namespace SIAnalyzer.UI.ViewModels;

/// <summary>
/// A specification assigned to a class or net, as its button shows it: whether the document's copy
/// differs from this computer's (then its command asks the main view to offer to review and resolve).
/// </summary>
public class AssignedSpecificationViewModel : NotifyPropertyChangedBase
{
    private readonly IMessenger messenger;
    private ICommand resolveCommand;

    public AssignedSpecificationViewModel(IMessenger messenger, ISIARepository repository, ISimSpecificationDataModel model)
    {
        this.messenger = messenger;
        Model = model;
        IsSyncRequired = repository.GetIsSynchronizationRequired(model);
    }

    public ISimSpecificationDataModel Model { get; }

    public string Name => Model.Name;

    public bool IsSyncRequired { get; }

    public ICommand ResolveCommand => resolveCommand ??= new SimpleCommand(() => messenger?.Send(new ShowResolveAndReviewBarMessage(this)), () => IsSyncRequired);
}
