/*
 * Loads the where-used entity, keeps the Project, Sheet, Component and ReuseBlock records, and
 * shows them as item view models in a filtered, sorted collection view. Three include flags, plus
 * a combined IncludeAll, drive the filter, and each change refreshes the view. Server models
 * differ: they always pass components, ignore IncludeAll writes, hide the option buttons and use
 * thin items. After loading, the view model counts items by type and picks a no-result message.
 * Offline mode comes first, then hidden parents, then "not used".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Data;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Melnotro.WhereUsed.Interfaces;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    public class WhereUsedViewModel : LoaderViewModelBase<IWhereUsedEntity>
    {
        /// <summary>
        /// Records of any other content type, such as TopAssembly, are dropped during loading.
        /// </summary>
        private static List<WhereUsedContentType> allowedWhereUsedTypes = new()
        {
            WhereUsedContentType.Project,
            WhereUsedContentType.Sheet,
            WhereUsedContentType.Component,
            WhereUsedContentType.ReuseBlock
        };

        private readonly bool isServerModel;
        private readonly Func<bool> isManagedOffline;
        private readonly ICommandSender? commandSender;

        private bool hasInaccessibleParents;
        private List<WhereUsedItemViewModel>? items;
        private ICollectionView? itemsView;
        private int projectCount;
        private int sheetCount;
        private int reuseBlockCount;
        private bool isInfoAvailable;

        /// <summary>
        /// Server models describe usage in components; all other models describe usage in projects.
        /// </summary>
        private string NotUsedText => isServerModel ? "Not used in any component" : "Not used in any project";

        /// <summary>
        /// isManagedOffline is called on each read, so the text follows the current offline state.
        /// </summary>
        public string NoResultText =>
            isManagedOffline() ? "Data is not available in offline mode" : HasInaccessibleParents ? InaccessibleParentsText : NotUsedText;

        public bool ShowOptionButtons => !isServerModel;

        public bool UseThinItems => isServerModel;

        /// <summary>
        /// The other constructor leaves commandSender null, and items built through it cannot
        /// navigate.
        /// </summary>
        public WhereUsedViewModel(ICommandSender commandSender,
            Func<Task<IWhereUsedEntity>> resultTaskCreator,
            Func<bool> isManagedOffline,
            bool isServerModel) : this(resultTaskCreator, isManagedOffline, isServerModel)
        {
            this.commandSender = commandSender;
        }

        public WhereUsedViewModel(Func<Task<IWhereUsedEntity>> resultTaskCreator,
            Func<bool> isManagedOffline,
            bool isServerModel) : base(resultTaskCreator)
        {
            this.isManagedOffline = isManagedOffline;
            this.isServerModel = isServerModel;
        }

        public bool HasInaccessibleParents
        {
            get => hasInaccessibleParents;
            set => Set(ref hasInaccessibleParents, value);
        }
        public string InaccessibleParentsText => "One or more designs were hidden due to access permissions";

        public ICollectionView? ItemsView
        {
            get => itemsView;
            set => Set(ref itemsView, value);
        }

        public int ProjectCount
        {
            get => projectCount;
            private set => Set(ref projectCount, value);
        }

        public int SheetCount
        {
            get => sheetCount;
            private set => Set(ref sheetCount, value);
        }

        public int ReuseBlockCount
        {
            get => reuseBlockCount;
            set => Set(ref reuseBlockCount, value);
        }

        public bool IsInfoAvailable
        {
            get => isInfoAvailable;
            set => Set(ref isInfoAvailable, value);
        }

        /// <summary>
        /// Only PCB projects start included, so IncludeAll starts false.
        /// </summary>
        private bool includePcbProjects = true;
        public bool IncludePcbProjects
        {
            get => includePcbProjects;
            // Each toggle re-runs the filter. Before the first load ItemsView is null, so nothing
            // is refreshed.
            set => SetAndRun(ref includePcbProjects, value, RefreshAll);
        }

        private bool includeSchematicSheets;
        public bool IncludeSchematicSheets
        {
            get => includeSchematicSheets;
            set => SetAndRun(ref includeSchematicSheets, value, RefreshAll);
        }

        private bool includeReuseBlocks;
        public bool IncludeReuseBlocks
        {
            get => includeReuseBlocks;
            set => SetAndRun(ref includeReuseBlocks, value, RefreshAll);
        }

        /// <summary>
        /// IncludeAll is derived from the three flags, so it is renotified together with the view
        /// refresh.
        /// </summary>
        private void RefreshAll()
        {
            RaisePropertyChanged(nameof(IncludeAll));
            ItemsView?.Refresh();
        }

        /// <summary>
        /// Reads true only when all three flags are set. The setter writes the fields directly and
        /// raises the notifications itself, so the view refreshes once rather than three times. It
        /// does nothing for server models or when the value is unchanged.
        /// </summary>
        public bool IncludeAll
        {
            get => IncludePcbProjects && IncludeSchematicSheets && IncludeReuseBlocks;
            set
            {
                if (IncludeAll != value && !isServerModel)
                {
                    includePcbProjects = includeSchematicSheets = includeReuseBlocks = value;
                    RaisePropertyChanged(nameof(IncludePcbProjects));
                    RaisePropertyChanged(nameof(IncludeSchematicSheets));
                    RaisePropertyChanged(nameof(IncludeReuseBlocks));
                    RefreshAll();
                }
            }
        }

        /// <summary>
        /// A null result skips the build and keeps whatever items an earlier load made, which is
        /// null on the first load; that makes IsInfoAvailable false.
        /// </summary>
        protected override void OnLoaded(IWhereUsedEntity? result)
        {
            if (result is not null)
            {
                items = new List<WhereUsedItemViewModel>();

                foreach (var whereUsedData in result.WhereUsedData.Where(item => allowedWhereUsedTypes.Contains(item.ContentType)))
                {
                    var newWhereUsedItem = new WhereUsedItemViewModel(commandSender, whereUsedData);
                    items.Add(newWhereUsedItem);
                }

                // The default view wraps the new list. Sorting puts items that are not deleted
                // first (false before true), then orders by content type enum value, then by name.
                ItemsView = CollectionViewSource.GetDefaultView(items);
                ItemsView.Filter = OnFilter;
                
                itemsView.SortDescriptions.Add(new SortDescription(nameof(WhereUsedItemViewModel.IsItemSoftDeleted), ListSortDirection.Ascending));
                itemsView.SortDescriptions.Add(new SortDescription(nameof(WhereUsedItemViewModel.ContentType), ListSortDirection.Ascending));
                itemsView.SortDescriptions.Add(new SortDescription(nameof(WhereUsedItemViewModel.Name), ListSortDirection.Ascending));

                // The counts and HasResult use every loaded item, not just the ones the current
                // filter shows.
                ProjectCount = items.Count(item => item.ContentType == WhereUsedContentType.Project);
                SheetCount = items.Count(item => item.ContentType == WhereUsedContentType.Sheet);
                ReuseBlockCount = items.Count(item => item.ContentType == WhereUsedContentType.ReuseBlock);
                HasInaccessibleParents = !result.IsAllParentItemsAccessible;

                OnPropertyChanged(nameof(NoResultText));
            }

            IsInfoAvailable = items != null;
            HasResult = IsInfoAvailable && items!.Any();
        }

        /// <summary>
        /// When IncludeAll is true, everything passes. Otherwise an item passes only if its type's
        /// flag is on; components pass only in a server model. Example: with the defaults (projects
        /// only) in a non-server model, projects pass while sheets, reuse blocks and components are
        /// hidden.
        /// </summary>
        private bool OnFilter(object obj)
        {
            var item = (WhereUsedItemViewModel)obj;

            if (!IncludeAll)
            {
                if (isServerModel && item.ContentType == WhereUsedContentType.Component
                    || IncludePcbProjects && item.ContentType == WhereUsedContentType.Project
                    || IncludeSchematicSheets && item.ContentType == WhereUsedContentType.Sheet
                    || IncludeReuseBlocks && item.ContentType == WhereUsedContentType.ReuseBlock)
                {
                    return true;
                }

                return false;
            }

            return true;
        }
    }
}
