using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Common.Wpf.Extensions;
using DevExpress.Mvvm.UI;
using RT_Workspace;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Fluent.Services;
using Melnotro.WSM.Dialogs.Properties;

namespace Melnotro.WSM.Dialogs.ManualLinkDialog.ViewModels
{
    /// <summary>
    ///     View model for ManualLinkDialog
    /// </summary>
    public class ManualLinkDialogViewModel : NotifyPropertyChangedBase, IManualLinkDialog
    {
        private bool isByFootprint;
        private bool isByComment;
        private bool isByDesignator = true;


        /// <summary>
        ///     List of items in manual linking
        /// </summary>
        private readonly IListPair listPair;


        /// <summary>
        ///     Source/base document in manual linking
        /// </summary>
        private readonly IDocument sourceDocument;


        /// <summary>
        ///     Target/related document in manual linking 
        /// </summary>
        private readonly IDocument targetDocument;


        /// <summary>
        ///     Object state manager in manual linking 
        /// </summary>
        private readonly IECOObjectStateManager ecoObjectStateManager;

        /// <summary>
        ///     List of components of source document in manual linking
        /// </summary>
        private ObservableCollectionEx<ManualLinkObjectViewModel> sourceObjectsList = new ObservableCollectionEx<ManualLinkObjectViewModel>();


        /// <summary>
        ///     List of components of target document in manual linking
        /// </summary>
        private ObservableCollectionEx<ManualLinkObjectViewModel> targetObjectsList = new ObservableCollectionEx<ManualLinkObjectViewModel>();


        /// <summary>
        ///     List of matched component pairs in manual linking
        /// </summary>
        private ObservableCollectionEx<ManualLinkMatchObjectViewModel> matchPairsList = new ObservableCollectionEx<ManualLinkMatchObjectViewModel>();


        private ManualLinkMatchObjectViewModel selectedMatchedItem;
        private ManualLinkObjectViewModel selectedSourceItem;
        private ManualLinkObjectViewModel selectedTargetItem;


        private string sourceMask = "*";
        private string targetMask = "*";
        

        /// <summary>
        ///     Creates new instance of view model, initializes necessary collections and commands
        /// </summary>
        /// <param name="listPair">list of components of source and target documents</param>
        /// <param name="sourceDocument">base/source document</param>
        /// <param name="targetDocument">related/target document</param>
        /// <param name="ecoObjectStateManager">object state manager for keeping state of document components</param>
        public ManualLinkDialogViewModel(IListPair listPair, IDocument sourceDocument, IDocument targetDocument, IECOObjectStateManager ecoObjectStateManager)
        {
            this.listPair = listPair;
            this.sourceDocument = sourceDocument;
            this.targetDocument = targetDocument;
            this.ecoObjectStateManager = ecoObjectStateManager;
            // The dialog needs at least one matched pair or one unmatched source object. Unmatched
            // targets alone are not enough to open it.
            if (listPair.GetMatchedPairCount() <= 0 && listPair.GetUnMatchedReferenceObjectCount() <= 0)
            {
                throw new ArgumentException($"'{nameof(IListPair)}' does not contain necessary elements", nameof(listPair));
            }
            
            // The collections must be filled before the default views are taken and the first
            // items selected below.
            RecreateCollections();

            // Each view sorts by SortKey, so the first item selected below is the first in sorted
            // order, not in insertion order.
            MatchCollectionView = CollectionViewSource.GetDefaultView(matchPairsList);
            MatchCollectionView.SortDescriptions.Add(new SortDescription(nameof(ManualLinkObjectViewModel.SortKey), ListSortDirection.Ascending));
            
            SourceCollectionView = CollectionViewSource.GetDefaultView(sourceObjectsList);
            // The filters read SourceMask and TargetMask, which start as "*" so every item with a
            // designator is shown at first.
            SourceCollectionView.Filter = SourceFilter;
            SourceCollectionView.SortDescriptions.Add( new SortDescription(nameof(ManualLinkObjectViewModel.SortKey), ListSortDirection.Ascending));
            
            TargetCollectionView = CollectionViewSource.GetDefaultView(targetObjectsList);
            TargetCollectionView.Filter = TargetFilter;
            TargetCollectionView.SortDescriptions.Add( new SortDescription(nameof(ManualLinkObjectViewModel.SortKey), ListSortDirection.Ascending));
            
            SelectedSourceItem = SourceCollectionView.OfType<ManualLinkObjectViewModel>().FirstOrDefault();
            SelectedTargetItem = TargetCollectionView.OfType<ManualLinkObjectViewModel>().FirstOrDefault();
            SelectedMatchedItem = MatchCollectionView.OfType<ManualLinkMatchObjectViewModel>().FirstOrDefault();

            // Commands are created last, so no action can run against half-built views.
            MatchByCommand = new SimpleCommand(MatchByAction);
            PerformUpdateCommand = new SimpleCommand(PerformUpdateAction);
            UnMatchAllCommand = new SimpleCommand(UnMatchAllAction);
            
            MatchSelectedCommand = new SimpleCommand(MatchSelectedAction);
            UnMatchSelectedCommand = new SimpleCommand(UnMatchSelectedAction);
        }


