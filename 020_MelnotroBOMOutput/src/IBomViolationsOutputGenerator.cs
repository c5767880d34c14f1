namespace Melnotro.BOM.Output
{
    /// <summary>
    /// The violations report's output generator.
    /// </summary>
    public interface IBomViolationsOutputGenerator : IBaseOutputGenerator
    {
    }
}
