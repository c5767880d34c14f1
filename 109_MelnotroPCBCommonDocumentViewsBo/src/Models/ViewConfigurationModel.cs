/*
 * Holds a view configuration's display name, which can be renamed, together with its fixed index
 * and whether it can be edited.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;

public class ViewConfigurationModel
{
    public ViewConfigurationModel(string name, int index, bool canEdit)
    {
        Name = name;
        Index = index;
        CanEdit = canEdit;
    }
    public string Name { get; set ; }
    
    public int Index { get; }
    
    public bool CanEdit { get; }
}