        /// <summary>
        ///     Currently matched item
        /// </summary>
        public ManualLinkMatchObjectViewModel SelectedMatchedItem
        {
            get => selectedMatchedItem;
            set
            {
                Set(ref selectedMatchedItem, value);
                // CanUnMatch depends on the selection, so the binding must be told whenever the
                // selection changes.
                RaisePropertyChanged(nameof(CanUnMatch));
            }
        }


        /// <summary>
        ///     Currently selected 'source document' item
        /// </summary>
        public ManualLinkObjectViewModel SelectedSourceItem
        {
            get => selectedSourceItem;
            set
            {
                Set(ref selectedSourceItem, value);
                RaisePropertyChanged(nameof(CanMatch));
            }
        }


        /// <summary>
        ///     Currently selected 'target document' item
        /// </summary>
        public ManualLinkObjectViewModel SelectedTargetItem
        {
            get => selectedTargetItem;
            set
            {
                Set(ref selectedTargetItem, value);
                RaisePropertyChanged(nameof(CanMatch));
            }
        }


        /// <summary>
        ///     Automatically matches components by selected parameters <br />
        ///     Invokes <see cref="MatchByAction" /> method
        /// </summary>
        public ICommand MatchByCommand { get; }


        /// <summary>
        ///     Updates 'List of components to be synchronized'. <br />
        ///     Invokes <see cref="PerformUpdateAction" /> method.
        /// </summary>
        public ICommand PerformUpdateCommand { get; }


        /// <summary>
        ///     Unmatched all component pairs. <br />
        ///     Invokes <see cref="UnMatchAllAction" /> method.
        /// </summary>
        public ICommand UnMatchAllCommand { get; }


        /// <summary>
        ///     Matches components from selected "source document" and "target document" item containers. <br />
        ///     Invokes <see cref="MatchSelectedAction" /> method.
        /// </summary>
        public ICommand MatchSelectedCommand { get; }


        /// <summary>
        ///     Unmatches currently matched component pair. <br />
        ///     Invokes <see cref="UnMatchSelectedAction" /> method.
        /// </summary>
        public ICommand UnMatchSelectedCommand { get; }


        /// <summary>
        ///     List of components of 'source document' that are not currently matched
        /// </summary>
        public ICollectionView SourceCollectionView { get; }


        /// <summary>
        ///     List of components of 'target document' that are not currently matched
        /// </summary>
        public ICollectionView TargetCollectionView { get; }


        /// <summary>
        ///     List of matched component pairs.
        /// </summary>
        public ICollectionView MatchCollectionView { get; }


        /// <summary>
        ///     Kind of document (schematic or pcb) of a base/source document 
        /// </summary>
        public string SourceDocumentKind => sourceDocument?.DM_DocumentKind();


