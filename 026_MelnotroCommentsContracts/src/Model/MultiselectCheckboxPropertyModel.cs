/*
 * Multiselect property shown as checkboxes, tagged MultiselectCheckbox instead of Multiselect.
 */
namespace Melnotro.Comments.Contracts.Model;
public class MultiselectCheckboxPropertyModel : MultiselectPropertyModel
{
    public MultiselectCheckboxPropertyModel() : base(PropertyType.MultiselectCheckbox)
    {
    }
}
