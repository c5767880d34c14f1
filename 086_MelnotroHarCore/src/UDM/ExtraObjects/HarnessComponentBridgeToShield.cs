/*
 * Merges one or more shield segments into a single component bridge for the UDM translation. The
 * constructor sorts the segments by unique id, and the first in that order supplies id, data
 * object, designator, library name, kind, GUIDs and design item id. Parameters are merged across
 * all segments with duplicate names dropped, and the comment is the alphanumerically smallest of
 * the segment comments. The segment list must not be empty, since the identity getters call
 * First().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Interfaces.Attributes;
using Melnotro.Har.Base;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.UDM.ExtraObjects.Interfaces;
using Melnotro.Har.LayoutDrawing.Design;
using static System.FormattableString;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.Core.UDM.ExtraObjects
{
	/// <summary>
	/// An adapter that represents a shield with one or more individually placed segments in the Pin Connector display mode. This adapter is used
	/// when generating the Pin Connector display mode, as shields still have certain properties that
	/// need to be maintained in order to translate that design to UDM.
	/// </summary>
	public class HarnessComponentBridgeToShield : IHarnessComponentBridge
	{

		//------------------------------------------------
		private IReadOnlyList<HarnessShieldData> ShieldDataList { get; }
		/// <summary>
		/// First() throws InvalidOperationException when the list is empty, and every identity
		/// getter goes through this property.
		/// </summary>
		private HarnessShieldData FirstShieldData => ShieldDataList.First();

		[NotNull]
		private HarnessDocument Document { get; }

		//------------------------------------------------
		public Layer2Id Id => FirstShieldData.Id;

		public RT_SchDataModel.ISchDataObject DataObject => FirstShieldData.DataObject;

		public bool IsGenericComponent => false;

		//------------------------------------------------
		public HarnessComponentBridgeToShield([NotNull]IReadOnlyList<HarnessShieldData> shieldDataListList, [NotNull]HarnessDocument document)
		{
			// Sorting by unique id fixes which segment counts as first regardless of input order;
			// ToList stores the sorted result as a new list.
			ShieldDataList = shieldDataListList.OrderBy(shieldData => shieldData.GetUniqueId()).ToList();
			Document = document;
		}

		public RT_Workspace.THarnessObjectType DM_ObjectType() => RT_Workspace.THarnessObjectType.eHarnessShieldType;

		public IReadOnlyList<Adapters.ParameterAdapterBase> CollectParameterAdapters([NotNull] Adapters.DMObjectAdapter ownerObject)
		{
			// The parameters of all segments are flattened in sorted segment order before
			// filtering.
			return CollectParameterAdapters(ownerObject, ShieldDataList.SelectMany(shieldData => shieldData.Parameters));
		}

		private IReadOnlyList<Adapters.ParameterAdapterBase> CollectParameterAdapters([NotNull] Adapters.DMObjectAdapter ownerObject, [NotNull] IEnumerable<HarnessParameter> lineParameters)
		{
			var adapters = new List<Adapters.ParameterAdapterBase>();
			// Length is dropped case-insensitively, and the rest is ordered by name and then by
			// value with the alphanumeric comparer; no Length adapter is added back. For example,
			// two segments holding Material with values B and A sort A first, so A is kept and B
			// is skipped below.
			foreach (var lineParameter in lineParameters.Where(lineParam => !lineParam.Name.Equals("Length", StringComparison.OrdinalIgnoreCase)).OrderBy(lineParam => lineParam.Name, Sch.Base.Utils.AlphaNumericComparatorFast.Instance).ThenBy(lineParam => lineParam.Value, Sch.Base.Utils.AlphaNumericComparatorFast.Instance))
			{
				// A parameter is added only if no adapter so far has the same DM_Name ignoring
				// case, so the first one after sorting wins; each check scans the whole list built
				// so far.
				if (adapters.All(paramAdapter => !string.Equals(paramAdapter.DM_Name(), lineParameter.Name, StringComparison.OrdinalIgnoreCase)))
					adapters.Add(new Adapters.ParameterAdapter(Guid.NewGuid(), ownerObject, lineParameter));
			}

			return adapters;
		}

		public IReadOnlyList<Adapters.ImplementationAdapter> CollectImplementationAdapters([NotNull] Adapters.PartAdapterBase ownerPartAdapter)
		{
			return AdapterUtils.EmptyImplementationAdapters;
		}

		/// <summary>
		/// Fixed at -9999, the same values the line bridges use.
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
			return FirstShieldData.Designator;
		}

		public string GetUniqueIdName()
		{
			return FirstShieldData.GetUniqueId();
		}

		public string GetSourceLibraryName()
		{
			return FirstShieldData.SourceLibraryName;
		}

		public string GetComponentDescription()
		{
			return Resources.Shield;
		}

		public RT_Workspace.TComponentKind GetComponentKind()
		{
			return FirstShieldData.ComponentKind;
		}

		public int GetAllPinCount()
		{
			return 0;
		}

		/// <summary>
		/// The design item id is the first segment's unique id, the same string as GetUniqueIdName.
		/// </summary>
		public string GetDesignItemId()
		{
			return FirstShieldData.GetUniqueId();
		}

		public string GetVaultGUID()
		{
			return FirstShieldData.VaultGUID;
		}

		public string GetItemGUID()
		{
			return FirstShieldData.ItemGUID;
		}

		public string GetRevisionGUID()
		{
			return FirstShieldData.RevisionGUID;
		}

		public string GetComment()
		{
			// Keeps the comment that compares smallest with the alphanumeric comparer; null marks
			// that nothing has been picked yet, so the first segment's comment is taken before
			// comparisons start. With comments B and A the result is A.
			string sortedComment = null;
			foreach (var shieldData in ShieldDataList)
			{
				if (sortedComment == null || Sch.Base.Utils.AlphaNumericComparatorFast.Instance.Compare(shieldData.Comment, sortedComment) < 0)
					sortedComment = shieldData.Comment;
			}
			// If the chosen comment is null or empty, the plural Shields resource text is returned
			// instead.
			if (string.IsNullOrEmpty(sortedComment))
				return Resources.Shields;

			return sortedComment;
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
			return Sch.Base.Utils.PathHelper.GetFileName(Document.FilePath);
		}
	}
}