        /// <summary>
        ///     Kind of document (schematic or pcb) of a related/target document 
        /// </summary>
        public string TargetDocumentKind => targetDocument?.DM_DocumentKind();


        /// <summary>
        ///     Header of source document component list
        /// </summary>
        public string SourceHeader => string.Format(Resources.ManualLinkDialog_UnMatchedSourceHeader, sourceDocument.DM_FileName());


        /// <summary>
        ///     Header of target document component list
        /// </summary>
        public string TargetHeader => string.Format(Resources.ManualLinkDialog_UnMatchedSourceHeader, targetDocument.DM_FileName());


        /// <summary>
        ///     Header of source document matched component pair list
        /// </summary>
        public string SourceMatchedHeader => string.Format(Resources.ManualLinkDialog_MatchedDocumentComponents, sourceDocument.DM_FileName());
        
        
        /// <summary>
        ///     Header of target document matched component pair list
        /// </summary>
        public string TargetMatchedHeader => string.Format(Resources.ManualLinkDialog_MatchedDocumentComponents, targetDocument.DM_FileName());


        /// <summary>
        ///     Title of manual linking dialog window
        /// </summary>
        public string Title => GetTitle();


        /// <summary>
        ///     Event called after input data is processed
        /// </summary>
        public event EventHandler Updated;


        /// <summary>
        ///     Determines if the unmatching can be performed 
        /// </summary>
        public bool CanUnMatch => matchPairsList.Any() && SelectedMatchedItem != null;

        
        /// <summary>
        ///     Determines if all matched pair items can be unmatched 
        /// </summary>
        public bool CanUnMatchAll => matchPairsList.Any();
        
        
        /// <summary>
        ///     Determines if the matching can be performed 
        /// </summary>
        public bool CanMatch => SourceCollectionView.OfType<ManualLinkObjectViewModel>().Any() && TargetCollectionView.OfType<ManualLinkObjectViewModel>().Any() && SelectedSourceItem != null && SelectedTargetItem != null;


        /// <summary>
        ///     Source get of component name mask 
        /// </summary>
        public string SourceMask
        {
            get => sourceMask;
            set
            {
                // The mask is expected to be non-null. A null from the binding becomes the stored
                // mask and makes the next assignment throw here.
                if (sourceMask.Equals(value))
                {
                    return;
                }
                sourceMask = value;
                // Refresh before reselecting, so the first item is taken from the newly filtered
                // view. The old selection may now be hidden.
                SourceCollectionView.Refresh();
                SelectedSourceItem = SourceCollectionView.OfType<ManualLinkObjectViewModel>().FirstOrDefault();
                RaisePropertyChanged(nameof(CanMatch));
                RaisePropertyChanged(nameof(CanUnMatch));
            }
        }
        
        
        /// <summary>
        ///     Target get of component name mask 
        /// </summary>
        public string TargetMask
        {
            get => targetMask;
            set
            {
                if (targetMask.Equals(value))
                {
                    return;
                }
                targetMask = value;
                TargetCollectionView.Refresh();
                SelectedTargetItem = TargetCollectionView.OfType<ManualLinkObjectViewModel>().FirstOrDefault();
                RaisePropertyChanged(nameof(CanMatch));
                RaisePropertyChanged(nameof(CanUnMatch));
            }
        }
        
        /// <summary>
        ///     Determines, if component matching will happen using it's designator 
        /// </summary>
        public bool IsByDesignator
        {
            get => isByDesignator;
            set
            {
                if (isByDesignator == value)
                {
                    return;
                }
                isByDesignator = value;
                RaisePropertyChanged(nameof(IsByDesignator));
                RaisePropertyChanged(nameof(IsMatchByEnabled));
            }
        }


        /// <summary>
        ///     Determines, if component matching will happen using it's footprint 
        /// </summary>
        public bool IsByFootprint
        {
            get => isByFootprint;
            set
            {
                if (isByFootprint == value)
                {
                    return;
                }

                isByFootprint = value;
                RaisePropertyChanged(nameof(IsByFootprint));
                RaisePropertyChanged(nameof(IsMatchByEnabled));
            }
        }


