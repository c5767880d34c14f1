/*
 * Supplies the shared WPF resources by loading Resources/Common.xaml from the assembly that
 * declares this class, addressed through an absolute pack URI built from that assembly's name.
 */
using System;
using System.Reflection;
using System.Windows;
using Melnotro.Designer.InteractiveProperties.Contracts;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.Views
{
    internal class CstrPropertyResourceProvider : IPropertyResourceProvider
    {
        #region Methods
        public ResourceDictionary ExportResources()
        {
            return new ResourceDictionary
            {
                Source = new Uri($@"pack://application:,,,/{MethodInfo.GetCurrentMethod().DeclaringType!.Assembly.GetName().Name};component/Resources/Common.xaml", UriKind.Absolute)
            };
        }
        #endregion
    }
}
