/*
 * Extends the manager-options proxy with compare settings. Every call is forwarded to one compare
 * options object, which is also handed to the base class, so inherited members and added members
 * read and write the same instance. The three parameter name lists are exposed as a count, an
 * indexed get and an add, so a caller walks a list by looping from zero to count minus one.
 * Nothing is copied, so additions show up on the wrapped object at once.
 */
using RT_BOM2;

namespace Melnotro.BOM.Proxy;

public class ProxyBomCompareManagerOptions : ProxyBomManagerOptions, IBomCompareManagerOptions, IBomManagerOptions
{
    private readonly Melnotro.BOM.Options.IBomCompareManagerOptions options;

    public ProxyBomCompareManagerOptions(Melnotro.BOM.Options.IBomCompareManagerOptions options) : base(options)
    {
        this.options = options;
    }

    public bool GetIncludeSystemParameters()
    {
        return options.IncludeSystemParameters;
    }

    public void SetIncludeSystemParameters(bool value)
    {
        options.IncludeSystemParameters = value;
    }

    public bool GetShowAddedParameters()
    {
        return options.ShowAddedParameters;
    }

    public void SetShowAddedParameters(bool argValue)
    {
        options.ShowAddedParameters = argValue;
    }

    public bool GetShowRemovedParameters()
    {
        return options.ShowRemovedParameters;
    }

    public void SetShowRemovedParameters(bool argValue)
    {
        options.ShowRemovedParameters = argValue;
    }

    public int GetParameterForComparisonCount()
    {
        return options.ParametersForComparison.Count;
    }

    public string GetParameterForComparison(int index)
    {
        // The index goes straight to the list indexer with no check here, so it must lie between
        // zero and count minus one.
        return options.ParametersForComparison[index];
    }

    public void AddParameterForComparison(string parameterName)
    {
        // Names are appended as given; this code neither rejects duplicates nor offers a way to
        // remove them.
        options.ParametersForComparison.Add(parameterName);
    }

    public int GetComparisonIgnoreParametersCount()
    {
        return options.ComparisonIgnoreParameters.Count;
    }

    public string GetComparisonIgnoreParameters(int argIndex)
    {
        return options.ComparisonIgnoreParameters[argIndex];
    }

    public void AddComparisonIgnoreParameters(string argParameterName)
    {
        options.ComparisonIgnoreParameters.Add(argParameterName);
    }

    public int GetAllowedParameterCount()
    {
        return options.AllowedParameters.Count;
    }

    public string GetAllowedParameter(int index)
    {
        return options.AllowedParameters[index];
    }

    public void AddAllowedParameter(string parameterName)
    {
        options.AllowedParameters.Add(parameterName);
    }

    public bool GetIncludeSupplierData()
    {
        return options.IncludeSupplierData;
    }

    public void SetIncludeSupplierData(bool argValue)
    {
        options.IncludeSupplierData = argValue;
    }
}
