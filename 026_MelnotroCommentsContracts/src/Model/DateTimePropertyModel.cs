/*
 * Date-and-time property value, tagged with PropertyType.DateTime.
 */
using System;

namespace Melnotro.Comments.Contracts.Model;
public class DateTimePropertyModel : PropertyModel
{
    public DateTimePropertyModel() : base(PropertyType.DateTime)
    {
    }
    
    public DateTime Value { get; set; }
}
