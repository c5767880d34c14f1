/*
 * Names a report group with display text and an optional sort index, and gives each instance a
 * fresh GUID string id.
 */
using TeldeZa.Contracts.Report;

namespace TeldeZa.LogicalChangesReport;

public class ChangesGroup : IChangesGroup
{
    public ChangesGroup(string displayText, int? orderIndex)
    {
        Id = System.Guid.NewGuid().ToString();
        DisplayText = displayText;
        OrderIndex = orderIndex;
    }
    
    public string Id { get; }
    public string DisplayText { get; }
    public int? OrderIndex { get; }
}
