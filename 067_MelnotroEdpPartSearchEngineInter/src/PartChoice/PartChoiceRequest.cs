/*
 * Names the item and revision whose part choices are requested.
 */
namespace Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice
{
    public class PartChoiceRequest
    {
        public string ItemGuid { get; set; }

        public string RevisionGuid { get; set; }
    }
}
