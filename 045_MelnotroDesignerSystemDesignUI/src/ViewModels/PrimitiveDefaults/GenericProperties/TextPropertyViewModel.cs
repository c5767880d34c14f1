using System;
using System.Linq.Expressions;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;

namespace Melnotro.Designer.SystemDesign.UI.ViewModels.PrimitiveDefaults.GenericProperties
{
    /// <summary>
    /// A text value of the defaults (a designator's pattern).
    /// </summary>
    public class TextPropertyViewModel : PropertyViewModel<string>
    {
        public TextPropertyViewModel(string caption, string group, DocumentDefault model, Expression<Func<DocumentDefault, string>> selector)
            : base(caption, group, model, selector)
        {
        }
    }
}
