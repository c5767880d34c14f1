/*
 * Holds an included and an excluded row template as settable properties; SelectTemplate itself is
 * not overridden.
 */
using System.Windows;
using System.Windows.Controls;

namespace LibraryMigrator.Server.Views.AdvancedMigrationTemplates
{
    class EntitiesGroupRowTemplateSelector : DataTemplateSelector
    {
        public DataTemplate IncludedTemplate { get; set; }

        public DataTemplate ExcludedTemplate { get; set; }
    }
}
