namespace Melnotro.BOM.Report.ViewModels
{
    /// <summary>
    /// Whether an option can be used now, and, when not, the reason shown to the user.
    /// </summary>
    public class FeatureAvailability
    {
        public FeatureAvailability(bool isAvailable, string reason = null)
        {
            IsAvailable = isAvailable;
            Reason = reason;
        }

        public bool IsAvailable { get; }
        public string Reason { get; }

        public override bool Equals(object obj) => obj is FeatureAvailability other && other.IsAvailable == IsAvailable && other.Reason == Reason;
        public override int GetHashCode() => IsAvailable.GetHashCode() ^ (Reason?.GetHashCode() ?? 0);
    }
}
