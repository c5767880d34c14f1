/*
 * An "All" group entry. Setting its visibility pushes the value to every child, and a change in
 * any child recomputes it as true only when all children are visible.
 */
using System.Collections.Generic;
using System.Linq;
using SimModel.Properties;

namespace SimModel.Models.Parameters;

public class AllParametersGroupItem : ParameterGroupItem
{
    public AllParametersGroupItem() : base(Resources.ParameterGroup_All, true)
    {
    }

    private readonly List<ParameterGroupItem> children = new();

    public void AddChild(ParameterGroupItem item)
    {
        children.Add(item);
        // Subscribing here means each later change in this child recomputes the combined state.
        item.VisibilityChanged += OnChildVisibilityChanged;
    }

    private bool isVisible;
    public override bool IsVisible
    {
        get => isVisible;
        set
        {
            Set(ref isVisible, value);
            foreach (var child in children)
            {
                child.IsVisible = value;
            }
        }
    }
    
    public void UpdateState()
    {
        // Writes the field directly instead of the setter, so the children are not reset in turn;
        // with no children, All gives true.
        isVisible = children.All(x => x.IsVisible);
    }

    private void OnChildVisibilityChanged(object sender, bool e)
    {
        UpdateState();
        // Raised by hand because UpdateState bypasses the setter that would otherwise notify.
        OnPropertyChanged(nameof(IsVisible));
    }
}
