/*
 * Represents one alternative item in a related-BOM comparison as a row with a display name, health
 * status and menu commands. The constructor reads manufacturer, part number, comment and revision
 * parameters from the compared item, builds the menu texts, wires the commands, then pulls health
 * data through the supplied lookup. Applying is delegated to a ComparisonAlternateApplier built
 * from the same items, which triggers a refresh of the current BOM changes when it finishes.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Melnotro.BOM.Schema;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;
using RT_Workspace;

namespace Melnotro.ActiveBOM.Server.Common
{
    /// <summary>
    /// This class is used to show related bom comparison and display it on UI
    /// </summary>
    public class RelatedBomComparisonAlternativeViewModel : NotifyPropertyChangedBase
    {
        private readonly ComparisonAlternateApplier diffsApplier;
        private readonly IItem parent;

        /// <summary>
        /// Looks up health data by manufacturer and part number; when it is null, no health data is
        /// shown.
        /// </summary>
        private readonly Func<string, string, BomItem> getAlternativeHealthBomItem;

        private IssueLevel issueLevel = IssueLevel.Success;
        private string issuesSummary;
        private string url;
        private bool isManaged;
        /// <summary>
        /// These hold the slot 0 manufacturer and part number, and they stay null when absent.
        /// </summary>
        private string manufacturer;
        private string mpn;

        public IssueLevel IssueLevel
        {
            get => issueLevel;
            set => Set(ref issueLevel, value);
        }

        public string IssuesSummary
        {
            get => issuesSummary;
            set => Set(ref issuesSummary, value);
        }

        public string Url
        {
            get => url;
            set => Set(ref url, value);
        }

        public IItem IItemV2 { get; }
        public ModificationType ModificationType { get; }
        public string Name { get; }

        public ICommand ApplyCommand { get; }
        public ICommand CompareMpnCommand { get; }
        public string CompareMpnText { get; }
        public ICommand ExploreComponentCommand { get; }
        public string ExploreComponentText { get; }
        public ICommand OpenInBomPortalCommand { get; }

        public bool IsAnyMenuCommandEnabled => CanCompareMpn() || CanExploreComponent() || CanOpenInBomPortal();

        /// <summary>
        /// True only when an entry from each group is enabled (compare or explore on one side, the
        /// portal on the other), so a separator between them has entries on both sides.
        /// </summary>
        public bool IsSeparatorVisible => (CanCompareMpn() || CanExploreComponent()) && CanOpenInBomPortal();

        public RelatedBomComparisonAlternativeViewModel(
            IItem parent,
            IItem iitemV2,
            IActiveBomManager bomManager,
            Func<IProject> getProject,
            Action<bool, bool> refreshCurrentBomChanges,
            Func<string, string, BomItem> getAlternativeHealthBomItem)
        {
            IItemV2 = iitemV2;
            this.parent = parent;
            this.getAlternativeHealthBomItem = getAlternativeHealthBomItem;
            ModificationType = IItemV2.ModificationType.GetValueOrDefault();

            diffsApplier = new ComparisonAlternateApplier(
                parent,
                iitemV2,
                bomManager,
                getProject,
                () =>
                {
                    // The applier's completion callback passes fixed arguments to the refresh
                    // action and skips it when none was given.
                    refreshCurrentBomChanges?.Invoke(false, true);
                });

            if (IItemV2.Parameters != null)
            {
                // An item counts as managed when it carries a non-empty RevisionGUID, which
                // decides how ExploreComponent opens it and which text it uses.
                isManaged = IItemV2.Parameters.TryGetValue("RevisionGUID", out var revisionGuid) && !string.IsNullOrEmpty(revisionGuid);
                bool mfrFound = IItemV2.Parameters.TryGetValue(ParameterName.Manufacturer.Name(0), out manufacturer);
                bool mpnFound = IItemV2.Parameters.TryGetValue(ParameterName.Manufacturer.PartNumber(0), out mpn);
                IItemV2.Parameters.TryGetValue("Comment", out var comment);
                // A missing half becomes empty in the interpolation, so a part number alone gives
                // " ABC". The comment is used only when neither value is found, and a blank result
                // falls back to a resource string.
                Name = mfrFound || mpnFound ? $"{manufacturer} {mpn}" : comment;
                Name = string.IsNullOrWhiteSpace(Name) ? Properties.Resources.NoComponentName : Name;

                CompareMpnText = GetCompareMpnText();
                ExploreComponentText = GetExploreComponentText();
            }

            // Without parameters, the name and menu texts stay null, so the compare and explore
            // commands stay disabled.
            ApplyCommand = new SimpleCommand(Apply, CanApply);
            CompareMpnCommand = new SimpleCommand(CompareMpn, CanCompareMpn);
            ExploreComponentCommand = new SimpleCommand(ExploreComponent, CanExploreComponent);
            OpenInBomPortalCommand = new SimpleCommand(OpenInBomPortal, CanOpenInBomPortal);

            InitFromHealthItem();
        }

        private string GetCompareMpnText()
        {
            var parts = new System.Collections.Generic.List<string>();
            // Checks manufacturer slots 0 to 3 and stops at the first slot where both items have
            // all four values and the manufacturer or part number differs, ignoring case.
            for (int i = 0; i < 4; i++)
            {
                var mfrName = ParameterName.Manufacturer.Name(i);
                var mpnName = ParameterName.Manufacturer.PartNumber(i);

                if (RelatedBomHelper.TryGetParameterValue(parent, mfrName, out var parentMfr)
                    && RelatedBomHelper.TryGetParameterValue(parent, mpnName, out var parentMpn)
                    && RelatedBomHelper.TryGetParameterValue(IItemV2, mfrName, out var v2Mfr)
                    && RelatedBomHelper.TryGetParameterValue(IItemV2, mpnName, out var v2Mpn))
                {
                    bool mfrSame = string.Equals(parentMfr, v2Mfr, StringComparison.OrdinalIgnoreCase);
                    bool mpnSame = string.Equals(parentMpn, v2Mpn, StringComparison.OrdinalIgnoreCase);

                    if (!mfrSame || !mpnSame)
                    {
                        parts.Add($"{parentMpn} {parentMfr}");
                        parts.Add($"{v2Mpn} {v2Mfr}");
                        break;
                    }
                }
            }

            // parts holds either no entries or two, so an empty result means no differing slot was
            // found; "P1 MfrA" against "P2 MfrA" gives those two lines joined by a newline.
            if (parts.Count <= 1)
                return string.Empty;

            return string.Join("\n", parts);
        }

        private string GetExploreComponentText()
        {
            // Managed items that have a Revision ID are explored by that ID; all other items use
            // the part number and manufacturer text.
            if (!isManaged || !RelatedBomHelper.TryGetParameterValue(IItemV2, "Revision ID", out var revisionId))
                return $"{mpn} {manufacturer}";

            return revisionId;
        }

        /// <summary>
        /// The kinds are computed on first use and kept for the object's lifetime.
        /// </summary>
        private ComparisonDiffsApplier.ApplyKind[] ApplyKind => applyKind ?? (applyKind = diffsApplier.GetApplyKind().ToArray());
        private ComparisonDiffsApplier.ApplyKind[] applyKind;

        private void Apply()
        {
            if (ApplyKind.Length == 0)
                return;

            // Only the first available kind is applied.
            diffsApplier.Apply(ApplyKind.First());
        }

        private bool CanApply()
        {
            return ApplyKind.Length > 0;
        }

        private void CompareMpn()
        {
            RelatedBomHelper.CompareInMPS(CompareMpnText);
        }

        private bool CanCompareMpn()
        {
            return ModificationType == ModificationType.Modified && !string.IsNullOrEmpty(CompareMpnText);
        }

        private void ExploreComponent()
        {
            if (isManaged)
            {
                RelatedBomHelper.OpenInComponents(ExploreComponentText);
            }
            else
            {
                RelatedBomHelper.OpenInMPS(ExploreComponentText);
            }
        }

        private bool CanExploreComponent()
        {
            return ModificationType == ModificationType.Modified && !string.IsNullOrEmpty(ExploreComponentText);
        }

        private void OpenInBomPortal()
        {
            RelatedBomHelper.OpenPartialUrl(Url);
        }

        private bool CanOpenInBomPortal()
        {
            return ModificationType == ModificationType.Modified && !string.IsNullOrEmpty(Url);
        }

        internal void InitFromHealthItem()
        {
            // Uses the slot 0 values read in the constructor, which are null when the item had no
            // parameters.
            var healthItem = getAlternativeHealthBomItem?.Invoke(manufacturer, mpn);
            if (healthItem != null)
            {
                IssueLevel = RelatedBomHelper.GetIssueLevel(healthItem);
                IssuesSummary = RelatedBomHelper.GetIssuesSummary(healthItem);
                Url = healthItem.CrossProbeUrl;

                // Url drives CanOpenInBomPortal, so WPF is asked to re-query command states; the
                // two computed properties are raised by hand because nothing else signals them.
                CommandManager.InvalidateRequerySuggested();
                RaisePropertyChanged(nameof(IsAnyMenuCommandEnabled));
                RaisePropertyChanged(nameof(IsSeparatorVisible));
            }
        }
    }
}
