/*
 * Turns a vault proxy item revision into the Revision DTO used by the search common layer.
 */
using Melnotro.Edp.Search.Common.Interfaces.Dto.ServerObjects;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using System.Linq;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Utils
{
	internal static class AluExtentions
	{
		/// <summary>
		/// Copies scalar fields one for one and rebuilds RevisionParameters as a new list of
		/// HRID/value pairs. A null RevisionParameters makes Select throw ArgumentNullException.
		/// </summary>
		public static Revision ToDto(this ALU_ItemRevision revision) =>
			new Revision
			{
				AncestorItemRevisionGUID = revision.AncestorItemRevisionGUID,
				Comment = revision.Comment,
				ContentTypeGUID = revision.ContentTypeGUID,
				CreatedByGUID = revision.CreatedByGUID,
				CreatedByName = revision.CreatedByName,
				Description = revision.Description,
				FolderGUID = revision.FolderGUID,
				GUID = revision.GUID,
				HRID = revision.HRID,
				ItemGUID = revision.ItemGUID,
				ItemHRID = revision.ItemHRID,
				LifeCycleStateGUID = revision.LifeCycleStateGUID,
				RevisionParameters = revision.RevisionParameters.Select(revisionParameter => new RevisionParameter
				{
					HRID = revisionParameter.HRID,
					ParameterValue = revisionParameter.ParameterValue
				}).ToList()
			};
	}
}
