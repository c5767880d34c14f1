namespace Melnotro.Designer.SystemDesign.Common.Contracts
{
    /// <summary>
    /// The component the user picked in the component browser.
    /// </summary>
    public class ComponentBrowserResult
    {
        public string Name { get; set; }
    }
}
