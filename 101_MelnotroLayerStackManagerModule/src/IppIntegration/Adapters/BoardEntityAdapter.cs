/*
 * Presents the board view model's selected branch, section and stack as a single board entity. The
 * constructor captures those selections once, copies the realistic-ratio flag from the document
 * stackup, and builds the sub-stack and layer choice lists. Most properties read through to the
 * captured stack, section or branch. With nothing selected they return an empty string, a default
 * value or false, and their setters do nothing. Match status is worked out again on every read
 * from the branch sections and the cached branch layers. Setting RealisticRatio sends a rebuilt
 * stackup to the document's stackup editor, and does so only once a stackup document is attached
 * and initialization has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.UndoRedo;
using Melnotro.Infrastructure.Wpf;
using Melnotro.LayerStackManager.Abstractions;
using Melnotro.LayerStackManager.Integrations;
using Melnotro.LayerStackManager.Integrations.Board;
using Melnotro.LayerStackManager.Module.Properties;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.ViewModels;
using Melnotro.LayerStackManager.UI.ViewModels.Board.SectionModels;

namespace Melnotro.LayerStackManager.Module.IppIntegration.Adapters
{
    public class BoardEntityAdapter : BaseLayerStackManagerEntityAdapter, ILayerStackBoardEntity
    {
        /// <summary>
        /// These selections are captured once in the constructor, so later selection changes on the
        /// view model are not seen by this adapter.
        /// </summary>
        private readonly BoardBranchViewModel currentBranch;
        private readonly BranchSectionViewModel currentSection;
        private readonly BranchSectionStackViewModel currentStack;
        private readonly BoardMainViewModel sourceObject;

        /// <summary>
        /// Backing field, so that the RealisticRatio setter can also push the change into the
        /// stackup.
        /// </summary>
        private bool realisticRatio;

        /// <summary>
        /// With no source, every captured field stays null. Reads return their fallbacks, setters
        /// do nothing, and the Available arrays and BranchLayers stay null.
        /// </summary>
        public BoardEntityAdapter() : base(ObjectType.Board)
        {
        }

        public BoardEntityAdapter(BoardMainViewModel sourceObject) : base(ObjectType.Board)
        {
            this.sourceObject = sourceObject;
            // Assigns through the property, so UpdateStackupData runs here as well. It returns
            // early when the base class has no stackup or is still initializing. Falls back to
            // true when any link in the chain is null.
            RealisticRatio = this.sourceObject?.Document?.Stackup?.RealisticRatio ?? true;
            currentBranch = this.sourceObject?.SelectedBranch;
            currentSection = this.sourceObject?.SelectedBranchSection;
            currentStack = this.sourceObject?.SelectedBranchSectionStack;
            // Must come after the current fields are set, because FillItemsCollections reads them.
            FillItemsCollections(this.sourceObject);
        }

        public virtual void Initialize(IUndoRecorder recorder, IUIService ui, IMessenger messenger)
        {
            // Hands the view model's document, or null when there is no source, to the base
            // overload.
            Initialize(sourceObject?.Document, recorder, ui, messenger);
        }

        private void FillItemsCollections(BoardMainViewModel sourceDocument)
        {
            if (sourceDocument == null) return;
            // Lists every stack of the source, whatever is selected.
            AvailableSubStacks = sourceDocument.Stacks.Select(x => new SubStackItem { DisplayName = x.DisplayName, Identity = x.Id }).ToArray();
            if (currentStack != null && currentSection != null)
            {
                // Only electric, shared layers that have an id qualify. Display names get an "L"
                // prefix, so display name "3" becomes "L3".
                AvailableLayers = currentStack.Layers.Where(x => x.IsElectric && x.IsShared && x.LayerId.HasValue)
                    .Select(x => new SubStackLayerItem { DisplayName = "L" + x.LayerDisplayName, Identity = x.LayerId.Value })
                    .ToArray();
                
                // Uses the same filter on the parent section's layers. They are kept in a mutable
                // list so that layers already taken can be removed.
                var availableParentLayers = currentSection
                    .GetParentSectionLayers()
                    .Where(x => x.IsElectric && x.IsShared && x.LayerId.HasValue)
                    .Select(x => new {DisplayName = "L" + x.LayerDisplayName, Identity = x.LayerId.Value}).ToList();

                // Removes parent layers that other stacks in the section already use. The current
                // stack is then offered only free layers plus its own. For example, with stack A
                // on L2 and current stack B on L3, L2 is dropped and L3 stays. If the current
                // stack has no id, every stack is counted, the current one included.
                foreach (var stack in currentSection.Stacks.Where(x => currentStack?.Id == null || x.Id != currentStack?.Id))
                {
                    // At most one entry is removed for each stack.
                    var layer = availableParentLayers.FirstOrDefault(x => x.Identity == stack.ParentLayerId);
                    if (layer != null) availableParentLayers.Remove(layer);
                }
                
                AvailableParentLayers = availableParentLayers.Select(x => new SubStackLayerItem { DisplayName = x.DisplayName, Identity = x.Identity }).ToArray();
            }

            // Flattens the layers of every branch section. Without a branch it is an empty list,
            // so GetMatchStatus can query it safely.
            BranchLayers = currentBranch?.BranchSections.SelectMany(x => x.Layers).ToList() ?? new List<LayerSectionViewModel>();
        }

        private List<LayerSectionViewModel> BranchLayers { get; set; }

        public string BranchName
        {
            get => currentBranch?.Name ?? string.Empty;
            set
            {
                if (currentBranch == null) return;
                currentBranch.Name = value;
            }
        }

        public BoardStacksMatchStatus MatchStatus => GetMatchStatus();

        public bool HasParent
        {
            get
            {
                // In single-layer rigid-flex mode, a parent counts only if the parent section
                // itself has a parent. If the branch or parent lookup fails, the code falls
                // through to the plain ParentSectionId check below.
                if (IsSingleLayerMode && IsRigidFlex2 &&  currentSection?.ParentSectionId != null)
                {
                    if (sourceObject.Document.Stackup.Branches.TryGetByKey(currentSection.BranchSectionId.BranchId, out var branch))
                    {
                        if (branch.BranchSections.TryGetByKey(currentSection.ParentSectionId.Value, out var section))
                            return section?.ParentSectionId != null;
                    }
                }
                return currentSection?.ParentSectionId != null;
            }
        }

        public bool IsRootForSection => currentSection?.IsRootForSection ?? false;

        public SubStackSource StackSource => currentStack?.Source ?? default;

        /// <summary>
        /// Counts electric shared layers without requiring a LayerId, so it can be larger than
        /// AvailableLayers.
        /// </summary>
        public int SharedLayers => currentStack?.Layers.Count(x=> x.IsElectric && x.IsShared) ?? 0;

        public bool RealisticRatio
        {
            get => realisticRatio;
            set
            {
                realisticRatio = value;
                UpdateStackupData();
            }
        }

        public Guid? TemplateId
        {
            get => currentStack?.TemplateId;
            set
            {
                // A null value is ignored, so the template id cannot be cleared through this
                // adapter.
                if (currentStack == null || !value.HasValue) return;
                currentStack.TemplateId = value;
            }
        }

        public string SectionName
        {
            get => currentSection?.Name ?? string.Empty;
            set
            {
                if (currentSection == null) return;
                currentSection.Name = value;
            }
        }

        public string StackName
        {
            get => currentStack?.StackName ?? string.Empty;
            set
            {
                if (currentStack == null) return;
                currentStack.StackName = value;
            }
        }

        public string Description
        {
            get => currentStack?.Description ?? string.Empty;
            set
            {
                if (currentStack == null) return;
                currentStack.Description = value;
            }
        }

        public LayerId? ParentLayerId
        {
            get => currentStack?.ParentLayerId;
            set
            {
                if (currentStack == null) return;
                currentStack.ParentLayerId = value;
            }
        }

        public LayerId? LayerId
        {
            get => currentStack?.LayerId;
            set
            {
                if (currentStack == null) return;
                currentStack.LayerId = value;
            }
        }

        public MaterialUsage MaterialUsage
        {
            // Falls back to the enum default when no stack is selected.
            get => currentStack?.MaterialUsage ?? default;
            set
            {
                if (currentStack == null) return;
                currentStack.MaterialUsage = value;
            }
        }

        public bool IsLeftIntrusionsLinked
        {
            get => currentStack?.IsLeftIntrusionsLinked ?? false;
            set
            {
                if (currentStack == null) return;
                currentStack.IsLeftIntrusionsLinked = value;
            }
        }

        public LengthValue IntrusionLeftTop
        {
            get => currentStack?.IntrusionLeftTop ?? default;
            set
            {
                if (currentStack == null) return;
                currentStack.IntrusionLeftTop = value;
            }
        }

        public LengthValue IntrusionLeftBottom
        {
            get => currentStack?.IntrusionLeftBottom ?? default;
            set
            {
                if (currentStack == null) return;
                currentStack.IntrusionLeftBottom = value;
            }
        }

        public bool IsRightIntrusionsLinked
        {
            get => currentStack?.IsRightIntrusionsLinked ?? false;
            set
            {
                if (currentStack == null) return;
                currentStack.IsRightIntrusionsLinked = value;
            }
        }

        public LengthValue IntrusionRightTop
        {
            get => currentStack?.IntrusionRightTop ?? default;
            set
            {
                if (currentStack == null) return;
                currentStack.IntrusionRightTop = value;
            }
        }

        public LengthValue IntrusionRightBottom
        {
            get => currentStack?.IntrusionRightBottom ?? default;
            set
            {
                if (currentStack == null) return;
                currentStack.IntrusionRightBottom = value;
            }
        }

        /// <summary>
        /// Stays null until FillItemsCollections sets it. It also stays null when no stack or no
        /// section is selected.
        /// </summary>
        public SubStackLayerItem[] AvailableParentLayers { get; private set; }

        public SubStackLayerItem[] AvailableLayers { get; private set; }

        /// <summary>
        /// Filled whenever a source is given, independent of the selection.
        /// </summary>
        public SubStackItem[] AvailableSubStacks { get; private set; }

        public bool IsSectionSelected => currentSection != null;
        
        public bool IsStackSelected => currentStack != null;

        /// <summary>
        /// Checks run in priority order: stack errors or overlap first, then critical material
        /// mismatches, then non-critical ones. A branch with one overlapped section and a critical
        /// mismatch reports StacksMismatch.
        /// </summary>
        private BoardStacksMatchStatus GetMatchStatus()
        {
            if (currentBranch == null) return BoardStacksMatchStatus.Match;
            if (currentBranch.BranchSections.Any(x => x.HasStackErrors || x.IsOverlapped))
                return BoardStacksMatchStatus.StacksMismatch;
            // A layer whose mismatch is not flagged as non-critical counts as critical.
            if (BranchLayers.Where(x => !x.IsNotCriticalMaterialsMismatch).Any(x => x.IsMaterialsMismatched))
                return BoardStacksMatchStatus.CriticalMaterialMismatch;
            if (BranchLayers.Where(x => x.IsNotCriticalMaterialsMismatch).Any(x => x.IsMaterialsMismatched))
                return BoardStacksMatchStatus.NotCriticalMaterialMismatch;
            return BoardStacksMatchStatus.Match;
        }

        private void UpdateStackupData()
        {
            // Skips when no stackup is attached or the base class is still initializing. This
            // covers the assignment made in the constructor.
            if (StackupDocument?.Stackup == null || Initializing) return;
            // Runs the editor update under the change-stackup-property action name.
            UpdateSource(
                Resources.UIAction_ChangeStackupProperty,
                () => StackupDocument.DocumentServices.StackupEditor.UpdateStackup(GetStackupData()));
        }

        /// <summary>
        /// Wraps the current stackup in a StackupAdapter and overrides only RealisticRatio with
        /// this adapter's value.
        /// </summary>
        private IStackupData GetStackupData()
        {
            return new StackupAdapter(StackupDocument.Stackup)
            {
                RealisticRatio = RealisticRatio
            };
        }
    }
}
