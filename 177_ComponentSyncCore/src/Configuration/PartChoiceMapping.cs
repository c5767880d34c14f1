/*
 * Holds the two column names that pick a component's manufacturer and manufacturer part number,
 * and converts them to and from their stored form. Equality is by value over both names, so two
 * separately created mappings with the same columns count as one. The setters are internal, so
 * code outside the assembly changes the names through PartChoiceMappingCollection, which raises
 * change notifications.
 */
namespace ComponentSync.Core.Configuration
{
    /// <summary>
    /// A part choice of a component: the columns holding its manufacturer and manufacturer part
    /// number.
    /// </summary>
    public class PartChoiceMapping
    {
        /// <summary>
        /// Copies both names unchanged; a stored null name stays null, and such a mapping then
        /// reports IsIncluded as false.
        /// </summary>
        internal static PartChoiceMapping FromStoreData(PartChoiceMappingStoreData storeData) =>
            new PartChoiceMapping(storeData.ManufacturerColumnName, storeData.ManufacturerPartNumberColumnName);

        public PartChoiceMapping(string manufacturerColumnName, string manufacturerPartNumberColumnName)
        {
            ManufacturerColumnName = manufacturerColumnName;
            ManufacturerPartNumberColumnName = manufacturerPartNumberColumnName;
        }

        public string ManufacturerColumnName { get; internal set; }

        public string ManufacturerPartNumberColumnName { get; internal set; }

        /// <summary>
        /// A part choice is exported only when both its columns are chosen.
        /// </summary>
        public bool IsIncluded =>
            !string.IsNullOrEmpty(ManufacturerColumnName) && !string.IsNullOrEmpty(ManufacturerPartNumberColumnName);

        internal PartChoiceMappingStoreData ToStoreData() =>
            new PartChoiceMappingStoreData
            {
                ManufacturerColumnName = ManufacturerColumnName,
                ManufacturerPartNumberColumnName = ManufacturerPartNumberColumnName
            };

        /// <summary>
        /// Uses the string == operator, which is ordinal and case-sensitive; two mappings with both
        /// names null are equal.
        /// </summary>
        public override bool Equals(object obj) =>
            obj is PartChoiceMapping other &&
            ManufacturerColumnName == other.ManufacturerColumnName &&
            ManufacturerPartNumberColumnName == other.ManufacturerPartNumberColumnName;

        /// <summary>
        /// A null name contributes 0. Swapping the two names gives the same hash, but Equals still
        /// tells such mappings apart.
        /// </summary>
        public override int GetHashCode() => (ManufacturerColumnName?.GetHashCode() ?? 0) ^ (ManufacturerPartNumberColumnName?.GetHashCode() ?? 0);
    }
}
