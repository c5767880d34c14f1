using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Classes;
using Rt_EDMS;

namespace Melnotro.BOM.Output
{
	internal partial class BomCompareOutputGenerator
	{
		/// <summary>
		/// The released revisions of the item in the project's vault, newest first; none without
		/// a vault or an item.
		/// </summary>
		private List<IULB_ItemRevision> GetRevisionList(string itemGuid)
		{
			var vault = Project?.DM_Vault();
			if (vault == null || string.IsNullOrEmpty(itemGuid))
			{
				return new List<IULB_ItemRevision>();
			}
			var revisions = vault.GetLatestRevisionsByItemGUIDs(itemGuid, true, new TEDMS_VaultFlags(new TEDMS_VaultFlag[1]), null, null)?.GetItemRevisions();
			return revisions == null
				? new List<IULB_ItemRevision>()
				: revisions.GetEnumerable<IULB_ItemRevision>().OrderByDescending(revision => revision.GetReleaseDate()).ToList();
		}
	}
}