        /// <summary>
        ///     Determines, if component matching will happen using it's comment 
        /// </summary>
        public bool IsByComment
        {
            get => isByComment;
            set
            {
                if (isByComment == value)
                {
                    return;
                }

                isByComment = value;
                RaisePropertyChanged(nameof(IsByComment));
                RaisePropertyChanged(nameof(IsMatchByEnabled));
            }
        }


        /// <summary>
        ///     Determines, if any component matching method is select for automatic matching
        /// </summary>
        public bool IsMatchByEnabled => IsByDesignator || IsByComment || IsByFootprint;


        
        
        /// <inheritdoc cref="IManualLinkDialog.TryMatch"/>
        public void TryMatch() => MatchSelectedAction();


        
        
        /// <inheritdoc cref="IManualLinkDialog.TryUnMatch"/>
        public void TryUnMatch() => UnMatchSelectedAction();


        /// <summary>
        ///     Opens confirmation dialog and performs updates of component lists if result is positive
        /// </summary>
        private void PerformUpdateAction()
        {
            // Returns without changes when the user declines the confirmation.
            if (!CanPerformUpdate())
            {
                return;
            }

            PerformUpdate();
        }


        /// <summary>
        ///     Performs updates of component lists
        /// </summary>
        private void PerformUpdate()
        {
            // The list pair is cleared fully and rebuilt from the dialog's three lists, so
            // anything not in them is dropped.
            listPair.ClearMatchedPairs();
            listPair.ClearUnMatchedReferenceObjects();
            listPair.ClearUnMatchedTargetObjects();

            foreach (ManualLinkMatchObjectViewModel matchedPair in matchPairsList)
            {
                // Used flags are reset to match each object's final place: matched objects are
                // used, unmatched ones are not.
                ecoObjectStateManager.SetUsed(matchedPair.GetReferenceObject(), true);
                ecoObjectStateManager.SetUsed(matchedPair.GetTargetObject(), true);
                listPair.AddMatchedPair(matchedPair);
            }

            foreach (ManualLinkObjectViewModel sourceItem in sourceObjectsList)
            {
                ecoObjectStateManager.SetUsed(sourceItem.DmObject, false);
                listPair.AddUnMatchedReferenceObject(sourceItem.DmObject);
            }

            foreach (ManualLinkObjectViewModel targetItem in targetObjectsList)
            {
                ecoObjectStateManager.SetUsed(targetItem.DmObject, false);
                listPair.AddUnMatchedTargetObject(targetItem.DmObject);
            }

            // Raised only after the list pair and the state manager are both consistent.
            Updated?.Invoke(this, EventArgs.Empty);
        }


