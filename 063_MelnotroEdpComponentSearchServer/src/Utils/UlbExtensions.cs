/*
 * Copies vault service objects into the host's vault object interfaces; each object is created
 * empty by the design data server's factory and then filled field by field. Every converter
 * returns null when its input is null or when no factory is available, so callers must handle null
 * in both cases. The link and folder overloads for the vault service proxy types first cast into
 * the matching ALU object and then reuse the ALU converter. Initialize fixes the factory once;
 * until then, each conversion looks up the design data server again.
 */
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Rt_EDesignData;
using Rt_EDMS;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Utils
{
    /// <summary>
    /// The vault service's objects as the host's vault objects (ULB), made by the design data
    /// server's factory; null when the host has no design data server.
    /// </summary>
    public static class UlbExtensions
    {
        private static IEDesignData_EDMSFactory factory;

        /// <summary>
        /// While no factory has been captured, every read falls back to the host's global design
        /// data server; once captured, the factory is kept even if that global changes later.
        /// </summary>
        private static IEDesignData_EDMSFactory Factory => factory ?? DXP.GlobalVars.EDesignData as IEDesignData_EDMSFactory;

        /// <summary>Takes the design data server's factory once, on the thread that starts the search.</summary>
        public static void Initialize() => factory = DXP.GlobalVars.EDesignData as IEDesignData_EDMSFactory;

        public static IULB_ItemRevision ToUlb(this ALU_ItemRevision revision)
        {
            // The factory is not asked for an object when the revision is null, so a null input
            // never creates one.
            var result = revision == null ? null : Factory?.CreateItemRevision();
            if (result == null)
                return null;
            result.SetGUID(revision.GUID);
            result.SetHRID(revision.HRID);
            result.SetRevisionId(revision.RevisionId);
            result.SetItemGUID(revision.ItemGUID);
            result.SetItemHRID(revision.ItemHRID);
            result.SetComment(revision.Comment);
            result.SetDescription(revision.Description);
            result.SetContentTypeGUID(revision.ContentTypeGUID);
            result.SetFolderGUID(revision.FolderGUID);
            result.SetLifeCycleStateGUID(revision.LifeCycleStateGUID);
            result.SetAncestorRevisionGUID(revision.AncestorItemRevisionGUID);
            // The release date is passed as an OLE Automation value, a double counting days, with
            // the time of day as its fraction.
            result.SetReleaseDate(revision.ReleaseDate.ToOADate());
            // A null parameter list is treated as empty; the parameters are set under their HRIDs
            // in list order.
            foreach (var parameter in revision.RevisionParameters ?? new List<ALU_ItemRevisionParameter>())
                result.SetParameter(parameter.HRID, parameter.ParameterValue);
            return result;
        }

        public static IULB_ItemRevisionLink ToUlb(this ALU_ItemRevisionLink link)
        {
            var result = link == null ? null : Factory?.CreateItemRevisionLink();
            if (result == null)
                return null;
            result.SetGUID(link.GUID);
            result.SetHRID(link.HRID);
            result.SetParentItemRevisionGUID(link.ParentItemRevisionGUID);
            result.SetChildItemRevisionGUID(link.ChildItemRevisionGUID);
            result.SetData(link.Data);
            return result;
        }

        public static IULB_ItemRevisionLink ToUlb(this VaultItemRevisionLink link)
        {
            ALU_Object data = new ALU_ItemRevisionLink();
            // CastToALU fills the object passed by reference, and the cast back requires it to
            // still be an ALU_ItemRevisionLink, otherwise an InvalidCastException is thrown.
            link.CastToALU(ref data);
            return ((ALU_ItemRevisionLink)data).ToUlb();
        }

        public static IULB_Folder ToUlb(this ALU_Folder folder)
        {
            var result = folder == null ? null : Factory?.CreateFolder();
            if (result == null)
                return null;
            result.SetGUID(folder.GUID);
            result.SetHRID(folder.HRID);
            result.SetParentFolderGUID(folder.ParentFolderGUID);
            return result;
        }

        public static IULB_Folder ToUlb(this VaultFolder folder)
        {
            ALU_Object data = new ALU_Folder();
            folder.CastToALU(ref data);
            return ((ALU_Folder)data).ToUlb();
        }

        public static IULB_LifeCycleState ToUlb(this ALU_LifeCycleState state)
        {
            var result = state == null ? null : Factory?.CreateLifeCycleState();
            if (result == null)
                return null;
            result.SetGUID(state.GUID);
            result.SetHRID(state.HRID);
            result.SetTextColor(state.TextColor);
            return result;
        }
    }
}
