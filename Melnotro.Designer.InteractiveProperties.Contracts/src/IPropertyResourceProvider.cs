using System.Windows;

namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// Hands the panel the resources (templates of its view models) a provider plug-in brings.
    /// </summary>
    public interface IPropertyResourceProvider
    {
        ResourceDictionary ExportResources();
    }
}
