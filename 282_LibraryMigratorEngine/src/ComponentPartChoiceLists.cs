using System.Collections.Generic;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// A part choice named by a component's parameters: the manufacturer or supplier and its part number.
    /// </summary>
    public class PartChoiceInfo
    {
        public string Name { get; set; }
        public string PartNumber { get; set; }
    }

    /// <summary>
    /// The manufacturer and supplier part choices that a component's parameters name through the
    /// library's part choice mappings.
    /// </summary>
    public class ComponentPartChoiceLists
    {
        public List<PartChoiceInfo> ManufacturerPartChoiceList { get; } = new List<PartChoiceInfo>();
        public List<PartChoiceInfo> SupplierPartChoiceList { get; } = new List<PartChoiceInfo>();
    }
}
