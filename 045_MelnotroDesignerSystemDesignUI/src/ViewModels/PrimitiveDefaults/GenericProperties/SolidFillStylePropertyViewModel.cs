/*
 * Edits a solid fill colour of the document defaults: everything, including the selector
 * expression naming the Color of DocumentDefault, goes straight to the generic property base.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Media;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;

namespace Melnotro.Designer.SystemDesign.UI.ViewModels.PrimitiveDefaults.GenericProperties
{
    /// <summary>
    /// A solid fill colour of the defaults.
    /// </summary>
    public class SolidFillStylePropertyViewModel : PropertyViewModel<Color>
    {
        public SolidFillStylePropertyViewModel(string caption, string group, DocumentDefault model, Expression<Func<DocumentDefault, Color>> selector)
            : base(caption, group, model, selector)
        {
        }
    }
}
