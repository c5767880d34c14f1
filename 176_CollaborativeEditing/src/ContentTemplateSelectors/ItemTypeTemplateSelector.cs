/*
 * Chooses an icon template for a data-model category row from its title text. SelectTemplate
 * handles only string items inside a FrameworkElement. It compares the title case-insensitively
 * against a fixed sequence of localized category names from the resource class, then looks up the
 * matching keyed DataTemplate through the container's resource chain. Titles that match nothing
 * get a catch-all icon, and non-string items go to the base selector.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CollaborativeEditing.Resources;

namespace CollaborativeEditing.ContentTemplateSelectors
{
    public class ItemTypeTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Both checks must pass: a non-string item, or a string in a container that is not a
            // FrameworkElement, skips every lookup and goes to the base class, which supplies no
            // template of its own.
            if (item is string title && container is FrameworkElement frameworkElement)
            {
                // Checks run top to bottom and the first match returns, so if two resource names
                // ever read the same, only the earlier branch can be reached. OrdinalIgnoreCase
                // lets a title that differs from the resource text only in letter case still
                // match.
                if (string.Equals(title, Resources.Resources.DataModel_Nets, StringComparison.OrdinalIgnoreCase))
                {
                    // FindResource searches upward from this element and throws when the key
                    // exists nowhere; the as cast yields null if the key holds something other
                    // than a DataTemplate.
                    return frameworkElement.FindResource("NetIconTemplate") as DataTemplate;
                }

                if (string.Equals(title, Resources.Resources.DataModel_Components, StringComparison.OrdinalIgnoreCase))
                {
                    return frameworkElement.FindResource("ComponentIconTemplate") as DataTemplate;
                }
                
                if (string.Equals(title, Resources.Resources.DataModel_PolygonPours, StringComparison.OrdinalIgnoreCase))
                {
                    return frameworkElement.FindResource("PolygonIconTemplate") as DataTemplate;
                }

                if (string.Equals(title, Resources.Resources.DataModel_Copper, StringComparison.OrdinalIgnoreCase))
                {
                    return frameworkElement.FindResource("CopperIconTemplate") as DataTemplate;
                }

                if (string.Equals(title, Resources.Resources.DataModel_Texts, StringComparison.OrdinalIgnoreCase))
                {
                    return frameworkElement.FindResource("TextIconTemplate") as DataTemplate;
                }

                // Rules, clearance matrices and clearance matrix items share one icon.
                if (string.Equals(title, Resources.Resources.DataModel_Rules, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(title, Resources.Resources.DataModel_ClearanceMatrices, StringComparison.OrdinalIgnoreCase)||
                    string.Equals(title, Resources.Resources.DataModel_ClearanceMatrixItems, StringComparison.OrdinalIgnoreCase))
                {
                    return frameworkElement.FindResource("RulesIconTemplate") as DataTemplate;
                }

                if (string.Equals(title, Resources.Resources.DataModel_Board, StringComparison.OrdinalIgnoreCase))
                {
                    return frameworkElement.FindResource("BoardIconTemplate") as DataTemplate;
                }

                if (string.Equals(title, Resources.Resources.DataModel_ObjectClasses, StringComparison.OrdinalIgnoreCase))
                {
                    return frameworkElement.FindResource("ClassesIconTemplate") as DataTemplate;
                }

                if (string.Equals(title, Resources.Resources.DataModel_Layers, StringComparison.OrdinalIgnoreCase))
                {
                    return frameworkElement.FindResource("LayersIconTemplate") as DataTemplate;
                }

                if (string.Equals(title, Resources.Resources.DataModel_Accordions, StringComparison.OrdinalIgnoreCase))
                {
                    return frameworkElement.FindResource("AccordionsIconTemplate") as DataTemplate;
                }

                if (string.Equals(title, Resources.Resources.DataModel_DifferentialPairs, StringComparison.OrdinalIgnoreCase))
                {
                    return frameworkElement.FindResource("DiffPairsIconTemplate") as DataTemplate;
                }

                if (string.Equals(title, Resources.Resources.DataModel_Silkscreen, StringComparison.OrdinalIgnoreCase))
                {
                    return frameworkElement.FindResource("SilkscreenIconTemplate") as DataTemplate;
                }

                if (string.Equals(title, Resources.Resources.DataModel_Mechanical, StringComparison.OrdinalIgnoreCase))
                {
                    return frameworkElement.FindResource("MechanicalIconTemplate") as DataTemplate;
                }

                if (string.Equals(title, Resources.Resources.DataModel_KeepOuts, StringComparison.OrdinalIgnoreCase))
                {
                    return frameworkElement.FindResource("KeepoutIconTemplate") as DataTemplate;
                }

                if (string.Equals(title, Resources.Resources.DataModel_Unions, StringComparison.OrdinalIgnoreCase))
                {
                    return frameworkElement.FindResource("UnionIconTemplate") as DataTemplate;
                }

                // Wirebond templates and wirebonds share one icon, while wirebond rules get their
                // own just below.
                if (string.Equals(title, Resources.Resources.DataModel_WirebondTemplates, StringComparison.OrdinalIgnoreCase)||
                    string.Equals(title, Resources.Resources.DataModel_Wirebonds, StringComparison.OrdinalIgnoreCase))
                {
                    return frameworkElement.FindResource("WirebondingIconTemplate") as DataTemplate;
                }

                if (string.Equals(title, Resources.Resources.DataModel_WirebondRules, StringComparison.OrdinalIgnoreCase))
                {
                    return frameworkElement.FindResource("WirebondingRuleIconTemplate") as DataTemplate;
                }

                // Any title that matched none of the names above, an empty string included, gets
                // the catch-all template, so this key must also exist in the resources.
                return frameworkElement.FindResource("OthersIconTemplate") as DataTemplate;
            }
      
            return base.SelectTemplate(item, container);
        }
    }
}
