/*
 * Produces lists of full components from the board set through SetBoard, either for one design
 * variant, for the board's current variant, or for every variant. Each public query turns its
 * variant into an ID string and passes the selection, together with a SelectorMode, to
 * GetComponentsFromBoard. Helper methods decide whether a component belongs to a project variant,
 * wrap accepted components in FullComponent objects switched to their variant, and find or create
 * the matching board variant. SetBoard must be called first, because the queries cast the stored
 * board to IPCB_BoardEx.
 */
using RT_PCB;
using PCBInterfaces;
using RT_Workspace;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DXP;

namespace Melnotro.PCB.FullComponents
{
    /// <summary>
    /// Supports interaction with board, automatically creates and assigns variants based on component lists.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class FullComponentListGenerator : IPCB_FullComponents
    {
        private IPCB_Board _board;

        /// <summary>
        /// Chooses between filtering for one variant ID and collecting components for all variants.
        /// The all-variants query passes an empty ID.
        /// </summary>
        private enum SelectorMode
        {
            SingleVariant = 0,
            AllVariants = 1,
        }

        public void SetBoard(IPCB_Board board)
        {
            _board = board;
        }

        public IPCB_FullComponentList GetComponents(IPCB_DesignVariant designVariant)
        {
            return GetComponentsFromBoard(SelectorMode.SingleVariant, VariantIDFromVariant(designVariant));
        }

        public IPCB_FullComponentList GetComponentsForCurrentVariant()
        {
            var boardEx = (IPCB_BoardEx)_board;
            return GetComponents(boardEx.GetState_DesignVariants().GetCurrent());
        }

        public IPCB_FullComponentList GetComponentsForAllVariants()
        {
            return GetComponentsFromBoard(SelectorMode.AllVariants, "");
        }

        private IPCB_DesignVariant FindOrCreateVariantByID(string variantId)
        {
            // Creating a variant requires the variants object to implement
            // IPCB_DesignVariants_Extender. The new variant reuses the ID as its name, and null is
            // returned otherwise.
            IPCB_DesignVariant CreateDesignVariant(IPCB_DesignVariants designVariants)
            {
                if (designVariants is IPCB_DesignVariants_Extender designVariantsExtender)
                {
                    return designVariantsExtender.NewVariant(variantId, variantId);
                }
                return null;
            }

            var boardEx = (IPCB_BoardEx)_board;
            var result = boardEx.GetState_DesignVariants().GetDesignVariantByID(variantId);
            // An empty ID never creates a variant, so a component with no variant ID gets a null
            // design variant.
            if (result == null && (variantId != string.Empty))
            {
                result = CreateDesignVariant(boardEx.GetState_DesignVariants());
            }

            return result;
        }

        private string VariantIDFromVariant(IPCB_DesignVariant designVariant)
        {
            // A null variant, or one whose ID is null, maps to an empty ID.
            return designVariant?.GetVariantID() ?? "";
        }

        private IComponentVariation FindComponentVariation(IProjectVariant projectVariant, string componentUniqueID)
        {
            if (projectVariant == null)
                return null;
            return projectVariant.DM_FindComponentVariationByUniqueId(Functions.CopyUniqueIdWithoutVariant(componentUniqueID));
        }

        /// <summary>
        /// With no project variant, an ID that carries a variant name is kept only when no project
        /// variant of that name exists. With a variant, a missing variation keeps the component,
        /// and an ID that names a different variant falls back to the same existence check.
        /// </summary>
        private bool IsComponentInVariant(IProject project, IProjectVariant projectVariant, string componentUniqueId, string footprintId)
        {
            bool r;
            string cutUnique;
            string cutVariantName = null;

            if (projectVariant == null && Functions.CopyUniqueIdAndVariantName(componentUniqueId, out cutUnique, out cutVariantName))
            {
                r = !Functions.ProjectVariantExists(project, cutVariantName);
                return r;
            }

            IComponentVariation compVariation = FindComponentVariation(projectVariant, componentUniqueId);
            if (compVariation == null)
            {
                return true;
            }

            if (Functions.CopyUniqueIdAndVariantName(componentUniqueId, out cutUnique, out cutVariantName) &&
                !StringUtils.Unnull(cutVariantName).Equals(StringUtils.Unnull(projectVariant.DM_Description()), System.StringComparison.OrdinalIgnoreCase))
            {
                r = !Functions.ProjectVariantExists(project, cutVariantName);
                return r;
            }

            // && binds tighter than ||, so the footprint comparison applies only to the
            // alternate-component case.
            return compVariation.DM_VariationKind() == TVariationKind.eVariationKind_None ||
                compVariation.DM_VariationKind() == TVariationKind.eVariationKind_AlternateComponent &&
                           Functions.IsVariationSameComponentFootprint(compVariation.DM_AlternateLibraryLink(), footprintId);
        }

        private IProjectVariant FindProjectVariant(IProject project, string variantId)
        {
            if (project == null)
                return null;
            for (var i = 0; i < project.DM_ProjectVariantCount(); i++)
            {
                var projectVariant = project.DM_ProjectVariants(i);
                // IDs are compared ignoring case under the current culture, after Unnull is
                // applied to both sides.
                if (string.Equals(StringUtils.Unnull(projectVariant.DM_UniqueId()), StringUtils.Unnull(variantId), System.StringComparison.CurrentCultureIgnoreCase))
                {
                    return projectVariant;
                }
            }
            return null;
        }

        private IPCB_FullComponent? AddFullComponentFromComponent(List<IPCB_FullComponent> collection, IPCB_Component compIntf, IPCBComponentInfo compInfo)
        {
            // Components that are neither placed nor single are skipped, and null is returned
            // without touching the collection.
            if (!compInfo.GetIsPlaced() && !compInfo.IsSingleComponent())
            {
                return null;
            }

            string variantId = compInfo.GetVariantID();
            // A fresh component info is built instead of reusing compInfo. It is then switched to
            // the same variant ID, so the wrapper reports that variant's data.
            var newPcbCompInfo = Variants.CreatePCBComponentInfo(compIntf, false);
            newPcbCompInfo.SwitchToVariantByID(variantId);
            var result = new FullComponent(compIntf, newPcbCompInfo, FindOrCreateVariantByID(variantId));
            collection.Add(result);
            return result;
        }
    }
}
