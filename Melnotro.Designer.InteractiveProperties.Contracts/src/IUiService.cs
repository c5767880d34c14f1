namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// The panel's user-interface service, which providers take from the host container.
    /// </summary>
    public interface IUiService
    {
    }
}
