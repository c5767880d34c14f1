/*
 * Read-only RT_BOM2 view of a schema parameter definition.
 */
using RT_BOM2;

namespace Melnotro.BOM.Proxy;

internal class ProxyBomParameterDefinition : IBomParameterDefinition
{
    private readonly Melnotro.BOM.Schema.IBomParameterDefinition definition;

    public ProxyBomParameterDefinition(Melnotro.BOM.Schema.IBomParameterDefinition definition)
    {
        this.definition = definition;
    }

    public string GetName()
    {
        return definition.Name;
    }

    public TBomParameterType GetType()
    {
        // Type and source are cast by their underlying number, so the schema enums and the RT_BOM2
        // enums must share values; a number with no named member passes through as an unnamed enum
        // value instead of failing.
        return (TBomParameterType)definition.Type;
    }

    public TBomParameterSource GetSource()
    {
        return (TBomParameterSource)definition.Source;
    }

    public bool GetIsSystem()
    {
        return definition.IsSystem;
    }
}
