/*
 * Presents a group of twist records as one harness component. The constructor sorts the records by
 * unique id, and the identity members (Id, DataObject, designator, unique id, item id) read the
 * first record in that order. Parameters and the comment are merged across all records, and the
 * alphanumerically lowest value wins. Placement, library and vault members return fixed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.UDM.ExtraObjects.Interfaces;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Design;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.ExtraObjects
{
	public class HarnessComponentBridgeToTwist : IHarnessComponentBridge
	{
		/// <summary>
		/// Sorted by GetUniqueId in the constructor. It must not be empty, because Id, DataObject
		/// and the designator and id getters call First() and would throw.
		/// </summary>
		private IReadOnlyList<HarnessTwistData> TwistDataList { get; }

		public Layer2Id Id => TwistDataList.First().Id;

		public ISchDataObject DataObject => TwistDataList.First().DataObject;

		public bool IsGenericComponent => false;

		private HarnessDocument Document { get; }

		public HarnessComponentBridgeToTwist(IReadOnlyList<HarnessTwistData> twistDataList, 
			HarnessDocument document)
		{
			Document = document;
			// The sort makes First() the record with the lowest unique id. For example, ids "T2"
			// and "T1" make "T1" the source of Id and the designator.
			TwistDataList = twistDataList.OrderBy(twistData => twistData.GetUniqueId()).ToList();
		}

		public THarnessObjectType DM_ObjectType() => THarnessObjectType.eHarnessTwistType;

		public IReadOnlyList<ParameterAdapterBase> CollectParameterAdapters(DMObjectAdapter ownerObject)
		{
			// Flattens the parameters of every twist into one sequence, so a name found on several
			// twists yields a single adapter; the helper also drops any "Length" parameter.
			return CollectParameterAdapters(ownerObject, TwistDataList.SelectMany(twistData => twistData.Parameters));
		}

		private IReadOnlyList<ParameterAdapterBase> CollectParameterAdapters(DMObjectAdapter ownerObject, IEnumerable<HarnessParameter> lineParameters)
		{
			List<ParameterAdapterBase> parameterAdapters = new List<ParameterAdapterBase>();

			// Make sure we process the parameters in an ordered fashion, as the sequence of available parameters
			// have an impact on the later instantiation of GenericComponentAdapter objects
			foreach (HarnessParameter lineParameter in lineParameters.Where(lineParam => !lineParam.Name.Equals("Length", StringComparison.OrdinalIgnoreCase))
				         .OrderBy(lineParam => lineParam.Name, AlphaNumericComparatorFast.Instance)
				         .ThenBy(lineParam => lineParam.Value, AlphaNumericComparatorFast.Instance))
			{
				// Each name is added only once, compared case-insensitively. Because of the sort,
				// the lowest value wins: Gauge "20" on one twist and "18" on another keeps "18".
				if (parameterAdapters.All(
					paramAdapter => !string.Equals(paramAdapter.DM_Name(), lineParameter.Name, StringComparison.OrdinalIgnoreCase)))
				{
					parameterAdapters.Add(new ParameterAdapter(
						Guid.NewGuid(),
						ownerObject,
						lineParameter));
				}
			}

			return parameterAdapters;
		}

		public IReadOnlyList<ImplementationAdapter> CollectImplementationAdapters(PartAdapterBase ownerPartAdapter)
		{
			return AdapterUtils.EmptyImplementationAdapters;
		}

		/// <summary>
		/// Placement is fixed here rather than read from any twist record.
		/// </summary>
		public int GetLocationX() => -9999;

		public int GetLocationY() => -9999;

		public int GetDesignatorLocationX() => 0;

		public int GetDesignatorLocationY() => 0;

		public string GetFootprint() => string.Empty;

		public string GetDesignator() => TwistDataList.First().Designator;

		public string GetUniqueIdName() => TwistDataList.First().GetUniqueId();

		public string GetSourceLibraryName() => string.Empty;

		public string GetComponentDescription() => Resources.Twist;

		public TComponentKind GetComponentKind() => TComponentKind.eComponentKind_Standard_NoBOM;

		public int GetAllPinCount() => 0;

		public string GetDesignItemId() => TwistDataList.First().GetUniqueId();

		public string GetVaultGUID() => string.Empty;

		public string GetItemGUID() => string.Empty;

		public string GetRevisionGUID() => string.Empty;

		public string GetComment()
		{
			string commentValue = null;
			foreach (HarnessTwistData twistData in TwistDataList)
			{
				HarnessParameter commentParameter = twistData.Parameters
					.FirstOrDefault(param => string.Equals(param.Name, "Comment", StringComparison.OrdinalIgnoreCase));

				// Keeps the lowest comment under AlphaNumericComparatorFast. Once a value is held,
				// a candidate that compares equal or greater is skipped, so "Shielded" followed by
				// "Paired" ends with "Paired".
				if (commentValue != null && AlphaNumericComparatorFast.Instance.Compare(commentParameter?.Value, commentValue) >=
					0) continue;

				commentValue = commentParameter?.Value;
			}

			// If the winning value is null or empty, the plural twist resource text is returned
			// instead.
			if (string.IsNullOrEmpty(commentValue)) return Resources.Twists;

			return commentValue;
		}

		public bool GetUseLibraryName() => false;

		public bool GetUseDBTableName() => false;

		public string GetDatabaseTableName() => string.Empty;

		public string GetLibReference() => string.Empty;

		public int GetPartId() => 1;

		public bool GetPartIdLocked() => false;

		public int GetPartsCount() => 1;

		/// <summary>
		/// Only the file name from the owning document's path is returned, not the full path.
		/// </summary>
		public string GetDocumentName() => PathHelper.GetFileName(Document.FilePath);
	}
}
