/*
 * Builds and maintains the sidebar tree of source libraries and exposes commands to add, remove,
 * exclude, include and split them. The tree has one "All" root, whose children are the service's
 * libraries; split child libraries sit one level below those. Adding files, whether through the
 * chooser or drag-and-drop, filters out paths already loaded and only raises LibrariesAddRequest,
 * so a subscriber does the loading. Removing and splitting change the service and then call
 * Reload, which rebuilds the tree and subscribes to each leaf library's change events, debounced
 * into LibrariesChanged. GetSelectedLibraries and HasOnlyModelLibraries read the tree as of the
 * last Reload.
 */
using Melnotro.Controls.Wpf;
using LibraryMigrator.Contracts;
using LibraryMigrator.Contracts.Attributes;
using LibraryMigrator.Contracts.Interfaces;
using LibraryMigrator.Contracts.Interfaces.Models;
using LibraryMigrator.Core;
using LibraryMigrator.Engine.Helpers;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Server.Commands;
using LibraryMigrator.Server.Controllers.Dialogs;
using LibraryMigrator.Server.Core.Presentation;
using LibraryMigrator.Server.Properties;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Common;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Sources.LibrarySplittingDialog;
using LibraryMigrator.Server.ViewModels.Interfaces;
using LibraryMigrator.Server.ViewModels.Interfaces.Views;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Sources
{
    /// <summary>
    /// Provides logic for the source library sidebar and tree.
    /// </summary>
    public class BrowseSourceLibrariesViewModel : NotifyPropertyChangedBase, IMigrationStage_BrowseViewModel
    {
        private readonly ILibraryMigratorService migratorService;
        private readonly Func<ILibrarySplittingDialogViewModel> librarySplittingDialogVmFactory;
        private readonly Func<ILibrarySplittingDialogView> librarySplittingDialogViewFactory;
        /// <summary>
        /// One debouncer is shared by every subscribed library, so a burst of change events from
        /// several libraries collapses into a single LibrariesChanged raise.
        /// </summary>
        private Core.DebounceDispatcher libraryChangedEventDebouncer = new();


        /// <summary>
        /// All source libraries, formatted as a tree.
        /// Note: Used by TreeListView.
        /// </summary>
        public ObservableCollectionEx<SourceLibraryViewModel> Items { get; } = new();

        /// <summary>
        /// Holds tree nodes of any type: the root, Original libraries and Split children. Every
        /// change to it raises SelectionChanged through the handler attached in the constructor.
        /// </summary>
        public ObservableCollectionEx<SourceLibraryViewModel> SelectedItems { get; } = new ObservableCollectionEx<SourceLibraryViewModel>();

        public BrowseSourceLibrariesViewModel(
            ILibraryMigratorService migratorService,
            Func<ILibrarySplittingDialogViewModel> librarySplittingDialogVmFactory,
            Func<ILibrarySplittingDialogView> librarySplittingDialogViewFactory)
        {
            this.migratorService = migratorService;
            this.librarySplittingDialogVmFactory = librarySplittingDialogVmFactory;
            this.librarySplittingDialogViewFactory = librarySplittingDialogViewFactory;

            SelectedItems.CollectionChanged += SelectedItems_CollectionChanged;

            // Sidebar commands
            AddSourcesCommand = new SimpleCommand(AddSources);
            RemoveCommand = new SimpleCommand(RemoveSelected);
            ExcludeCommand = new SimpleCommand(ExcludeSelected);
            IncludeCommand = new SimpleCommand(IncludeSelected);
            OnDragCommand = new RelayCommand<DragEventArgs>(OnDrag);
            OnDropCommand = new RelayCommand<DragEventArgs>(OnDrop);

            // Source library split commands
            SetUpSplittingCommand = new SimpleCommand(SetUpSplitting, CanSetUpSplitting);

            // Re-raises the service's import notification as this view model's
            // ConfigurationImported event.
            this.migratorService.ConfigurationImportedEvent += MigratorService_ConfigurationImportedEvent;
        }

        public event EventHandler SelectionChanged;
        public event EventHandler<LibrariesAddRequestEventArgs> LibrariesAddRequest;
        public event EventHandler LibrariesChanged;
        public event EventHandler ConfigurationImported;

        public ICommand AddSourcesCommand { get; }

        public void AddSources()
        {
            // Paths are passed on only when the chooser reports success; a cancelled chooser
            // changes nothing.
            if (CommonHelper.TryToChooseLibrary(CommonHelper.SupportedLibraryFileExtensions.ToArray(),
                    true, string.Empty, out string[] libraryPathes))
            {
                AddSources(libraryPathes);
            }
        }

        public void AddSources(string[] libraryPaths)
        {
            // Drops each path already loaded, compared case-insensitively with every library's
            // FilePath: "C:\Libs\A.lib" is dropped if "c:\libs\a.lib" is loaded. A path given
            // twice in libraryPaths is checked only against loaded libraries, so both copies pass.
            string[] libraryPathsToRequest = libraryPaths.Where(path => migratorService.LibraryList.All(lib => !string.Equals(lib.FilePath, path, StringComparison.OrdinalIgnoreCase))).ToArray(); // remove duplicates

            if (!libraryPathsToRequest.Any())
                return;

            // Loading happens in whoever handles LibrariesAddRequest; with no subscriber, nothing
            // is added.
            SendAddLibrariesRequest(libraryPathsToRequest);
        }

        public ICommand RemoveCommand { get; }

        private void RemoveSelected()
        {
            // Only Original nodes are removed, and the selected root and Split children are
            // ignored. The list is copied first because Reload later replaces the nodes
            // SelectedItems refers to.
            var libsToRemove = SelectedItems.Where(item => item.Type == SourceLibraryType.Original).ToList();
            foreach (var library in libsToRemove)
            {
                migratorService.RemoveLibrary(library.Model);
            }

            // The service has already changed, so the tree is rebuilt from it before listeners are
            // told.
            Reload();
            LibrariesChanged?.Invoke(this, EventArgs.Empty);
        }

        public ICommand ExcludeCommand { get; }

        private void ExcludeSelected()
        {
            SetSelectedSkipped(state: true);
        }

        public ICommand IncludeCommand { get; }

        private void IncludeSelected()
        {
            SetSelectedSkipped(state: false);
        }

        private void SetSelectedSkipped(bool state)
        {
            // Only Split children can be skipped; other selected nodes are ignored.
            var selectedSplitItems = SelectedItems.Where(item => item.Type == SourceLibraryType.Split).ToList();
            foreach (var library in selectedSplitItems)
            {
                // The setter writes Model.Settings.IsSkipped and raises IsSkipped so the row
                // updates; the service call then records the same state on its side.
                library.IsSkipped = state;
                migratorService.SetSkipLibraryState(library.Model, state);
            }

            LibrariesChanged?.Invoke(this, EventArgs.Empty);
            // Raised although the selection itself is unchanged, so that listeners reading the
            // skip state of selected items re-evaluate.
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public ICommand OnDragCommand { get; }

        /// <summary>
        /// Allows a copy when at least one dropped file is a supported library. It returns without
        /// setting Handled when the data isn't a DataObject.
        /// </summary>
        private void OnDrag(DragEventArgs args)
        {
            var data = args.Data as DataObject;
            if (data == null)
            {
                return;
            }

            // Starts from None, so a list with no supported file shows a rejected drop.
            args.Effects = DragDropEffects.None;

            if (data.ContainsFileDropList())
            {
                foreach (var item in data.GetFileDropList())
                {
                    if (CommonHelper.IsSupportedLibraryFile(item))
                    {
                        args.Effects = DragDropEffects.Copy;
                        break;
                    }
                }
            }

            // Marks the event handled so the drag effect set here is not replaced by default
            // handling.
            args.Handled = true;
        }

        public ICommand OnDropCommand { get; }

        private void OnDrop(DragEventArgs args)
        {
            var data = args.Data as DataObject;
            if (data == null)
            {
                return;
            }

            if (data.ContainsFileDropList())
            {
                // Unsupported files are dropped without notice; AddSources then removes loaded
                // paths and sends no request if none are left.
                var pathes = data.GetFileDropList().Cast<string>().Where(path => CommonHelper.IsSupportedLibraryFile(path)).ToArray();
                AddSources(pathes);
            }
        }

        public ICommand SetUpSplittingCommand { get; }

        public void SetUpSplitting()
        {
            // Splitting needs a server login; if the check fails, nothing else runs.
            if (!migratorService.CheckLoginToServer())
                return;

            // The target is the selected Original component library, or the parent of a selected
            // Split child.
            if (!TryGetLibraryToSplitFromSelection(out SourceLibraryViewModel library))
                return;

            var vm = librarySplittingDialogVmFactory();
            var view = librarySplittingDialogViewFactory();
            // DataContext is set before Init so the view is bound to the same view model that Init
            // configures.
            view.DataContext = vm;

            vm.Init(view, library.Model, migratorService);

            // ShowDialog returns a nullable bool, so only an explicit true rebuilds the tree;
            // false or null leave it as it was.
            var dialogSucceeded = view.ShowDialog();
            if (dialogSucceeded == true)
            {
                Reload();
                LibrariesChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Uses the same resolution as SetUpSplitting, so the command is enabled exactly when a
        /// split target exists.
        /// </summary>
        public bool CanSetUpSplitting()
        {
            return TryGetLibraryToSplitFromSelection(out _);
        }

        /// <summary>
        /// Items changes don't raise this on their own; Reload raises it after each rebuild.
        /// </summary>
        public bool HasItems => Items.Any();

        public void Reload()
        {
            // Replaces every node with new ones built from the service. Nodes compare equal by
            // Model reference, so new nodes can match earlier selected ones. Selection is restored
            // only when the tree isn't empty.
            Items.ReplaceAllSuppressChangeEvents(BuildSourceLibraryTree());
            if (Items.Any())
            {
                TreeSelectionHelper.RestoreOrSelectFirst(SelectedItems, Items);
            }
            RaisePropertyChanged(nameof(HasItems));
        }

        /// <summary>
        /// With the root selected, the result covers every library: unsplit ones as they are, a
        /// collapsed library's single child, and a split library's children. Otherwise the selected
        /// nodes are used directly, with collapsed nodes replaced by their child.
        /// </summary>
        public ILibrary[] GetSelectedLibraries()
        {
            var libs = new List<SourceLibraryViewModel>();

            var selectedRoot = SelectedItems.FirstOrDefault(item => item.Type == SourceLibraryType.All);
            if (selectedRoot != null)
            {
                foreach (var item in selectedRoot.Children)
                {
                    if (item.IsSplitted)
                    {
                        if (item is CollapsedSourceLibraryViewModel collapsedLibViewModel)
                        {
                            // Wraps the child model in a temporary node so the final filter treats
                            // it like the others. Its Type defaults to Original, so IsSkipped is
                            // false and IsSplitted reads the child's own settings.
                            var libraryViewModel = new SourceLibraryViewModel() { Model = collapsedLibViewModel.ChildModel };
                            libs.Add(libraryViewModel);
                        }
                        else
                        {
                            libs.AddRange(item.Children);
                        }
                    }
                    else
                    {
                        libs.Add(item);
                    }
                }
            }
            else
            {
                foreach (var item in SelectedItems)
                {
                    if (item is CollapsedSourceLibraryViewModel collapsedLibViewModel)
                    {
                        var libraryViewModel = new SourceLibraryViewModel() { Model = collapsedLibViewModel.ChildModel };
                        libs.Add(libraryViewModel);
                    }
                    else
                    {
                        libs.Add(item);
                    }
                }
            }

            // Split parents and skipped children are removed. If the root is selected and A is
            // unsplit while B is split into B1 and B2, with B2 skipped, the result is A and B1. A
            // split parent selected on its own yields nothing.
            return libs.Where(lib => !lib.IsSplitted && !lib.IsSkipped).Select(lib => lib.Model).ToArray();
        }

        /// <summary>
        /// Returns false for an empty tree. Skipped Split children are ignored, so a split library
        /// whose children are all skipped counts as model-only.
        /// </summary>
        public bool HasOnlyModelLibraries()
        {
            var rootLibViewModel = Items.FirstOrDefault();
            if (rootLibViewModel == null)
            {
                return false;
            }

            foreach (SourceLibraryViewModel item in rootLibViewModel.Children)
            {
                if (item.IsSplitted)
                {
                    // A collapsed library is judged by the kind of its single child, not by the
                    // kind of its own model.
                    if (item is CollapsedSourceLibraryViewModel collapsedLibViewModel)
                    {
                        if (!collapsedLibViewModel.IsChildAModelLibrary)
                        {
                            return false;
                        }
                    }
                    else if (item.Children.Where(lib => !lib.IsSkipped).Any(lib => !lib.IsModelLibrary))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!item.IsModelLibrary)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private bool TryGetLibraryToSplitFromSelection(out SourceLibraryViewModel library)
        {
            library = null;

            // Only a single selected node can resolve to a split target.
            if (SelectedItems.Count() != 1)
                return false;

            SourceLibraryViewModel selectedLibrary = SelectedItems.First();
            if (selectedLibrary.CanSetUpSplitting)
            {
                library = selectedLibrary;
                return true;
            }
            else if (selectedLibrary.Type == SourceLibraryType.Split)
            {
                // Finds the parent by searching the top-level nodes' Children; Contains compares
                // nodes by Model reference.
                SourceLibraryViewModel selectedRootLibrary = Items.First().Children.FirstOrDefault(item => item.Children.Contains(selectedLibrary));
                if (selectedRootLibrary.CanSetUpSplitting)
                {
                    library = selectedRootLibrary;
                    return true;
                }
            }

            return false;
        }

        private List<SourceLibraryViewModel> BuildSourceLibraryTree()
        {
            var modelLibList = new List<SourceLibraryViewModel>();

            // With no libraries, the tree is empty and has no root node.
            if (migratorService.LibraryList.Count == 0)
                return modelLibList;

            var role = new SourceLibraryViewModel() { Title = Resources.SourceLibraries_TreeRootName, Type = SourceLibraryType.All };
            modelLibList.Add(role);

            foreach (ILibrary libraryModel in migratorService.LibraryList)
            {
                SourceLibraryViewModel library = CreateSourceLibrary(libraryModel);
                role.Children.Add(library);

                // No children: the node counts the library's models and watches the library
                // itself. One child: the node is collapsed, its title gets the child's category,
                // and it counts and watches the child. Two or more children: each child becomes a
                // Split node that is counted and watched.
                switch (libraryModel.ChildLibraryList.Count)
                {
                    case 0: // 1 library
                        library.Count = libraryModel.ModelList.Count;
                        SubscribeToLibraryEvents(libraryModel);
                        break;
                    case 1: // 2 libraries
                        var child = libraryModel.ChildLibraryList.First();
                        library.Title = $"{library.Title} - {child.Category}";
                        library.Count = child.ComponentList.Count;
                        SubscribeToLibraryEvents(child);
                        break;
                    default: // >2 libraries
                        foreach (var childModel in libraryModel.ChildLibraryList)
                        {
                            var child2 = new SourceLibraryViewModel() { Title = childModel.DisplayName, Type = SourceLibraryType.Split, Model = childModel, Count = childModel.ComponentList.Count };
                            library.Children.Add(child2);
                            // The parent total is the sum of its children's totals: children with
                            // 3 and 5 components give 8.
                            library.Count += child2.Count;
                            SubscribeToLibraryEvents(childModel);
                        }
                        break;
                }

                // Create SourceLibraryViewModel with SourceLibraryType settings for library in tree
                SourceLibraryViewModel CreateSourceLibrary(ILibrary library)
                {
                    // Uses the same test as case 1 of the switch, so every one-child library
                    // becomes a collapsed node.
                    if (library.ChildLibraryList.Count == 1)
                        return new CollapsedSourceLibraryViewModel()
                        {
                            Title = library.Name,
                            Type = SourceLibraryType.Original,
                            Model = library
                        };
                    return new SourceLibraryViewModel() { Title = library.Name, Type = SourceLibraryType.Original, Model = library };
                }

                // Subscribe to library events that indicate a change, so we can update the migration workload
                void SubscribeToLibraryEvents(ILibrary library)
                {
                    // All eight change events go to one handler, which debounces them.
                    library.SettingsRestoredEvent += Library_ChangedEvent;
                    library.ComponentTemplateChangedEvent += Library_ChangedEvent;
                    library.ComponentTypeChangedEvent += Library_ChangedEvent;
                    library.ComponentParametersChangedEvent += Library_ChangedEvent;
                    library.ComponentPartChoicesChangedEvent += Library_ChangedEvent;
                    library.EntityIncludedChangedEvent += Library_ChangedEvent;
                    library.EntityFolderPathChangedEvent += Library_ChangedEvent;
                    library.IncludeDatasheetChangedEvent += Library_ChangedEvent;
                }
            }

            // The root shows the total over all top-level nodes, each already summed from its
            // children.
            role.Count = role.Children.Sum(lib => lib.Count);
            return modelLibList;
        }

        private void Library_ChangedEvent(object sender, EventArgs e)
        {
            // Here the sender passed on is the changed library, while the other LibrariesChanged
            // raises pass this view model.
            libraryChangedEventDebouncer.Debounce(() => { LibrariesChanged?.Invoke(sender, EventArgs.Empty); }, DispatcherPriority.Normal);
        }

        private void SelectedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void MigratorService_ConfigurationImportedEvent(object sender, EventArgs e)
        {
            // Forwards the event with the service as sender.
            ConfigurationImported?.Invoke(sender, EventArgs.Empty);
        }

        private void SendAddLibrariesRequest(string[] libraryPathes)
        {
            LibrariesAddRequest?.Invoke(this, new LibrariesAddRequestEventArgs() { LibraryPathes = libraryPathes });
        }
    }
}
