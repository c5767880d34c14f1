/*
 * Runs a blocking batch lookup of manufacturer parts by supplier part numbers through the
 * supply-chain part manager and shows a wait cursor while it waits.
 */
using System;
using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Helpers;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction
{
    static class SupplierLinksManagerHelper
    {
        private static ISupplierPartManager SupplierLinksManager => SupplyChainEntry.Instance.PartManager;

        public static List<ManufacturerPart> BatchPartSearchBySpnList(IReadOnlyCollection<SupplierPartDescriptor> descriptors)
        {
            // A missing part manager is reported by throwing, not by returning an empty result.
            if (SupplierLinksManager == null)
                throw new Exception("Supplier Search Service is not available");

            var timeout = TimeSpan.FromSeconds(30);
            var request = new BatchGetBySpnRequest { Descriptors = descriptors };

            var cancellationTokenSource = new System.Threading.CancellationTokenSource();
            using (new WaitCursor())
            {
                var task = SupplierLinksManager.GetAsync(request, cancellationTokenSource.Token);
                // Blocks the calling thread for up to 30 seconds; if the task faults, Wait throws
                // instead of returning.
                var isCompleted = task.Wait(timeout);
                if (!isCompleted)
                {
                    // On timeout the request is cancelled, a warning is shown and null is
                    // returned, so callers must handle null.
                    cancellationTokenSource.Cancel();
                    MessageBox.ShowWarning("Search finished with timeout", "Warning");
                    return null;
                }
                var result = task.Result;

                // Flattens the batch response into a single list of manufacturer parts.
                return result.FlattenAllManufacturerPartsForSpnSearch(true);
            }
        }
    }
}