        /// <summary>
        ///     Matches the components (using one or more of ways specified in internal flags) and adds pair to a list of matched components 
        /// </summary>
        private void MatchByAction()
        {
            if (!IsMatchByEnabled)
            {
                return;
            }
            
            HashSet<ManualLinkObjectViewModel> usedTargets = new HashSet<ManualLinkObjectViewModel>();
            HashSet<ManualLinkObjectViewModel> usedSources = new HashSet<ManualLinkObjectViewModel>();

            // Pairs are collected while the source and target lists are only read. Removing items
            // inside this loop would change the collection being enumerated.
            using (matchPairsList.DeclareSuppressChangeEventsBlock())
            {
                foreach (ManualLinkObjectViewModel sourceItem in sourceObjectsList)
                {
                    // FirstOrDefault stops at the first match, so IsMatch marks only the chosen
                    // target as used. Targets tested before it and rejected stay unmarked.
                    ManualLinkObjectViewModel firstOrDefault = targetObjectsList.FirstOrDefault(targetItem => !usedTargets.Contains(targetItem) && IsMatch(sourceItem, targetItem));
                    if (firstOrDefault == null)
                    {
                        continue;
                    }
                    // An automatic match is given the same value 100 as a hand-made pair.
                    matchPairsList.Add(new ManualLinkMatchObjectViewModel(sourceItem.DmObject, firstOrDefault.DmObject, 100, this));

                    usedTargets.Add(firstOrDefault);
                    usedSources.Add(sourceItem);
                }
            }

            // Removal happens after matching so each source is considered once, in list order. An
            // earlier source takes the first suitable target.
            using (sourceObjectsList.DeclareSuppressChangeEventsBlock())
            {
                foreach (ManualLinkObjectViewModel usedSource in usedSources)
                {
                    sourceObjectsList.Remove(usedSource);
                }
            }
            using (targetObjectsList.DeclareSuppressChangeEventsBlock())
            {
                foreach (ManualLinkObjectViewModel usedTarget in usedTargets)
                {
                    targetObjectsList.Remove(usedTarget);
                }
            }

            SelectedMatchedItem = MatchCollectionView.OfType<ManualLinkMatchObjectViewModel>().FirstOrDefault();
            SelectedSourceItem = SourceCollectionView.OfType<ManualLinkObjectViewModel>().FirstOrDefault();
            SelectedTargetItem = TargetCollectionView.OfType<ManualLinkObjectViewModel>().FirstOrDefault();

            // Views are refreshed after the suppressed blocks so sorting and filtering see the
            // final contents.
            RefreshCollections();

            // Raised again because changes made inside suppressed blocks may not have reached the
            // bindings.
            RaisePropertyChanged(nameof(SelectedMatchedItem));
            RaisePropertyChanged(nameof(SelectedTargetItem));
            RaisePropertyChanged(nameof(SelectedSourceItem));
            RaisePropertyChanged(nameof(CanUnMatch));
            RaisePropertyChanged(nameof(CanUnMatchAll));
            RaisePropertyChanged(nameof(CanMatch));
        }


        /// <summary>
        ///     Recreates all internal collections (source item list, target item list, matched item list) 
        /// </summary>
        private void RecreateCollections()
        {
            using (matchPairsList.DeclareSuppressChangeEventsBlock())
            {
                matchPairsList.Clear();
                for (int i = 0, n = listPair.GetMatchedPairCount(); i < n; i++)
                {
                    matchPairsList.Add(new ManualLinkMatchObjectViewModel(listPair.GetMatchedPair(i), this));
                }
            }

            using (sourceObjectsList.DeclareSuppressChangeEventsBlock())
            {
                sourceObjectsList.Clear();
                for (int i = 0, n = listPair.GetUnMatchedReferenceObjectCount(); i < n; i++)
                {
                    sourceObjectsList.Add(new ManualLinkObjectViewModel(listPair.GetUnMatchedReferenceObject(i), this));
                }
            }

            using (targetObjectsList.DeclareSuppressChangeEventsBlock())
            {
                targetObjectsList.Clear();
                for (int i = 0, n = listPair.GetUnMatchedTargetObjectCount(); i < n; i++)
                {
                    targetObjectsList.Add(new ManualLinkObjectViewModel(listPair.GetUnMatchedTargetObject(i), this));
                }
            }
        }


        /// <summary>
        ///     Refreshes all collections
        /// </summary>
        private void RefreshCollections()
        {
            MatchCollectionView?.Refresh();
            SourceCollectionView?.Refresh();
            TargetCollectionView?.Refresh();
        }


        /// <summary>
        ///     Determines if value matches given designator mask (using '<b>*</b>')
        /// </summary>
        /// <param name="value">value to compare</param>
        /// <param name="mask">mask for comparison</param>
        /// <returns>true if mask matches</returns>
        private bool MaskMatches(string value, string mask)
        {
            // A null or empty designator or mask never passes the filter, so such items are hidden
            // from the lists.
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(mask))
            {
                return false;
            }
            
            // A mask of only stars, such as "*" or "**", passes every non-empty value.
            string trimmedMask = mask.Trim('*');
            if (string.IsNullOrEmpty(trimmedMask))
            {
                return true;
            }

