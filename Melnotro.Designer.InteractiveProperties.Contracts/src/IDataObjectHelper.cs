namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// The host's helper that every data object is created with (the providers only hand it on).
    /// </summary>
    public interface IDataObjectHelper
    {
    }
}
