

/*
 * Walks a part's project variants and passes the caller each component variation matching the
 * part, stopping early when the callback sets the break flag. ForEachVariation works out the
 * part's unique id, then runs the private variant loop with a lambda that looks that id up in each
 * variant. The caller's callback gets the same ref break flag, so setting it ends the whole loop.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    internal static class PartHelper
    {
        public delegate void TIComponentVariationCallback(RT_Workspace.IComponentVariation aComponentVariation, ref bool aBreak);
        public delegate void TIProjectVariantCallback(RT_Workspace.IProjectVariant aProjectVariant, ref bool aBreak);

        public static void ForEachVariation(RT_Workspace.IPart part, TIComponentVariationCallback aCallback)
        {
            // For inferred parts the id goes through CopyUniqueIdWithoutVariant first, so each
            // variant is searched by the id without its variant suffix.
            var partUniqueID = part.DM_UniqueId();
            //if the part is not a variation, get a unique id without the variant suffix
            if (part.DM_IsInferredObject())
                partUniqueID = RT_Workspace.Functions.CopyUniqueIdWithoutVariant(partUniqueID);

            ForEachProjectVariant(part,
                (RT_Workspace.IProjectVariant aProjectVariant, ref bool aBreak) =>
                {
                    RT_Workspace.IComponentVariation componentVariation = aProjectVariant.DM_FindComponentVariationByUniqueId(partUniqueID);
                    if (componentVariation != null)
                    {
                        aCallback(componentVariation, ref aBreak);
                    }
                }
            );
        }

        private static void ForEachProjectVariant(RT_Workspace.IPart part, TIProjectVariantCallback aCallback)
        {
            RT_Workspace.IProject thisProject = part.DM_OwnerDocument().DM_Project();
            if (thisProject == null)
                return;

            bool doBreak = false;
            //loop through all the project variants
            for (int idx = 0, count = thisProject.DM_VariantManager().DM_VariantCount(); idx < count; idx++)
            {
                RT_Workspace.IProjectVariant projectVariant = thisProject.DM_VariantManager().DM_Variant(idx);

                //call back action item
                aCallback(projectVariant, ref doBreak);

                // The flag is checked only after the callback returns, so the variant that sets it
                // is still fully handled.
                if (doBreak)
                    break;
            }
        }
    }
}
