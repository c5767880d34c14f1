/*
 * Presents a harness splice to the UDM translation as a graphical component whose properties are
 * almost all fixed. The wrapped splice data supplies only the id, data object, designator and
 * unique id; location, library, GUID, comment and description getters return zero or empty values.
 * The document is kept only to report its file name, and no parameter or implementation adapters
 * are produced.
 */
using System.Collections.Generic;
using Melnotro.Dxp.Interfaces.Attributes;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.UDM.ExtraObjects.Interfaces;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.Core.UDM.ExtraObjects
{
	/// <summary>
	/// An adapter that represents a splice in the Pin Connector display mode. This adapter is used
	/// when generating the Pin Connector display mode, as splices still have certain properties that
	/// need to be maintained in order to translate that design to UDM.
	/// </summary>
	public sealed class HarnessComponentBridgeToSplice : IHarnessComponentBridge
	{
		public RT_SchDataModel.ISchDataObject DataObject => SpliceData.DataObject;

		//------------------------------------------------
		[NotNull]
		private HarnessDocument Document { get; }
		/// <summary>
		/// Source of the id, data object, designator and unique id name.
		/// </summary>
		[NotNull]
		private HarnessSpliceData SpliceData { get; }

		//------------------------------------------------
		public Layer2Id Id => SpliceData.Id;

		public bool IsGenericComponent => false;

		//------------------------------------------------
		public HarnessComponentBridgeToSplice([NotNull]HarnessSpliceData spliceData,
			[NotNull]HarnessDocument document)
		{
			SpliceData = spliceData;
			Document = document;
		}

		/// <summary>
		/// Returns the shared empty list, so a splice carries no parameters, not even Length.
		/// </summary>
		public IReadOnlyList<Adapters.ParameterAdapterBase> CollectParameterAdapters([NotNull] Adapters.DMObjectAdapter ownerObject)
		{
			return AdapterUtils.EmptyParameterAdapters;
		}

		public IReadOnlyList<Adapters.ImplementationAdapter> CollectImplementationAdapters([NotNull] Adapters.PartAdapterBase ownerPartAdapter)
		{
			return AdapterUtils.EmptyImplementationAdapters;
		}

		public RT_Workspace.THarnessObjectType DM_ObjectType()
		{
			return RT_Workspace.THarnessObjectType.eHarnessSpliceType;
		}

		/// <summary>
		/// Splice location and designator location are all fixed at 0.
		/// </summary>
		public int GetLocationX()
		{
			return 0;
		}

		public int GetLocationY()
		{
			return 0;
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
			return SpliceData.Designator;
		}

		public string GetUniqueIdName()
		{
			// The unique id name comes from the splice data's GetUniqueId.
			return SpliceData.GetUniqueId();
		}

		public string GetSourceLibraryName()
		{
			return string.Empty;
		}

		public string GetComponentDescription()
		{
			return string.Empty;
		}

		/// <summary>
		/// Always graphical, without reading the splice data.
		/// </summary>
		public RT_Workspace.TComponentKind GetComponentKind()
		{
			return RT_Workspace.TComponentKind.eComponentKind_Graphical;
		}

		public int GetAllPinCount()
		{
			return 0;
		}

		/// <summary>
		/// The design item id and the vault, item and revision GUIDs are empty strings.
		/// </summary>
		public string GetDesignItemId()
		{
			return string.Empty;
		}

		public string GetVaultGUID()
		{
			return string.Empty;
		}

		public string GetItemGUID()
		{
			return string.Empty;
		}

		public string GetRevisionGUID()
		{
			return string.Empty;
		}

		public string GetComment()
		{
			return string.Empty;
		}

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
		/// Reported as one unlocked part numbered 1.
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
			// Returns only the file name part of the document path.
			return Sch.Base.Utils.PathHelper.GetFileName(Document.FilePath);
		}
	}
}
