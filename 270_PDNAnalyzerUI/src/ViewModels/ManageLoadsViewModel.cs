/*
 * Holds the loads that can be chosen for one power net and ground pair. The base class builds the
 * searchable, selectable list, and this class adds texts formatted with the two names and returns
 * the loads the user picked.
 */
using System.Collections.Generic;
using System.Linq;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.UI.ViewModels;
using PDNAnalyzer.UI.Properties;
using Infrastructure.Messaging.Interfaces;

namespace PDNAnalyzer.UI.ViewModels;

public class ManageLoadsViewModel : ManageSelectableItemsViewModel<SelectableLoadViewModel>
{
    private readonly string powerNetName;
    private readonly string groundName;

    public ManageLoadsViewModel(IMessenger messenger, string powerNetName, string groundName, SelectableLoadViewModel[] items) : base(messenger, items)
    {
        this.powerNetName = powerNetName;
        this.groundName = groundName;
    }

    public override string Description => string.Format(Resource.PDNAnalyzer_ManageLoadsDescription, powerNetName);

    public string EmptyCollectionDescription => string.Format(Resource.PDNAnalyzer_NoPossibleToAddLoadsDescription, powerNetName, groundName);

    /// <summary>
    /// Reads the full item list rather than FilteredView, so a selected load still counts while the
    /// search text hides it.
    /// </summary>
    public IReadOnlyList<IComponentDataModel> GetSelectedLoads()
    {
        return GetItems().Where(x => x.IsSelected).Select(x => x.Model).ToList();
    }
}
