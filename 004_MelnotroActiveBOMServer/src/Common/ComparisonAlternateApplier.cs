/*
 * Applies one alternate-part difference from a comparison to the BOM. GetApplyKind offers
 * DeleteAlternates for a deleted alternate, AddAlternates for an added one, and nothing otherwise.
 * Apply dispatches the chosen kind to helpers inherited from ComparisonDiffsApplier, and each
 * helper checks the modification type again first.
 */
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Melnotro.Dxp.Client;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ActiveBOM.Server.Common
{
    public class ComparisonAlternateApplier : ComparisonDiffsApplier
    {
        private readonly IItem alternateItem;

        public ComparisonAlternateApplier(IItem comparisonItem, IItem alternateItem, IActiveBomManager bomManager, Func<IProject> getProject, Action onComplete)
            : base(comparisonItem, bomManager, getProject, onComplete)
        {
            this.alternateItem = alternateItem;
        }

        public override IEnumerable<ApplyKind> GetApplyKind()
        {
            if (alternateItem.ModificationType == ModificationType.Deleted)
            {
                return ComparisonDiffsHelper.AsArray(ApplyKind.DeleteAlternates);
            }
            else if (alternateItem.ModificationType == ModificationType.Added)
            {
                return ComparisonDiffsHelper.AsArray(ApplyKind.AddAlternates);
            }

            // Any other modification type yields an empty sequence, so nothing can be applied.
            return Enumerable.Empty<ApplyKind>();
        }

        public override void Apply(ApplyKind applyKind)
        {
            Logger.Info($"ApplyKind: {applyKind}");

            // Apply kinds other than these two are logged and then ignored.
            switch (applyKind)
            {
                case ApplyKind.DeleteAlternates:
                    DeleteAlternates();
                    break;
                case ApplyKind.AddAlternates:
                    AddAlternates();
                    break;
            }
        }

        private void DeleteAlternates()
        {
            if (alternateItem.ModificationType == ModificationType.Deleted)
            {
                DeleteAlternates(new List<IItem>() { alternateItem });
            }
        }

        private void AddAlternates()
        {
            if (alternateItem.ModificationType == ModificationType.Added)
            {
                // The task from AddAlternatesAsync is discarded without being awaited, so Apply
                // returns before the addition completes and this method does not observe its
                // exceptions.
                _ = AddAlternatesAsync(new List<IItem>() { alternateItem }).ConfigureAwait(true);
            }
        }
    }
}
