/*
 * Adds value access to the parameter-definition proxy, with the same schema parameter serving as
 * both definition and value holder. Each typed getter and setter goes straight to the matching
 * property of that parameter, so any conversion between the raw value and its string, bool, int or
 * float form happens there, and nothing is cached here.
 */
using RT_BOM2;

namespace Melnotro.BOM.Proxy;

internal sealed class ProxyBomParameter : ProxyBomParameterDefinition, IBomParameter
{
    private readonly Melnotro.BOM.Schema.IBomParameter parameter;

    public ProxyBomParameter(Melnotro.BOM.Schema.IBomParameter parameter) : base(parameter)
    {
        this.parameter = parameter;
    }

    public object GetValue()
    {
        return parameter.Value;
    }

    public string GetStrValue()
    {
        return parameter.StrValue;
    }

    public bool GetBoolValue()
    {
        return parameter.BoolValue;
    }

    public int GetIntValue()
    {
        return parameter.IntValue;
    }

    public double GetFloatValue()
    {
        return parameter.FloatValue;
    }

    public void SetValue(object value)
    {
        parameter.Value = value;
    }

    public void SetStrValue(string value)
    {
        parameter.StrValue = value;
    }

    public void SetBoolValue(bool value)
    {
        parameter.BoolValue = value;
    }

    public void SetIntValue(int value)
    {
        parameter.IntValue = value;
    }

    public void SetFloatValue(double value)
    {
        parameter.FloatValue = value;
    }
}
