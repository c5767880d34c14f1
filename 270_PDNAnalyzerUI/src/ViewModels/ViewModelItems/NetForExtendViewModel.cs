/*
 * A selectable net entry that shows its model's own name and also keeps a second net,
 * StartNetDataModel, given at construction.
 */
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.UI.ViewModels.ViewModelItems;

public class NetForExtendViewModel(
    IMessenger messenger,
    INetDataModel startNetDataModel,
    INetDataModel model)
    : SelectableSimpleNetViewModel(messenger, model)
{
    public override string Name => Model.Name;

    public INetDataModel StartNetDataModel { get; } = startNetDataModel;
}
