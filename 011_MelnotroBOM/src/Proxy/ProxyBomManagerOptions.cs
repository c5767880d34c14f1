/*
 * Adapts BOM manager options to the RT_BOM2 options interface, forwarding almost every getter and
 * setter straight to one wrapped options object, so changes reach it at once. A few values need
 * translation. The sort, group and visible orders travel as strings, and the group parameters as a
 * name/value string. Include-not-fitted is exposed both as a bool and as a four-way enum, and
 * state persistence goes through a separate wrapper. No state is kept here, so several wrappers
 * over the same options object behave as one.
 */
using System;
using Melnotro.BOM.Options;
using Melnotro.BOM.Schema;
using RT_BOM2;

namespace Melnotro.BOM.Proxy;

public class ProxyBomManagerOptions : RT_BOM2.IBomManagerOptions
{
    private readonly Melnotro.BOM.Options.IBomManagerOptions options;

    public ProxyBomManagerOptions(Melnotro.BOM.Options.IBomManagerOptions options)
    {
        this.options = options;
    }

    public string GetSortOrder()
    {
        // The text form comes from the order object's AsString, and SetSortOrder hands text back
        // to its Set, so the string format is whatever that type defines; the order object is
        // updated in place and never replaced.
        return options.SortOrder.AsString();
    }

    public void SetSortOrder(string value)
    {
        options.SortOrder.Set(value);
    }

    public string GetGroupOrder()
    {
        return options.GroupOrder.AsString();
    }

    public void SetGroupOrder(string value)
    {
        options.GroupOrder.Set(value);
    }

    public bool GetIncludeNotFitted()
    {
        // The bool form and the GetIncludeNotFitted2 enum form read and write the same
        // IncludeNotFitted field, so a value set through one is seen through the other; the
        // conversion to and from bool is left to IncludeNotFittedHelper.
        return IncludeNotFittedHelper.ToBool(options.IncludeNotFitted);
    }

    public void SetIncludeNotFitted(bool value)
    {
        options.IncludeNotFitted = IncludeNotFittedHelper.FromBool(value);
    }

    public bool GetIncludePcbParameters()
    {
        return options.IncludePcbParameters;
    }

    public void SetIncludePcbParameters(bool value)
    {
        options.IncludePcbParameters = value;
    }

    public bool GetIncludeVaultParameters()
    {
        return options.IncludeVaultParameters;
    }

    public void SetIncludeVaultParameters(bool value)
    {
        options.IncludeVaultParameters = value;
    }

    public bool GetIncludeAlternatives()
    {
        return options.IncludeAlternatives;
    }

    public void SetIncludeAlternatives(bool value)
    {
        options.IncludeAlternatives = value;
    }

    public bool GetUseCurrentVariant()
    {
        return options.UseCurrentVariant;
    }

    public void SetUseCurrentVariant(bool value)
    {
        options.UseCurrentVariant = value;
    }

    public string GetVariantName()
    {
        return options.VariantName;
    }

    public void SetVariantName(string value)
    {
        options.VariantName = value;
    }

    public bool GetAutoGroup()
    {
        return options.AutoGroup;
    }

    public void SetAutoGroup(bool value)
    {
        options.AutoGroup = value;
    }

    public bool GetAutoSort()
    {
        return options.AutoSort;
    }

    public void SetAutoSort(bool value)
    {
        options.AutoSort = value;
    }

    public bool GetIncludeManaged()
    {
        return options.IncludeManaged;
    }

    public void SetIncludeManaged(bool value)
    {
        options.IncludeManaged = value;
    }

    public int GetProductionQuantity()
    {
        return options.ProductionQuantity;
    }

    public void SetProductionQuantity(int value)
    {
        // The count is stored as given with no range check here, so zero or a negative value
        // reaches the options object unchanged.
        options.ProductionQuantity = value;
    }

    public string GetCurrency()
    {
        return options.Currency;
    }

    public void SetCurrency(string value)
    {
        options.Currency = value;
    }

    public bool GetAutoSupplierQuantity()
    {
        return options.AutoSupplierQuantity;
    }

    public void SetAutoSupplierQuantity(bool value)
    {
        options.AutoSupplierQuantity = value;
    }

    public bool GetIncludeDbParameters()
    {
        return options.IncludeDbParameters;
    }

