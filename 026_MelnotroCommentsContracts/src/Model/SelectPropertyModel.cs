/*
 * Single-choice property holding the selected value and the list of options. It displays the
 * value's text and sends the value's id as the update value.
 */
using System.Collections.Generic;

namespace Melnotro.Comments.Contracts.Model;

public class SelectPropertyModel : PropertyModel
{
    public SelectPropertyModel() : base(PropertyType.Select)
    {
        Options = new List<SelectOptionModel>();
    }
    
    public SelectValueModel Value { get; set; }
    public List<SelectOptionModel> Options { get; set; }
    
    /// <summary>
    /// A missing value gives an empty string, never null.
    /// </summary>
    public override string ToString() => Value?.Text ?? string.Empty;
    
    public override string UpdateValueString => Value?.Id ?? string.Empty;
}
