using System;

namespace RT_Workspace
{
    /// <summary>
    /// The host's workspace functions on component unique ids and variants. The unique id of a
    /// component that stands in one variant only carries that variant's name after '@'
    /// ("\ABCDEFGH@Variant").
    /// </summary>
    public static class Functions
    {
        private const char VariantSeparator = '@';

        /// <summary>
        /// True when the id carries a variant name; the out values then hold the id before it and the
        /// name, otherwise the whole id and an empty name.
        /// </summary>
        public static bool CopyUniqueIdAndVariantName(string uniqueId, out string baseUniqueId, out string variantName)
        {
            int separator = uniqueId?.IndexOf(VariantSeparator) ?? -1;
            if (separator < 0)
            {
                baseUniqueId = uniqueId;
                variantName = string.Empty;
                return false;
            }
            baseUniqueId = uniqueId.Substring(0, separator);
            variantName = uniqueId.Substring(separator + 1);
            return true;
        }

        public static string CopyUniqueIdWithoutVariant(string uniqueId)
        {
            CopyUniqueIdAndVariantName(uniqueId, out string baseUniqueId, out _);
            return baseUniqueId;
        }

        public static string CopyVariantWithoutUniqueId(string uniqueId)
        {
            CopyUniqueIdAndVariantName(uniqueId, out _, out string variantName);
            return variantName;
        }

        /// <summary>
        /// Whether the project has a variant of that name (its description), compared without case.
        /// </summary>
        public static bool ProjectVariantExists(IProject project, string variantName)
        {
            if (project == null)
                return false;
            for (int i = 0; i < project.DM_ProjectVariantCount(); i++)
            {
                if (string.Equals(project.DM_ProjectVariants(i).DM_Description(), variantName, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Whether the component an alternate variation puts in place keeps the given footprint.
        /// </summary>
        public static bool IsVariationSameComponentFootprint(IComponentLibraryLink alternateLibraryLink, string footprint)
        {
            if (alternateLibraryLink == null)
                return false;
            return alternateLibraryLink.DM_IsSameFootprint()
                || string.Equals(alternateLibraryLink.DM_Footprint(), footprint, StringComparison.OrdinalIgnoreCase);
        }
    }
}