            // The stars only allow a substring search. "*R1" and "R1*" both behave as "contains
            // R1", case-insensitively, so "*R1" also passes "R10". A mask with no leading or
            // trailing star passes nothing.
            return (mask.StartsWith("*", StringComparison.InvariantCultureIgnoreCase) || mask.EndsWith("*", StringComparison.InvariantCultureIgnoreCase))
                   && value.IndexOf(trimmedMask, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }


        /// <summary>
        ///     Target item filter for target item list
        /// </summary>
        private bool TargetFilter(object targetItem)
        {
            return targetItem is ManualLinkObjectViewModel targetManualObject && MaskMatches(targetManualObject.PhysicalDesignator, TargetMask);
        }


        /// <summary>
        ///     Source item filter for source item list
        /// </summary>
        private bool SourceFilter(object sourceItem)
        {
            return sourceItem is ManualLinkObjectViewModel sourceManualObject && MaskMatches(sourceManualObject.PhysicalDesignator, SourceMask);
        }


        /// <summary>
        ///     Returns title for manual linking dialog built from the names of the documents being manually linked. <br />
        ///     A PCB source document is named after the target document
        /// </summary>
        /// <returns>Title for manual linking dialog</returns>
        private string GetTitle()
        {
            // The kind is compared with "PCB" case-sensitively, and the document order in the
            // title is swapped for a PCB source.
            return !sourceDocument.DM_DocumentKind().Equals("PCB")
                ? string.Format(Resources.ManualLinkDialog_TitleSchematic, sourceDocument.DM_FileName(), targetDocument.DM_FileName())
                : string.Format(Resources.ManualLinkDialog_TitleSchematic, targetDocument.DM_FileName(), sourceDocument.DM_FileName());
        }


        /// <summary>
        ///     Unmatches currently selected item and adds its source and target components to source and target lists
        /// </summary>
        private void UnMatchSelectedAction()
        {
            if (!CanUnMatch)
            {
                return;
            }

            // The selection is copied because the SelectedSourceItem and SelectedTargetItem
            // assignments below raise change notifications that could alter it.
            ManualLinkMatchObjectViewModel selectedMatchedItem = SelectedMatchedItem;
            
            IDMObject sourceDmObject = selectedMatchedItem.GetReferenceObject();
            IDMObject targetDmObject = selectedMatchedItem.GetTargetObject();

            using (sourceObjectsList.DeclareSuppressChangeEventsBlock())
            {
                // New wrapper objects are made for the freed components rather than reusing
                // earlier ones, so list identity is by wrapper instance.
                ManualLinkObjectViewModel model = new ManualLinkObjectViewModel(sourceDmObject, this);
                // Clearing the used flag lets automatic matching pick these components up again.
                ecoObjectStateManager.SetUsed(model.DmObject, false);
                sourceObjectsList.Add(model);
                SelectedSourceItem = model;
            }
            
            using (targetObjectsList.DeclareSuppressChangeEventsBlock())
            {
                ManualLinkObjectViewModel model = new ManualLinkObjectViewModel(targetDmObject, this);
                ecoObjectStateManager.SetUsed(model.DmObject, false);
                targetObjectsList.Add(model);
                SelectedTargetItem = model;
            }

            using (matchPairsList.DeclareSuppressChangeEventsBlock())
            {
                matchPairsList.Remove(selectedMatchedItem);
                // The first remaining pair in sort order becomes selected, or none when the list
                // is empty.
                SelectedMatchedItem = MatchCollectionView.OfType<ManualLinkMatchObjectViewModel>().FirstOrDefault();
            }

            RefreshCollections();
            
            RaisePropertyChanged(nameof(SelectedMatchedItem));
            RaisePropertyChanged(nameof(SelectedTargetItem));
            RaisePropertyChanged(nameof(SelectedSourceItem));
            RaisePropertyChanged(nameof(CanUnMatch));
            RaisePropertyChanged(nameof(CanUnMatchAll));
            RaisePropertyChanged(nameof(CanMatch));
        }


