namespace ConstraintsManager.UI.Infrastructure.ViewModels
{
    /// <summary>
    /// A screen model with one current item.
    /// </summary>
    public interface IItemViewModel<TEntity> : IViewModel
    {
        TEntity CurrentItem { get; set; }
    }
}
