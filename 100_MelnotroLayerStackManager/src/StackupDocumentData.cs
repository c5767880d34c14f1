/*
 * Wraps a stackup with document-level data: version, document and revision Ids, revision date, the
 * feature set, layer type extensions keyed by their Id, and vault identifier strings.
 */
using System;
using System.Collections.Generic;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Features;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager
{
	public class StackupDocumentData : IStackupDocumentData
	{
		public Version Version { get; set; }
		public Guid DocumentId { get; set; }
		public Guid RevisionId { get; set; }
		public DateTime RevisionDate { get; set; }
		public StackupData Stackup { get; set; }

		IEnumerable<IFeatureDescriptor> IStackupDocumentData.FeatureSet => FeatureSet;
		IEnumerable<ITypeExtensionMetadata> IStackupDocumentData.LayerTypeExtensions => LayerTypeExtensions;
		/// <summary>
		/// Returns the Stackup property, which stays null until it is assigned because it has no
		/// initializer.
		/// </summary>
		IStackupData IStackupDocumentData.Stackup => Stackup;

		/// <summary>
		/// Features and type extensions are keyed by their own Id.
		/// </summary>
		public HashedCollection<Guid, IFeatureDescriptor> FeatureSet { get; } =
			new HashedCollection<Guid, IFeatureDescriptor>(f => f.Id);

		public HashedCollection<Guid, ITypeExtensionMetadata> LayerTypeExtensions { get; } =
			new HashedCollection<Guid, ITypeExtensionMetadata>(te => te.Id);

		public string VaultGuid { get; set; }
		public string VaultItemGuid { get; set; }
		public string VaultRevisionGuid { get; set; }
	}
}
