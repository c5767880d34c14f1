namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// One view model of a layout group: tells whether an existing view model stands for it, and
    /// creates a new one when none does.
    /// </summary>
    public interface IViewModelCreator
    {
        bool Matches(object viewModel);

        object Create();
    }
}
