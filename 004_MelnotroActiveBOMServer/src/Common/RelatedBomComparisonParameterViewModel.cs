/*
 * Holds one parameter row of a related-BOM comparison: its name, old and new values, and
 * modification type, all fixed at construction.
 */
using Melnotro.BOM.Export.Contracts.JsonCompare;

namespace Melnotro.ActiveBOM.Server.Common
{
    public class RelatedBomComparisonParameterViewModel
    {
        public string Name { get; }
        public string OldValue { get; }
        public string NewValue { get; }
        public ModificationType ModificationType { get; }

        public RelatedBomComparisonParameterViewModel(
            string name,
            string oldValue,
            string newValue,
            ModificationType modificationTypeV2)
        {
            Name = name;
            // Null and empty values both show a resource placeholder, so the two cannot be told
            // apart in the row.
            OldValue = string.IsNullOrEmpty(oldValue)
                ? Properties.Resources.ComparisonParameterNullValueDisplayString
                : oldValue;

            NewValue = string.IsNullOrEmpty(newValue)
                ? Properties.Resources.ComparisonParameterNullValueDisplayString
                : newValue;

            ModificationType = modificationTypeV2;
        }
    }
}
