namespace Melnotro.Edp.PartSearch.Interfaces.Models
{
    /// <summary>A part choice (manufacturer link) as the part search's dialogs take and hand back: the manufacturer, its part number and the part source.</summary>
    public class PartChoiceModel
    {
        public string Manufacturer { get; set; }

        public string PartNumber { get; set; }

        public string PartSourceGuid { get; set; }
    }
}
