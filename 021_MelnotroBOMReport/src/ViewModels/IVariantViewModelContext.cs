namespace Melnotro.BOM.Report.ViewModels
{
    /// <summary>
    /// The view that lists a project's variants (the report view model) as its variant entries
    /// know it.
    /// </summary>
    public interface IVariantViewModelContext
    {
    }
}
