namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// A view model as the layouts see it: the id of its view, the path of view ids from the root
    /// view model down to it, and the layout service that offers the view models under it.
    /// </summary>
    public interface IViewModel
    {
        string ViewId { get; }

        string FullViewPath { get; }

        IViewLayoutService LayoutService { get; }
    }
}
