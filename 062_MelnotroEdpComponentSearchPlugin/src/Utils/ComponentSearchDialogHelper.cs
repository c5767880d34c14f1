/*
 * Opens the component search's modal dialogs for the host and turns their results into the host's
 * identifier and result types. Every entry point builds a fresh view container, view model and
 * control for one panel mode, hands them to a presenter of the matching kind, and shows it
 * modally; nothing is shared between calls. Converters read the returned SearchDialogResult by
 * preferring the component with a revision and otherwise taking the first entry in the chosen
 * list. The footprint name of the component being replaced is copied onto whatever is chosen in
 * its place.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto.Dialogs;
using Melnotro.Edp.ComponentSearch.View;
using Melnotro.Edp.ComponentSearch.View.Dialogs;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Edp.ComponentSearch.View.Views;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.Search.Common.View.Services;
using RT_ComponentSearch;
using Rt_EDMS;

namespace Melnotro.Edp.ComponentSearch.Plugin.Utils;

/// <summary>
/// The host's component search dialogs (its IComponentSearch): each opens the search's dialog of
/// its kind over a new panel of the search's views, and turns the chosen components into the
/// host's identifiers.
/// </summary>
internal static class ComponentSearchDialogHelper
{
    /// <summary>The components a multiple replace chose, each with its revision.</summary>
    private sealed class MultiSelectResult : IManagedComponentSearchDialogMultiSelectResult
    {
        public bool IsSuccess { get; set; }

        public List<ManagedComponentIdentifier> Components { get; } = new();
    }

    public static ManagedComponentSearchDialogResult Show()
    {
        var (control, viewModel, container) = Create(ComponentsPanelMode.ManagedSearch);
        // A plain managed search starts from no component, so no footprint name is passed on.
        return ToManagedResult(new ManagedSearchDialogPresenter(control, viewModel, container.Resolve<IInternalOptions>()).ShowModal(), null);
    }

    public static ManagedComponentSearchDialogResult Replace(ManagedComponentIdentifier component)
        => ToManagedResult(ShowManagedReplace(component, true, false, false), component.FootprintName);

    public static IManagedComponentSearchDialogMultiSelectResult ReplaceMultiSelect(ManagedComponentIdentifier component, string dialogName)
    {
        var result = ShowManagedReplace(component, true, false, true);
        var multi = new MultiSelectResult { IsSuccess = result.IsSuccess };
        // The listed components are converted first, and the component with a revision, if any, is
        // appended after them, so it is added to the list rather than replacing it.
        multi.Components.AddRange(result.ManagedComponentsList.Select(c => ToIdentifier(c, component.FootprintName)));
        if (result.ManagedComponentWithRevision != null)
        {
            multi.Components.Add(ToIdentifier(result.ManagedComponentWithRevision, component.FootprintName));
        }

        return multi;
    }

    public static ComponentSearchDialogResult Replace(LibraryComponentIdentifier component)
    {
        var result = ShowLibraryReplace(component);
        var dialogResult = new ComponentSearchDialogResult();
        dialogResult.IsSuccess = result.IsSuccess;
        dialogResult.IsManaged = result.IsManaged;
        // A managed choice fills only ManagedComponent and a library choice fills only
        // LibraryComponent; on failure both stay unset. An empty managed list still yields an
        // identifier, with null GUIDs.
        if (result.IsSuccess && result.IsManaged)
        {
            dialogResult.ManagedComponent = ToIdentifier(result.ManagedComponentWithRevision ?? result.ManagedComponentsList.FirstOrDefault(), component.FootprintName);
        }
        else if (result.IsSuccess)
        {
            dialogResult.LibraryComponent = ToIdentifier(result.LibraryComponent, component.FootprintName);
        }

        return dialogResult;
    }

    public static bool TryReplace(ManagedComponentIdentifier source, out TComponentSearchResult destination)
        => ToSearchResult(ShowManagedReplace(source, true, false, false), source.FootprintName, out destination);

    public static bool TryReplace(LibraryComponentIdentifier source, out TComponentSearchResult destination)
        => ToSearchResult(ShowLibraryReplace(source), source.FootprintName, out destination);

    public static bool TryReplace(TGenericComponentSearchInfo searchInfo, out TComponentSearchResult destination)
        => ToSearchResult(ShowGenericReplace(searchInfo, true), null, out destination);

    public static ManagedComponentSearchDialogResult ReplaceGenericComponent(TGenericComponentSearchInfo searchInfo)
        => ToManagedResult(ShowGenericReplace(searchInfo, false), null);

    /// <summary>A connector is chosen among the managed sources' components only.</summary>
    public static bool SelectConnector(ManagedComponentIdentifier source, out TComponentSearchResult destination)
        => ToSearchResult(ShowManagedReplace(source, true, true, false), source.FootprintName, out destination);

    public static bool TrySelectModel(string modelType, out ModelIdentifier model)
    {
        model = default;
        // The model type is matched to ModelKind ignoring case; an unknown name returns false
        // before any dialog opens, and model stays at its default.
        if (!Enum.TryParse(modelType, true, out ModelKind kind))
        {
            return false;
        }

        var (control, viewModel, container) = Create(ComponentsPanelMode.ServerModelsSearch);
        var result = new ServerModelSearchDialogPresenter(control, viewModel, container.Resolve<IInternalOptions>()).ShowModal(kind);
        var chosen = result.ManagedComponentsList.FirstOrDefault();
        if (!result.IsSuccess || chosen == null)
        {
            return false;
        }

        // When the chosen entry has no revision GUID, its item GUID fills the revision field
        // instead.
        model.RevisionGUID = chosen.RevisionGuid ?? chosen.ItemGuid;
        // The model editor (311) downloads the chosen model from its vault and item.
        model.VaultGUID = chosen.VaultGuid;
        model.ItemGUID = chosen.ItemGuid;
        return true;
    }

    /// <summary>The host's model info carries no field the dialog could fill: only the choice is told.</summary>
    public static bool TrySelectSimModel(string defaultLibraryName, out TModelInfo model)
    {
        model = default;
        var (control, viewModel, container) = Create(ComponentsPanelMode.SimModelsSearch);
        // The default library name only seeds the dialog; model is always returned at its default.
        return new SimModelsSearchDialogPresenter(control, viewModel, container.Resolve<IInternalOptions>()).ShowModal(defaultLibraryName).IsSuccess;
    }

    public static bool TryReplaceSimulationModel(out TComponentSearchResult destination)
    {
        var (control, viewModel, container) = Create(ComponentsPanelMode.SimModelsSearch);
        // This dialog has no source footprint, so a library choice gets a null footprint name.
        return ToSearchResult(new SimModelsReplaceDialogPresenter(control, viewModel, container.Resolve<IInternalOptions>()).ShowModal(), null, out destination);
    }

    private static (ComponentSearchControl control, ComponentSearchViewModel viewModel, ViewContainer container) Create(ComponentsPanelMode mode)
    {
        // Each dialog gets its own container built for its panel mode, and the options and event
        // manager the presenters need are resolved from that same container.
        var container = new ViewContainer(mode);
        var viewModel = container.Resolve<ComponentSearchViewModel>();
        return (new ComponentSearchControl { DataContext = viewModel }, viewModel, container);
    }

    private static SearchDialogResult ShowManagedReplace(ManagedComponentIdentifier component, bool returnRevision, bool onlyManagedSources, bool multiSelect)
    {
        var (control, viewModel, container) = Create(ComponentsPanelMode.Replace);
        // Only the three GUIDs are passed to the dialog; the footprint name stays with the caller
        // and is reattached to the result.
        var id = new ManagedComponentId { VaultGuid = component.VaultGUID, ItemGuid = component.ItemGUID, RevisionGuid = component.RevisionGUID };
        return new ManagedReplaceDialogPresenter(control, viewModel, container.Resolve<IInternalOptions>())
            .ShowModal(id, returnRevision, onlyManagedSources, multiSelect);
    }

    private static SearchDialogResult ShowLibraryReplace(LibraryComponentIdentifier component)
    {
        var (control, viewModel, container) = Create(ComponentsPanelMode.Replace);
        // The host's library identifier is passed to the dialog as the library path.
        var id = new LibraryComponentId { LibraryPath = component.LibraryIdentifier, DesignItemId = component.DesignItemID };
        return new LibraryReplaceDialogPresenter(control, viewModel, container.Resolve<IInternalOptions>()).ShowModal(id);
    }

    /// <summary>The applied filters come as 'name=value' entries joined by '|'.</summary>
    private static SearchDialogResult ShowGenericReplace(TGenericComponentSearchInfo searchInfo, bool returnRevision)
    {
        var (control, viewModel, container) = Create(ComponentsPanelMode.ReplaceGenericComponent);
        // Each entry is split at its first '=' only, so further '=' signs stay in the value. For
        // "Value=10k|Value=22k|Package=0603|bad" this gives Value with {10k, 22k} and Package with
        // {0603}, and "bad" is dropped for lacking '='. A null string gives an empty dictionary.
        var filters = (searchInfo.AppliedFilters ?? string.Empty)
            .Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(entry => entry.Split(new[] { '=' }, 2))
            .Where(pair => pair.Length == 2)
            .GroupBy(pair => pair[0])
            .ToDictionary(g => g.Key, g => (ISet<string>)new HashSet<string>(g.Select(pair => pair[1])));
        var info = new GenericComponentSearchInfo { ComponentType = searchInfo.ComponentType, Keyword = searchInfo.Keyword, AppliedFilters = filters };
        return new GenericComponentReplaceDialogPresenter(control, viewModel, container.Resolve<IInternalOptions>(), container.Resolve<IEventManager>())
            .ShowModal(info, returnRevision);
    }

    private static ManagedComponentSearchDialogResult ToManagedResult(SearchDialogResult result, string footprintName)
    {
        var dialogResult = new ManagedComponentSearchDialogResult();
        // The result succeeds only if the dialog succeeded, the choice was managed and a component
        // was found, so a library choice always reports failure here.
        var chosen = result.ManagedComponentWithRevision ?? result.ManagedComponentsList.FirstOrDefault();
        dialogResult.IsSuccess = result.IsSuccess && result.IsManaged && chosen != null;
        if (dialogResult.IsSuccess)
        {
            dialogResult.Component = ToIdentifier(chosen, footprintName);
        }

        return dialogResult;
    }

    private static bool ToSearchResult(SearchDialogResult result, string footprintName, out TComponentSearchResult destination)
    {
        // destination is always a new object, even when false is returned, so callers never
        // receive null.
        destination = new TComponentSearchResult();
        if (!result.IsSuccess)
        {
            return false;
        }

        destination.IsManaged = result.IsManaged;
        if (!result.IsManaged)
        {
            // The identifier is filled before the check, with null fields when the dialog gave no
            // library component, and in that case false is returned.
            destination.LibraryComponent = ToIdentifier(result.LibraryComponent, footprintName);
            return result.LibraryComponent != null;
        }

        var chosen = result.ManagedComponentWithRevision ?? result.ManagedComponentsList.FirstOrDefault();
        // A managed choice must resolve to an installed vault and then to a revision found by GUID
        // in that vault. A missing vault manager, vault or revision returns false, with IsManaged
        // already set but ManagedComponent left unset.
        var vault = chosen == null ? null : EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(chosen.VaultGuid);
        var revision = vault?.GetItemRevisionsByGUID(chosen.RevisionGuid, new TEDMS_VaultFlags(new TEDMS_VaultFlag[1]), null, null)?.GetFirstItemRevision();
        if (revision == null)
        {
            return false;
        }

        // The HRID is read from the same vault that found the revision.
        destination.ManagedComponent = new TManagedComponentRevision
        {
            VaultGUID = chosen.VaultGuid,
            VaultHRID = vault.GetHRID(),
            ItemRevision = revision,
            FootprintName = footprintName,
        };
        return true;
    }

    /// <summary>
    /// Both converters accept a null id and then give an identifier whose component fields are null
    /// but which still carries the footprint name.
    /// </summary>
    private static ManagedComponentIdentifier ToIdentifier(ManagedComponentId id, string footprintName) => new()
    {
        VaultGUID = id?.VaultGuid,
        ItemGUID = id?.ItemGuid,
        RevisionGUID = id?.RevisionGuid,
        FootprintName = footprintName,
    };

    private static LibraryComponentIdentifier ToIdentifier(LibraryComponentId id, string footprintName) => new()
    {
        LibraryIdentifier = id?.LibraryPath,
        DesignItemID = id?.DesignItemId,
        FootprintName = footprintName,
    };
}
