/*
 * Picks a device preview template by building a resource key from the DeviceType enum value and
 * resolving it through the shared template cache.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using System.Windows;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Devices;
using PDNAnalyzer.UI.ViewModels.ViewModelItems.Device;
using PDNAnalyzer.UI.Extensions;
using PDNAnalyzer.UI.ViewModels;
using PDNAnalyzer.UI.Views.UserControls;

namespace PDNAnalyzer.UI.TemplateSelectors
{
    public class DevicePreviewTemplateSelector : BaseDataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is DeviceType deviceType)
            {
                if (container is FrameworkElement element)
                {
                    // The key is the enum member's name plus "DataTemplate". No fallback key is
                    // tried, so a missing resource yields null.
                    var templateKey = $"{deviceType}DataTemplate";
                    return TryGetDataTemplate(templateKey, element);
                }
            }

            return base.SelectTemplate(item, container);
        }
    }
 }
