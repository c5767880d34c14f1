using System;
using System.Windows;
using Melnotro.Designer.InteractiveProperties.Contracts;

namespace InteractiveProperties.Providers.MBA.Views
{
    /// <summary>
    /// Supplies the shared XAML resources from this assembly to the panel.
    /// </summary>
    class MbaPropertyResourceProvider : IPropertyResourceProvider
    {
        public ResourceDictionary ExportResources()
        {
            return new ResourceDictionary()
            {
                Source = new System.Uri(@"pack://application:,,,/" + typeof(MbaPropertyResourceProvider)
                                                                       .Assembly.GetName().Name
                                                                   + ";component/Resources/Common.xaml",
                    UriKind.Absolute)
            };
        }
    }
}
