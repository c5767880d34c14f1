/*
 * Chooses a DataTemplate for an editable grid cell from the runtime type of the cell's value. Each
 * CellValueDependedTemplate pairs a type with a template, and SelectTemplate returns the template
 * of the first pair whose type accepts the value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using System.Windows;
using System.Windows.Controls;

namespace Melnotro.ActiveBOM.Server.Common;


// This class allows to configure a selector to different templates depending on the type
// of the cell value type. 
public class CellValueDependedTemplate
{
    /// <summary>
    /// Matched with IsAssignableFrom, so a base class or interface here also covers every derived
    /// value type.
    /// </summary>
    public Type ValueType { get; set; }
    public DataTemplate Template { get; set; }
}

public class GridCellTypeBasedTemplateSelector : DataTemplateSelector
{
    public class TemplateCollection : ObservableCollection<DataTemplate>
    {
        public TemplateCollection() : base()
        {
        }
    }
    
    public List<CellValueDependedTemplate> Templates { get; } = new List<CellValueDependedTemplate>();
    
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        var data = (item as DevExpress.Xpf.Grid.EditGridCellData);
        var cellValueType = data?.Value?.GetType();
        // A non-grid item or a null cell value leaves this selector with no template to offer.
        if (cellValueType == null)
            return null;
        
        // List order decides ties, e.g. an object entry placed before a string entry also catches
        // string values, so list specific types first.
        var tmpl = Templates.FirstOrDefault(t => t.ValueType.IsAssignableFrom(cellValueType));
        if (tmpl == null)
            return null;
        
        return tmpl.Template;
    }
}
