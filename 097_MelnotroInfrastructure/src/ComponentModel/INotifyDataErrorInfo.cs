namespace Melnotro.Infrastructure.ComponentModel
{
    /// <summary>
    /// The infrastructure's own error-notification contract, named apart from
    /// System.ComponentModel.INotifyDataErrorInfo. Files that import both namespaces pick it with a
    /// using alias; no file calls a member on it.
    /// </summary>
    public interface INotifyDataErrorInfo
    {
    }
}
