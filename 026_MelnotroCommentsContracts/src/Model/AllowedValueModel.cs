/*
 * One allowed choice for a field, with id, name, display text, icon, sort order and a free-form
 * string map of extra details.
 */
using System.Collections.Generic;

namespace Melnotro.Comments.Contracts.Model;

public class AllowedValueModel
{
    public string Id { get; set; }
    public string Name { get; set; }
    public string Text { get; set; } // e.g.: In Progress
    public string IconUrl { get; set; }
    public int Order { get; set; }
    public Dictionary<string, string> AdditionalInfo { get; set; }
}
