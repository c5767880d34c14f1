/*
 * Event data naming the external data provider and the document references it added; both are set
 * once at construction and cannot be changed.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.SupplyChain.Views.ViewModels.PartExtraData
{
    /// <summary>
    /// The document references (datasheets ...) an extra-data provider added to a part.
    /// </summary>
    public class DocumentReferencesAddedEventArgs : EventArgs
    {
        public DocumentReferencesAddedEventArgs(string externalDataProviderName, IReadOnlyList<DocumentReference> documentReferences)
        {
            ExternalDataProviderName = externalDataProviderName;
            DocumentReferences = documentReferences;
        }

        public string ExternalDataProviderName { get; }

        public IReadOnlyList<DocumentReference> DocumentReferences { get; }
    }
}
