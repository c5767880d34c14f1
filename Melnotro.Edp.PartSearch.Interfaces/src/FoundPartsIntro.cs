namespace Melnotro.Edp.PartSearch.Interfaces
{
    /// <summary>A predicted part search's count, or why it failed.</summary>
    public class FoundPartsIntro
    {
        public bool Success { get; set; }

        public int CountWithModels { get; set; }

        public string ErrorText { get; set; }
    }
}
