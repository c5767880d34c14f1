using System.Windows;

namespace Melnotro.Designer.Templates
{
    /// <summary>
    /// A primitive of a sheet template (its kinds are in Primitives), placed by its rectangle in the
    /// template's units.
    /// </summary>
    public abstract class SheetTemplatePrimitive
    {
        public Rect Rect { get; set; }
    }
}
