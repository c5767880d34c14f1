namespace Melnotro.BOM.Options
{
    /// <summary>
    /// Column name to the alias shown instead of it.
    /// </summary>
    public interface IColumnsAliasesOption : IParameterListOption<string>
    {
    }
}
