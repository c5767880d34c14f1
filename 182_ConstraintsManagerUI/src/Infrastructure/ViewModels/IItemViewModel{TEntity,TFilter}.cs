namespace ConstraintsManager.UI.Infrastructure.ViewModels
{
    /// <summary>
    /// A screen model with one current item and a filter.
    /// </summary>
    public interface IItemViewModel<TEntity, TFilter> : IItemViewModel<TEntity>
    {
        TFilter Filter { get; set; }
    }
}
