namespace Melnotro.BOM.Options
{
    /// <summary>
    /// Parameter name to the manufacturer link field it fills.
    /// </summary>
    public interface IManufacturerLinkParametersOption : IParameterListOption<string>
    {
    }
}
