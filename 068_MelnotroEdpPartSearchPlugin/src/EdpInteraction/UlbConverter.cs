/*
 * Turns untyped vault objects into ULB interfaces. Each method casts its object argument to the
 * matching ALU proxy type, returns null for a null argument, and otherwise hands off to the ToUlb
 * extension methods, which build the ULB object.
 */
#region Using directives
using Melnotro.Edp.EDMServer.Classes.DxpServerSdk;
using Melnotro.Edp.PartSearch.Engine.DxpServerSdk;
using Melnotro.Edp.Search.Common.Interfaces;
using Rt_EDMS;

#endregion

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction
{
    /// <summary>
    /// Auxiliary class that implements mapping to ULB types from ALU types
    /// </summary>
    public class UlbConverter : IUlbConverter
    {
        public IULB_ItemRevision AluRevisionToUlb(object aluItemRevision)
        {
            // A direct cast lets null through as null, but an object of any other type throws
            // InvalidCastException rather than producing null.
            var revision = (Melnotro.Sdk.DxpAppServer.VaultServiceProxy.ALU_ItemRevision)aluItemRevision;

            if (revision == null)
            {
                return null;
            }

            return revision.ToUlb();
        }

        public IULB_ItemRevisionLink AluRevisionLinkToUlb(object aluItemRevisionLink)
        {
            var revisionLink = (Melnotro.Sdk.DxpAppServer.VaultServiceProxy.ALU_ItemRevisionLink)aluItemRevisionLink;

            if (revisionLink == null)
            {
                return null;
            }

            return revisionLink.ToUlb();
        }

        public IULB_Folder AluFolderToUlb(object aluFolder)
        {
            var folder = (Melnotro.Sdk.DxpAppServer.VaultServiceProxy.ALU_Folder)aluFolder;

            if (folder == null)
            {
                return null;
            }

            return folder.ToUlb();
        }
    }
}