        /// <summary>
        ///     Pairs two items from source and target item containers and moves them into a matched item list
        /// </summary>
        private void MatchSelectedAction()
        {
            if (!CanMatch)
            {
                return;
            }
            
            ManualLinkObjectViewModel selectedSourceItem = SelectedSourceItem;
            ManualLinkObjectViewModel selectedTargetItem = SelectedTargetItem;

            // The pair is built before the items are removed, because the selected properties are
            // reassigned during removal.
            ManualLinkMatchObjectViewModel model = new ManualLinkMatchObjectViewModel(selectedSourceItem.DmObject, selectedTargetItem.DmObject, 100, this);

            using (sourceObjectsList.DeclareSuppressChangeEventsBlock())
            {
                sourceObjectsList.Remove(selectedSourceItem);
                SelectedSourceItem = SourceCollectionView.OfType<ManualLinkObjectViewModel>().FirstOrDefault();
            }
            using (targetObjectsList.DeclareSuppressChangeEventsBlock())
            {
                targetObjectsList.Remove(selectedTargetItem);
                SelectedTargetItem = TargetCollectionView.OfType<ManualLinkObjectViewModel>().FirstOrDefault();
            }
            
            using (matchPairsList.DeclareSuppressChangeEventsBlock())
            {
                matchPairsList.Add(model);
                // Both objects are marked used so a later automatic match cannot pair them again.
                ecoObjectStateManager.SetUsed(model.GetReferenceObject(), true);
                ecoObjectStateManager.SetUsed(model.GetTargetObject(), true);
                SelectedMatchedItem = model;
            }

            RefreshCollections();
            
            RaisePropertyChanged(nameof(SelectedMatchedItem));
            RaisePropertyChanged(nameof(SelectedTargetItem));
            RaisePropertyChanged(nameof(SelectedSourceItem));
            RaisePropertyChanged(nameof(CanUnMatch));
            RaisePropertyChanged(nameof(CanUnMatchAll));
            RaisePropertyChanged(nameof(CanMatch));
        }


        /// <summary>
        ///     Unmatches all matched component pairs and moves them back into a source and target item lists
        /// </summary>
        private void UnMatchAllAction()
        {
            // These are lazy queries over matchPairsList. They must be turned into lists, as
            // below, before that list is cleared.
            IEnumerable<ManualLinkObjectViewModel> sourceItems = matchPairsList.Select(item => item.GetReferenceObject()).Select(item => new ManualLinkObjectViewModel(item, this));
            IEnumerable<ManualLinkObjectViewModel> targetItems = matchPairsList.Select(item => item.GetTargetObject()).Select(item => new ManualLinkObjectViewModel(item, this));

            using (sourceObjectsList.DeclareSuppressChangeEventsBlock())
            {
                IEnumerable<ManualLinkObjectViewModel> sourceItemList = sourceItems.ToList();
                sourceObjectsList.AddRange(sourceItemList);
                SelectedSourceItem = sourceItemList.FirstOrDefault();

                // Clears the used flag on every item in the list, including ones that were already
                // unmatched before this call.
                foreach (ManualLinkObjectViewModel sourceObject in sourceObjectsList)
                {
                    ecoObjectStateManager.SetUsed(sourceObject.DmObject, false);
                }
            }
            
            using (targetObjectsList.DeclareSuppressChangeEventsBlock())
            {
                IEnumerable<ManualLinkObjectViewModel> targetItemList = targetItems.ToList();
                targetObjectsList.AddRange(targetItemList);
                SelectedTargetItem = targetItemList.FirstOrDefault();

                foreach (ManualLinkObjectViewModel targetObject in targetObjectsList)
                {
                    ecoObjectStateManager.SetUsed(targetObject.DmObject, false);
                }
            }

            using (matchPairsList.DeclareSuppressChangeEventsBlock())
            {
                matchPairsList.Clear();
                // Selection is cleared explicitly because the list is now empty.
                SelectedMatchedItem = null;
            }

            RefreshCollections();
            
            RaisePropertyChanged(nameof(SelectedMatchedItem));
            RaisePropertyChanged(nameof(SelectedTargetItem));
            RaisePropertyChanged(nameof(SelectedSourceItem));
            RaisePropertyChanged(nameof(CanUnMatch));
            RaisePropertyChanged(nameof(CanUnMatchAll));
            RaisePropertyChanged(nameof(CanMatch));
        }