    public void SetIncludeDbParameters(bool value)
    {
        options.IncludeDbParameters = value;
    }

    public bool GetIncludeDbParametersInVariations()
    {
        return options.IncludeDbParametersInVariations;
    }

    public void SetIncludeDbParametersInVariations(bool value)
    {
        options.IncludeDbParametersInVariations = value;
    }

    public object GetState()
    {
        // State is offered only when the options object implements IPersistState; otherwise null
        // is returned, and callers must allow for it.
        return options is IPersistState state ? new ProxyPersistState(state) : null;
    }

    /// <summary>
    /// Anything that is not an IBomPersistState, null included, is ignored without error; otherwise
    /// the state object restores itself, and the options instance held here plays no part in the
    /// call.
    /// </summary>
    public void RestoreState(object state)
    {
        (state as IBomPersistState)?.Restore();
    }

    public string GetGroupParameters()
    {
        // Each group parameter is written as its name with "True" for On and "False" for Off.
        // SetGroupParameters reads the same form back and treats any value other than a
        // case-insensitive "True" as Off.
        return options.GroupParameters.AsProxyString();
    }

    public void SetGroupParameters(string value)
    {
        options.GroupParameters.SetProxyString(value);
    }

    public bool GetIncludeCloudParameters()
    {
        return options.IncludeCloudParameters;
    }

    public void SetIncludeCloudParameters(bool value)
    {
        options.IncludeCloudParameters = value;
    }

    public bool GetIncludeDocumentParameters()
    {
        return options.IncludeDocumentParameters;
    }

    public void SetIncludeDocumentParameters(bool value)
    {
        options.IncludeDocumentParameters = value;
    }

    public bool GetNoDuplicateParameterValuesInGroup()
    {
        return options.NoDuplicateParameterValuesInGroup;
    }

    public void SetNoDuplicateParameterValuesInGroup(bool value)
    {
        options.NoDuplicateParameterValuesInGroup = value;
    }

    public string GetVisibleOrder()
    {
        return options.VisibleOrder.AsString();
    }

    public void SetVisibleOrder(string value)
    {
        options.VisibleOrder.Set(value);
    }

    public bool GetMultiVariant()
    {
        return options.MultiVariant;
    }

    public void SetMultiVariant(bool value)
    {
        options.MultiVariant = value;
    }

    #region Obsolete

    public TBomIncludeNotFitted GetIncludeNotFitted2()
    {
        // Each of the four options values has its own enum counterpart; for example,
        // ShowFittedOnly gives BomIncludeFittedOnly. Any other value falls back to
        // BomIncludeIgnore rather than throwing.
        switch (options.IncludeNotFitted)
        {
            case BOM.Options.IncludeNotFitted.Ignore: return TBomIncludeNotFitted.BomIncludeIgnore;
            case BOM.Options.IncludeNotFitted.ShowAll: return TBomIncludeNotFitted.BomIncludeAll;
            case BOM.Options.IncludeNotFitted.ShowFittedOnly: return TBomIncludeNotFitted.BomIncludeFittedOnly;
            case BOM.Options.IncludeNotFitted.ShowNotFittedOnly: return TBomIncludeNotFitted.BomIncludeNotFittedOnly;
            default: return TBomIncludeNotFitted.BomIncludeIgnore;
        }
    }

    public void SetIncludeNotFitted2(TBomIncludeNotFitted argValue)
    {
        // An enum value outside the four cases matches no branch and leaves IncludeNotFitted
        // unchanged.
        switch (argValue)
        {
            case TBomIncludeNotFitted.BomIncludeIgnore:
                options.IncludeNotFitted = BOM.Options.IncludeNotFitted.Ignore;
                break;
            case TBomIncludeNotFitted.BomIncludeAll:
                options.IncludeNotFitted = BOM.Options.IncludeNotFitted.ShowAll;
                break;
            case TBomIncludeNotFitted.BomIncludeFittedOnly:
                options.IncludeNotFitted = BOM.Options.IncludeNotFitted.ShowFittedOnly;
                break;
            case TBomIncludeNotFitted.BomIncludeNotFittedOnly:
                options.IncludeNotFitted = BOM.Options.IncludeNotFitted.ShowNotFittedOnly;
                break;
        }
    }

    #endregion
}
