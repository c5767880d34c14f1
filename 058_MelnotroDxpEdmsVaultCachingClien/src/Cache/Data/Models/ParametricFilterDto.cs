/*
 * Immutable holder for one parametric filter: the parameter id, a text value, an optional numeric
 * value and a MustNotBeEqual flag.
 */
namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;

public class ParametricFilterDto
{
    public ParametricFilterDto(string parameterId, string value, double? normValue, bool mustNotBeEqual)
    {
        ParameterId = parameterId;
        Value = value;
        NormValue = normValue;
        MustNotBeEqual = mustNotBeEqual;
    }

    public string ParameterId { get; }

    public string Value { get; }

    public double? NormValue { get; }

    public bool MustNotBeEqual { get; }
}
