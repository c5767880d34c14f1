/*
 * Holds the sources that can be added for one power net and ground pair. The base class builds the
 * searchable, selectable list, and this class adds texts formatted with the two names and returns
 * the chosen sources.
 */
using System.Collections.Generic;
using System.Linq;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.UI.ViewModels;
using PDNAnalyzer.UI.Properties;
using Infrastructure.Messaging.Interfaces;

namespace PDNAnalyzer.UI.ViewModels;

public class ManageSourcesViewModel : ManageSelectableItemsViewModel<SelectableSourceViewModel>
{
    private readonly string powerNetName;
    private readonly string groundName;

    public ManageSourcesViewModel(IMessenger messenger, string powerNetName, string groundName, SelectableSourceViewModel[] items) : base(messenger, items)
    {
        this.powerNetName = powerNetName;
        this.groundName = groundName;
    }

    public override string Description => string.Format(Resource.PDNAnalyzer_AddSourcesDescription, powerNetName);

    public string EmptyCollectionDescription => string.Format(Resource.PDNAnalyzer_NoPossibleToAddLoadsDescription, powerNetName, groundName);

    /// <summary>
    /// Uses GetItems rather than the filtered view, so a selected source stays in the result even
    /// while the search text hides it.
    /// </summary>
    public IReadOnlyList<IComponentDataModel> GetSelectedSources()
    {
        return GetItems().Where(x => x.IsSelected).Select(x => x.Model).ToList();
    }
}
