/*
 * Provides the shared part of a component bridge for a harness bundle sub-line and leaves the data
 * object, object type, parameter list, description, design item id and comment to subclasses.
 * Designator, id, component kind and the vault, item and revision GUIDs are read from the line
 * content, while location, library and part fields are fixed. Subclasses build their parameter
 * list through the protected CollectParameterAdapters overload, which puts Length among the names
 * ignored by the builder and appends a Length computed from the line's total length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Interfaces.Attributes;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.UDM.ExtraObjects.Interfaces;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Core.Harness;
using RT_Workspace;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.Core.UDM.ExtraObjects
{
	/// <summary>
	/// An abstract class for creating a component proxy based on a harness line wrapper.
	/// </summary>
	public abstract class HarnessComponentBridgeToLine : IHarnessComponentBridge
	{
		public abstract RT_SchDataModel.ISchDataObject DataObject { get; }

		//------------------------------------------------
		protected HarnessBundleSubLineContent LineContent { get; }

		/// <summary>
		/// Used only for its length unit and file path.
		/// </summary>
		[NotNull]
		private HarnessDocument OwnerDocument { get; }

		//------------------------------------------------
		public Layer2Id Id => LineContent.Id;

		//------------------------------------------------
		protected HarnessComponentBridgeToLine([NotNull]HarnessBundleSubLineContent lineContent,
			[NotNull]HarnessDocument ownerDocument)
		{
			LineContent = lineContent;
			OwnerDocument = ownerDocument;
		}

		public bool IsGenericComponent => false;

		public abstract THarnessObjectType DM_ObjectType();

		public abstract IReadOnlyList<Adapters.ParameterAdapterBase> CollectParameterAdapters([NotNull] Adapters.DMObjectAdapter ownerObject);

		public IReadOnlyList<Adapters.ImplementationAdapter> CollectImplementationAdapters([NotNull] Adapters.PartAdapterBase ownerPartAdapter)
		{
			return AdapterUtils.EmptyImplementationAdapters;
		}

		/// <summary>
		/// Subclasses pass the line's parameters and any extra names to skip; "Length" is always
		/// added to those names before building, and the computed Length adapter is appended last
		/// on the returned mutable list.
		/// </summary>
		[NotNull]
		protected List<Adapters.ParameterAdapterBase> CollectParameterAdapters([NotNull] Adapters.DMObjectAdapter ownerObject, [NotNull] IEnumerable<HarnessParameter> lineParameters, params string[] ignoredParameterNames)
		{
			List<Adapters.ParameterAdapterBase> adapters = ParameterAdaptersBuilder.Build(lineParameters, ownerObject, ignoredParameterNames.Concat("Length"));
			adapters.Add(CreateLengthParameter(ownerObject));
			return adapters;
		}

		private Adapters.SpecialParameterAdapter CreateLengthParameter(Adapters.DMObjectAdapter ownerObject)
		{
			// TotalLength is converted from internal units into the owner document's length unit,
			// and each call draws a new GUID for the adapter.
			string val = Edp.Classes.Utils.HarnessUnitConverter.InternalToHarnessUnitString(LineContent.TotalLength, OwnerDocument.LengthUnit);
			return new Adapters.SpecialParameterAdapter(Guid.NewGuid(), ownerObject, "Length", val);
		}

		/// <summary>
		/// Both coordinates are the fixed value -9999, while the designator location below is fixed
		/// at 0.
		/// </summary>
		public int GetLocationX()
		{
			return -9999;
		}

		public int GetLocationY()
		{
			return -9999;
		}

		public int GetDesignatorLocationX()
		{
			return 0;
		}

		public int GetDesignatorLocationY()
		{
			return 0;
		}

		public string GetFootprint()
		{
			return string.Empty;
		}

		public string GetDesignator()
		{
			return LineContent.Designator;
		}

		/// <summary>
		/// The unique id name is the string form of LineContent.Id.
		/// </summary>
		public string GetUniqueIdName()
		{
			return LineContent.Id.ToString();
		}

		public string GetSourceLibraryName()
		{
			return string.Empty;
		}

		public abstract string GetComponentDescription();

		public TComponentKind GetComponentKind()
		{
			return LineContent.ComponentKind;
		}

		public int GetAllPinCount()
		{
			return 0;
		}

		public abstract string GetDesignItemId();

		public string GetVaultGUID()
		{
			return LineContent.VaultGUID;
		}

		public string GetItemGUID()
		{
			return LineContent.ItemGUID;
		}

		public string GetRevisionGUID()
		{
			return LineContent.RevisionGUID;
		}

		public abstract string GetComment();

		/// <summary>
		/// Library name, database table and library reference lookups are all off or empty for
		/// lines.
		/// </summary>
		public bool GetUseLibraryName()
		{
			return false;
		}

		public bool GetUseDBTableName()
		{
			return false;
		}

		public string GetDatabaseTableName()
		{
			return string.Empty;
		}

		public string GetLibReference()
		{
			return string.Empty;
		}

		/// <summary>
		/// Reported as a single unlocked part numbered 1.
		/// </summary>
		public int GetPartId()
		{
			return 1;
		}

		public bool GetPartIdLocked()
		{
			return false;
		}

		public int GetPartsCount()
		{
			return 1;
		}

		public string GetDocumentName()
		{
			return Sch.Base.Utils.PathHelper.GetFileName(OwnerDocument.FilePath);
		}
	}
}
