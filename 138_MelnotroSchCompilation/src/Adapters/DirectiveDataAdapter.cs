/*
 * Holds a directive's settings in fields but delegates location to the net item directive it
 * belongs to. Each setter stores into the field that its getter returns. Until a value is set,
 * strings are null, flags are false and the remaining fields hold their type's default.
 */
using Rt_Schematic;
using rt_basic;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

public class DirectiveDataAdapter : IDirectiveData
{
    /// <summary>
    /// The directive that owns this data. It receives location writes and supplies location reads.
    /// </summary>
    private readonly NetItemDirectiveAdapter netItem;
    private uint color;
    private bool isActive;
    private TRotationBy90 orientation;
    private string strConnectionPairsToSuppress;
    private string strErrorKindSetToSuppress;
    private string strSuppressableErrors;
    private bool suppressAll;
    private TNoERCSymbol symbol;

    public DirectiveDataAdapter(NetItemDirectiveAdapter netItem)
    {
        this.netItem = netItem;
    }

    public void DM_SetColor(uint value)
    {
        color = value;
    }

    public void DM_SetIsActive(bool value)
    {
        isActive = value;
    }

    public void DM_SetOrientation(TRotationBy90 value)
    {
        orientation = value;
    }

    public void DM_SetStrConnectionPairsToSuppress(string value)
    {
        strConnectionPairsToSuppress = value;
    }

    public void DM_SetStrErrorKindSetToSuppress(string value)
    {
        strErrorKindSetToSuppress = value;
    }

    public void DM_SetStrSuppressableErrors(string value)
    {
        strSuppressableErrors = value;
    }

    public void DM_SetSuppressAll(bool value)
    {
        suppressAll = value;
    }

    public void DM_SetSymbol(TNoERCSymbol value)
    {
        symbol = value;
    }

    /// <summary>
    /// The location is not stored here. It is written through to the net item, so DM_GetLocation
    /// reflects any later move of that item.
    /// </summary>
    public void DM_SetLocation(TLocation value)
    {
        netItem.SetLocation(value);
    }

    public uint DM_GetColor()
    {
        return color;
    }

    public bool DM_GetIsActive()
    {
        return isActive;
    }

    public TRotationBy90 DM_GetOrientation()
    {
        return orientation;
    }

    public string DM_GetStrConnectionPairsToSuppress()
    {
        return strConnectionPairsToSuppress;
    }

    public string DM_GetStrErrorKindSetToSuppress()
    {
        return strErrorKindSetToSuppress;
    }

    public string DM_GetStrSuppressableErrors()
    {
        return strSuppressableErrors;
    }

    public bool DM_GetSuppressAll()
    {
        return suppressAll;
    }

    public TNoERCSymbol DM_GetSymbol()
    {
        return symbol;
    }

    /// <summary>
    /// Builds a new TLocation on each call from the net item's current X and Y.
    /// </summary>
    public TLocation DM_GetLocation()
    {
        return new()
        {
            X = netItem.DM_LocationX(),
            Y = netItem.DM_LocationY()
        };
    }

    public INetItem DM_GetDirective()
    {
        return netItem;
    }
}
