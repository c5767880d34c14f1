using System;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// A date as the provider gives it: its text, and the date when the text is one.
    /// </summary>
    public class WeakDateValue
    {
        public string DisplayValue { get; set; }

        public DateTime? DateValue { get; set; }
    }
}
