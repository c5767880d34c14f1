/*
 * Forwards the show-added and show-removed parameter flags of the RT_BOM2 output options interface
 * straight to a wrapped BomCompareOutputOptions. It keeps no state of its own, so a value set here
 * is what the wrapped object reports next.
 */
using Melnotro.BOM.Options;
using RT_BOM2;

namespace Melnotro.BOM.Proxy;

public class ProxyBomCompareOutputOptions : RT_BOM2.IBomCompareOutputOptions
{
    private readonly BomCompareOutputOptions options;

    public ProxyBomCompareOutputOptions(BomCompareOutputOptions options)
    {
        this.options = options;
    }

    public bool GetShowAddedParameters()
    {
        return options.ShowAddedParameters;
    }

    public void SetShowAddedParameters(bool value)
    {
        options.ShowAddedParameters = value;
    }

    public bool GetShowRemovedParameters()
    {
        return options.ShowRemovedParameters;
    }

    public void SetShowRemovedParameters(bool value)
    {
        options.ShowRemovedParameters = value;
    }
}
