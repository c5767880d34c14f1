namespace Melnotro.BOM
{
    /// <summary>
    /// A parameter read from and written to another parameter or property, converted on each access.
    /// </summary>
    public interface IParameterMapping
    {
        T GetValue<T>();

        void SetValue<T>(T value);
    }
}
