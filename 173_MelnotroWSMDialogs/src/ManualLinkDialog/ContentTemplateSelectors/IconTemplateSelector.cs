/*
 * Chooses an icon template from the item's document-kind string and looks that template up as a
 * resource from the container element.
 */
namespace Melnotro.WSM.Dialogs.ManualLinkDialog.ContentTemplateSelectors
{
    using System.Windows;
    using System.Windows.Controls;
    using Melnotro.WSM.Dialogs.Common.ContentTemplateSelectors;

    internal class IconTemplateSelector : BaseDataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Only string items in a FrameworkElement container are mapped. The comparison is
            // exact and case-sensitive, and FindResource throws if a listed key cannot be found.
            if (item is string item2d && container is FrameworkElement element)
            {
                switch (item2d)
                {
                    case "PCB":
                        return element.FindResource("PcbIconTemplate") as DataTemplate;

                    case "SCH":
                        return element.FindResource("SchematicIconTemplate") as DataTemplate;

                    case "MultiBoardDrawing":
                        return element.FindResource("MultiboardIconTemplate") as DataTemplate;

                    case "HarnessDrawing":
                        return element.FindResource("HarnessIconTemplate") as DataTemplate;
                }
            }

            // Non-string items and unlisted strings fall back to the base selector.
            return base.SelectTemplate(item, container);
        }
    }
}
