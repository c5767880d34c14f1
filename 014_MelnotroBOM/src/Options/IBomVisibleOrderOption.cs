namespace Melnotro.BOM.Options
{
    /// <summary>
    /// Visible columns in display order, each with its width.
    /// </summary>
    public interface IBomVisibleOrderOption : IParameterListOption<int>
    {
    }
}
