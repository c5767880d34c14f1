/*
 * Adapts a wiring-diagram wire to the harness component bridge, passing most identity, library and
 * vault values straight through from the wrapped HarnessWire. It contributes no parameter or
 * implementation adapters, reports a fixed image index and placement, and takes its document name
 * from the owner document's path.
 */
using System;
using System.Collections.Generic;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Har.Core.UDM.ExtraObjects.Interfaces;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.ExtraObjects
{
	public sealed class HarnessComponentBridgeToWiringWire : IHarnessComponentBridge, ISpecifyImageIndex
	{
		public ISchDataObject DataObject => Wire.DataObject;

		public Layer2Id Id => Wire.Id;

		public bool IsGenericComponent => false;

		private HarnessDocument OwnerDocument { get; }

		private HarnessWire Wire { get; }

		public HarnessComponentBridgeToWiringWire(HarnessWire wire, HarnessDocument ownerDocument)
		{
			Wire = wire;
			OwnerDocument = ownerDocument;
		}

		public IReadOnlyList<ParameterAdapterBase> CollectParameterAdapters(DMObjectAdapter ownerObject)
		{
			// Returns empty arrays, so this component carries no parameters and no
			// implementations.
			return Array.Empty<ParameterAdapterBase>();
		}

		public IReadOnlyList<ImplementationAdapter> CollectImplementationAdapters(PartAdapterBase ownerPartAdapter)
		{
			return Array.Empty<ImplementationAdapter>();
		}

		public THarnessObjectType DM_ObjectType() => THarnessObjectType.eHarnessWireType;

		/// <summary>
		/// A fixed image index for ISpecifyImageIndex, not derived from the wire.
		/// </summary>
		public int DM_ImageIndex() => 399;

		public int GetLocationX() => -9999;

		public int GetLocationY() => -9999;

		public int GetDesignatorLocationX() => 0;

		public int GetDesignatorLocationY() => 0;

		public string GetFootprint() => string.Empty;

		public string GetDesignator() => Wire.Designator;

		public string GetUniqueIdName() => Wire.Id.ToString();

		public string GetSourceLibraryName() => Wire.SourceLibraryName;

		public string GetComponentDescription()
		{
			string description = Wire.Description;
			// An empty or asterisk description is replaced by the generic wire text; GetComment
			// below has no such fallback and returns the wire's comment unchanged.
			return !description.IsEmptyOrAsterisk() ? description : Resources.Wire;
		}

		public TComponentKind GetComponentKind() => Wire.ComponentKind;

		public int GetAllPinCount() => 0;

		public string GetDesignItemId() => Wire.DesignItemId;

		public string GetVaultGUID() => Wire.VaultGUID;

		public string GetItemGUID() => Wire.ItemGUID;

		public string GetRevisionGUID() => Wire.RevisionGUID;

		public string GetComment() => Wire.Comment;

		/// <summary>
		/// These library getters require the wire's DataObject to implement
		/// ISchDataLibraryComponent; otherwise the cast throws InvalidCastException.
		/// </summary>
		public bool GetUseLibraryName() => ((ISchDataLibraryComponent)Wire.DataObject).GetUseLibraryName();

		/// <summary>
		/// Database table use is always reported as off, even though the table name below is read
		/// from the data object.
		/// </summary>
		public bool GetUseDBTableName() => false;

		public string GetDatabaseTableName() => ((ISchDataLibraryComponent)Wire.DataObject).GetDatabaseTableName();

		public string GetLibReference() => ((ISchDataLibraryComponent)Wire.DataObject).GetLibReference();

		public int GetPartId() => 1;

		public bool GetPartIdLocked() => false;

		public int GetPartsCount() => 1;

		public string GetDocumentName() => PathHelper.GetFileName(OwnerDocument.FilePath);
	}
}
