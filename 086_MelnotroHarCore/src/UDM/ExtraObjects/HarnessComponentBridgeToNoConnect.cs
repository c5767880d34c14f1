/*
 * Presents a harness no-connect to the UDM translation as a graphical component whose properties
 * are nearly all fixed. Only the id, data object, designator and unique id come from the wrapped
 * no-connect data; location, library, GUID and description getters return zero or empty values.
 * The document is used only to report its file name, and the bridge returns no parameter or
 * implementation adapters.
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
	/// An adapter that represents a no connect in the Pin Connector display mode. This adapter is used
	/// when generating the Pin Connector display mode, as no connects still have certain properties that
	/// need to be maintained in order to translate that design to UDM.
	/// </summary>
	public sealed class HarnessComponentBridgeToNoConnect : IHarnessComponentBridge
	{
		public RT_SchDataModel.ISchDataObject DataObject => NoConnect.DataObject;

		//------------------------------------------------
		[NotNull]
		private HarnessDocument Document { get; }
		/// <summary>
		/// Source of the id, data object, designator and unique id name.
		/// </summary>
		[NotNull]
		private HarnessNoConnectData NoConnect { get; }

		//------------------------------------------------
		public Layer2Id Id => NoConnect.Id;

		public bool IsGenericComponent => false;

		//------------------------------------------------
		public HarnessComponentBridgeToNoConnect([NotNull]HarnessNoConnectData noConnectData,
			[NotNull]HarnessDocument document)
		{
			NoConnect = noConnectData;
			Document = document;
		}

		/// <summary>
		/// Returns the shared empty list from AdapterUtils, so a no-connect contributes no
		/// parameters, not even Length.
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
			return RT_Workspace.THarnessObjectType.eHarnessNoConnectType;
		}

		/// <summary>
		/// Location and designator location are all fixed at 0, not read from the no-connect.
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
			return NoConnect.Designator;
		}

		public string GetUniqueIdName()
		{
			// The unique id name comes from the data's GetUniqueId, unlike the line bridges, which
			// use the string form of Id.
			return NoConnect.GetUniqueId();
		}

		public string GetSourceLibraryName()
		{
			return string.Empty;
		}

		public string GetComponentDescription()
		{
			return string.Empty;
		}

		public RT_Workspace.TComponentKind GetComponentKind()
		{
			// The kind is always graphical, independent of the wrapped data.
			return RT_Workspace.TComponentKind.eComponentKind_Graphical;
		}

		public int GetAllPinCount()
		{
			return 0;
		}

		/// <summary>
		/// The design item id and the vault, item and revision GUIDs are all empty strings.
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
		/// Treated as a single unlocked part numbered 1.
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
