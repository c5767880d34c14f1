/*
 * Describes a field by its id, name, whether it is required, current value and allowed options.
 */
using System.Collections.Generic;

namespace Melnotro.Comments.Contracts.Model;

public class PropertyDefinitionModel
{
    public string Id { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// Derived from the value. No value gives Unsupported, and a NumberPropertyModel gives Number.
    /// </summary>
    public PropertyType Type => Value?.PropertyType ?? PropertyType.Unsupported;
    public bool Required { get; set; }
    public PropertyModel Value { get; set; }
    public List<AllowedValueModel> Options { get; set; }
}
