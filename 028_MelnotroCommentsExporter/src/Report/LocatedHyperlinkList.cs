/*
 * Wraps a generic list so the hyperlink-list interface can read its count and items.
 */
using RT_Outputs;

namespace Melnotro.Comments.Exporter.Report;

/// <summary>
/// Located hyperlink list
/// </summary>
public class LocatedHyperlinkList : List<ILocatedHyperlink>, ILocatedHyperlinkList
{
    public int GetCount() => Count;

    public ILocatedHyperlink GetLocatedHyperlinkByIndex(int argIndex) => this[argIndex];
}
