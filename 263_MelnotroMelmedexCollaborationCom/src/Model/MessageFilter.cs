/*
 * Query parameters for fetching project messages, paged by Offset and Count.
 */
using System;

namespace Melnotro.Melmedex.Collaboration.Common.Model;

public class MessageFilter
{
    public string ProjectGuid { get; set; }
    public string CurrentDomainGuid { get; set; }
    public string[] FilterByDomain { get; set; }
    public DateTime? FromDateTime { get; set; }
    public int Offset { get; set; }
    public int Count { get; set; }

    public override string ToString()
    {
        // Joins the values without separators: "p", "d", {"a","b"}, 0, 20 and null give
        // "pda,b020". A null FilterByDomain makes string.Join throw ArgumentNullException.
        return $"{this.ProjectGuid}{CurrentDomainGuid}{string.Join(",", this.FilterByDomain)}{Offset}{Count}{this.FromDateTime?.ToString()}";
    }
}
