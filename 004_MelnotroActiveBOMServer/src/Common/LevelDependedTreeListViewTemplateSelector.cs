using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

namespace Melnotro.ActiveBOM.Server.Common;


/// <summary>
/// Picks a template by tree level. A null item, a row without a level, or a level with no entry
/// falls back to the default template.
/// </summary>
public class LevelDependedTreeListViewTemplateSelector : DataTemplateSelector
{
    public Dictionary<int, DataTemplate> Templates { get; } = new Dictionary<int, DataTemplate>();
    
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        if (item == null)
        {
            return null; // follow xaml/default template for null data
        }
        
        int? level = (item as TreeListRowData)?.Level;
        if (level == null)
            return null;  // follow xaml/default template for pseudo rows
        
        DataTemplate tmpl;
        if (!Templates.TryGetValue(level.Value, out tmpl))
            return null; // follow xaml/default template if data does not have a template
        
        return tmpl;
    }
}
