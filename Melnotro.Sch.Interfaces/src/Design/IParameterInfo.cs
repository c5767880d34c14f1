namespace Melnotro.Sch.Interfaces.Design
{
    /// <summary>
    /// One parameter as the formula evaluation sees it: its evaluated and raw value.
    /// </summary>
    public interface IParameterInfo
    {
        string Name { get; }

        string Value { get; }

        string RawValue { get; }

        void SetValue(string value);
    }
}
