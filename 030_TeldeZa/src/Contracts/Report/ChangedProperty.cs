/*
 * Records one property change for a report: its id and name, old and new values, and variant name.
 * Id, name and values are fixed at construction; Group and VariantName can still be set
 * afterwards.
 */
namespace TeldeZa.Contracts.Report
{
    public class ChangedProperty
    {
        public ChangedProperty(DmObjectProperty id, string name, string oldValue, string newValue, string variantName)
        {
            PropertyId = id;
            PropertyName = name;
            OldValue = oldValue;
            NewValue = newValue;
            VariantName = variantName;
        }

        public DmObjectProperty PropertyId { get; }

        public string PropertyName { get; }

        public string OldValue { get; }

        public string NewValue { get; }

        public IChangesGroup Group { get; set; }

        public string VariantName { get; set; }
    }
}
