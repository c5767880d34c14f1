/*
 * Document data: three settable vault strings, plus read-only version, document and revision ids,
 * revision date, feature set, layer type extensions and stackup data.
 */
using System;
using System.Collections.Generic;
using Melnotro.Infrastructure.Features;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager
{
    public interface IStackupDocumentData
    {
        /// <summary>
        /// Vault identifiers are strings, unlike DocumentId and RevisionId, which are Guid.
        /// </summary>
        string VaultGuid { get; set; }

        string VaultItemGuid { get; set; }

        string VaultRevisionGuid { get; set; }

        Version Version { get; }

        Guid DocumentId { get; }
        
        Guid RevisionId { get; }
        
        DateTime RevisionDate { get; }

        IEnumerable<IFeatureDescriptor> FeatureSet { get; }

        IEnumerable<ITypeExtensionMetadata> LayerTypeExtensions { get; }

        IStackupData Stackup { get; }
    }
}
