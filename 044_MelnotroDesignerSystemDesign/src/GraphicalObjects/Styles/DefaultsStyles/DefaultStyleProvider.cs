/*
 * Serves as the catch-all provider: it accepts every item type and fills an item's style
 * properties by reflection. Apply clones the rendering defaults for font, line, fill and arrow
 * styles and writes each to the public writable properties whose type can hold it. It has no
 * Export attribute; the factory creates it when no resolved provider matches.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.DefaultsStyles;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Graphics.Styles;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Styles.DefaultsStyles;

public class DefaultStyleProvider : IDefaultStyleProvider
{
    public bool CanApply( DrawingDocumentItemType type )
    {
        return true;
    }

    public void Apply( DrawingDocumentItem item, DocumentDefault defaults )
    {
        ApplyDefaultStyle(item, RenderingDefaults.DefaultFontStyle.Clone());
        ApplyDefaultStyle(item, RenderingDefaults.DefaultLineStyle.Clone());
        ApplyDefaultStyle(item, RenderingDefaults.DefaultFillStyle.Clone());
        ApplyDefaultStyle(item, RenderingDefaults.DefaultArrowStyle.Clone());
    }

    private void ApplyDefaultStyle<T>(DrawingDocumentItem item, T defaultValue)
    {
        // Matching uses IsAssignableFrom, so a property declared as a base type of the style also
        // receives it, and the one clone goes to every matching property of the item.
        var properties = GetAssignableProperties<T>(item);
        foreach (var property in properties)
        {
            property.SetValue(item, defaultValue); 
        }
    }

    private System.Reflection.PropertyInfo[] GetAssignableProperties<T>(DrawingDocumentItem item)
    {
        // Properties without a setter are skipped through CanWrite, and an item with no matching
        // properties is left unchanged.
        return item.GetType().GetProperties().Where(property => typeof(T).IsAssignableFrom(property.PropertyType) && property.CanWrite).ToArray();
    }
}