        /// <summary>
        ///     Determine if given source and target components match by current state of flags, comment, footprint or designator respectively. <br />
        ///     Forbids use of already used components
        /// </summary>
        /// <param name="source">source component to compare</param>
        /// <param name="target">target component to compare</param>
        /// <returns>true, if components are match according to flags for comparison</returns>
        private bool IsMatch(ManualLinkObjectViewModel source, ManualLinkObjectViewModel target)
        {
            // Same check as IsMatchByEnabled. With no criterion selected, nothing matches.
            if (!(IsByDesignator || IsByComment || IsByFootprint))
            {
                return false;
            }
            
            // Objects already marked as used never match, so a component paired earlier in this
            // pass or kept from an earlier pairing is skipped.
            if (ecoObjectStateManager.GetUsed(source.DmObject) || ecoObjectStateManager.GetUsed(target.DmObject))
            {
                return false;
            }

            // Each enabled criterion must hold; they are combined with AND. With designator and
            // footprint both on, R1/0603 matches R1/0603 but not R1/0805. Comparison ignores case.
            bool result = true;
            if (IsByDesignator)
            {
                result &= source.PhysicalDesignator.Equals(target.PhysicalDesignator, StringComparison.InvariantCultureIgnoreCase);
            }
            if (IsByComment)
            {
                result &= source.Comment.Equals(target.Comment, StringComparison.InvariantCultureIgnoreCase);
            }
            if (IsByFootprint)
            {
                result &= source.Footprint.Equals(target.Footprint, StringComparison.InvariantCultureIgnoreCase);
            }

            if (!result)
            {
                return false;
            }

            // Marking both objects as used here is a side effect of a successful comparison. The
            // state manager then excludes them from later comparisons even before the caller
            // records the pair.
            ecoObjectStateManager.SetUsed(source.DmObject, true);
            ecoObjectStateManager.SetUsed(target.DmObject, true);
            return true;
        }


        /// <summary>
        ///     Determines whether the operation will result in changing one designator to another and vice versa,
        ///     and asks the user for confirmation in that case.
        /// </summary>
        /// <returns><b>true</b> if the update may be performed, <b>false</b> if the user declined</returns>
        private bool CanPerformUpdate()
        {
            bool result = false;
            // Starts as agreed, so the update goes ahead without a prompt when no original pair
            // was removed, including when the list pair held no matched pairs at all.
            bool userAgreed = true;
            // Walks the pairs the list pair held when the dialog opened, not the edited ones,
            // looking for any pair the user has broken or changed.
            for (int i = 0, n = listPair.GetMatchedPairCount(); i < n; i++)
            {
                IMatchedPair pairItem = listPair.GetMatchedPair(i);
                string source = ((IComponent)pairItem.GetReferenceObject()).DM_PhysicalDesignator();
                string target = ((IComponent)pairItem.GetTargetObject()).DM_PhysicalDesignator();

                // True when this original pair no longer appears in the edited list, matched by
                // both designators with case-sensitive comparison. For example, original R1–R1
                // against edited R1–R2 gives true, and the loop stops at the first such pair.
                result = !matchPairsList.Any(item => ((IComponent)item.GetTargetObject()).DM_PhysicalDesignator().Equals(target, StringComparison.InvariantCulture) && ((IComponent)item.GetReferenceObject()).DM_PhysicalDesignator().Equals(source, StringComparison.InvariantCulture));
                if (result)
                {
                    break;
                }
            }

            if (result)
            {
                // Only a changed or removed pairing triggers the question. Declining returns false
                // and leaves the list pair untouched.
                userAgreed = DXP.Utils.ConfirmNoYes(Resources.InfoDialog_CanPerformUpdate);
            }

            return userAgreed;
        }
    }
}
