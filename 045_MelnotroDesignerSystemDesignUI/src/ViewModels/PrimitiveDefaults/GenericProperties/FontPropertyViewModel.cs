/*
 * Edits a font style of the document defaults: the caption, group, model and a selector expression
 * choosing which FontStyle of DocumentDefault are passed unchanged to the generic property base.
 */
using System;
using System.Linq.Expressions;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;

namespace Melnotro.Designer.SystemDesign.UI.ViewModels.PrimitiveDefaults.GenericProperties
{
    /// <summary>
    /// A font of the defaults (a designator's).
    /// </summary>
    public class FontPropertyViewModel : PropertyViewModel<FontStyle>
    {
        public FontPropertyViewModel(string caption, string group, DocumentDefault model, Expression<Func<DocumentDefault, FontStyle>> selector)
            : base(caption, group, model, selector)
        {
        }
    }
}
