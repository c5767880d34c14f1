/*
 * Converts vault proxy objects passed as plain object into their ULB interface forms by delegating
 * to the ToUlb extensions.
 */
using Melnotro.Edp.ComponentSearch.ServerWrapper.Utils;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Rt_EDMS;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper
{
	public class UlbConverter : IUlbConverter
	{
		public IULB_ItemRevision? AluRevisionToUlb(object aluItemRevision)
		{
			// A null argument also fails the type pattern, so both null and a wrong type give null
			// instead of throwing.
			if (aluItemRevision is not ALU_ItemRevision itemRevision)
			{
				return null;
			}

			return itemRevision.ToUlb();
		}

		public IULB_ItemRevisionLink? AluRevisionLinkToUlb(object aluItemRevisionLink)
		{
			if (aluItemRevisionLink is not ALU_ItemRevisionLink itemRevisionLink)
			{
				return null;
			}

			return itemRevisionLink.ToUlb();
		}

		public IULB_Folder? AluFolderToUlb(object aluFolder)
		{
			if (aluFolder is not ALU_Folder folder)
			{
				return null;
			}

			return folder.ToUlb();
		}
	}
}
