namespace Melnotro.Designer.SystemDesign.Common.Contracts
{
    /// <summary>
    /// Lets the user pick a component from the libraries; false when the pick was cancelled.
    /// </summary>
    public interface IComponentBrowser
    {
        bool Browse(out ComponentBrowserResult result);
    }
}
