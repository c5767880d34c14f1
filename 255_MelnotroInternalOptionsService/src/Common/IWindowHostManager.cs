namespace Melnotro.InternalOptions.Service.Common
{
    /// <summary>The window the options page is shown in, as its view model closes it.</summary>
    public interface IWindowHostManager
    {
        void CloseWindow();
    }
}
