namespace Melnotro.DesignReview.Dto
{
    /// <summary>A design review's id and name.</summary>
    public class DesignReviewBaseData
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
