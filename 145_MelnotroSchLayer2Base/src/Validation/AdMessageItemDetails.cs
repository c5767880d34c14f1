/*
 * Keeps one sub-item, made at construction, and returns that same instance as the root on every
 * call.
 */
using RT_ClientServerInterface;

namespace Melnotro.Sch.Layer2Base.Validation;

public class AdMessageItemDetails : IDXPMessageItemDetails
{
    public AdMessageSubItem RootItem { get; }

    public AdMessageItemDetails()
    {
        RootItem = new AdMessageSubItem();
    }
    
    public IDXPMessageSubItem GetRootItem()
    {
        return RootItem;
    }
}
