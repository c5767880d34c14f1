namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// A container that overrides the display string of its parameters (a harness wire's data).
    /// </summary>
    public interface ISchDataParametersOverridesProvider
    {
        string GetParameterDisplayStringOverride(ISchDataParameter parameter);
    }
}
