namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices
{
    /// <summary>
    /// One change to a component's part choices: what to do with which choice.
    /// </summary>
    public class PartChoiceChange
    {
        public ActionPartChoice Action { get; set; }

        public PartChoice PartChoice { get; set; }
    }
}
