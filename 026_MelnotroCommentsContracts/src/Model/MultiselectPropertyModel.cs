/*
 * Property holding several selected values together with the options they are chosen from.
 */
using System.Collections.Generic;

namespace Melnotro.Comments.Contracts.Model;
public class MultiselectPropertyModel : PropertyModel
{
    public MultiselectPropertyModel() : this(PropertyType.Multiselect)
    {
    }

    /// <summary>
    /// Lets subclasses keep this shape under another type tag, as the checkbox variant does.
    /// </summary>
    protected MultiselectPropertyModel(PropertyType type) : base(type)
    {
    }

    /// <summary>
    /// Neither list is created here, so both are null until set. The factories in PropertyModel
    /// fill them.
    /// </summary>
    public List<SelectValueModel> Values { get; set; }
    public List<SelectOptionModel> Options { get; set; }
}
