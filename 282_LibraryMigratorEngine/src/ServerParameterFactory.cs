using LibraryMigrator.Engine.Helpers;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// Makes a component's server parameters: the value read by the parameter's type, whether the
    /// name is one of the server's system parameters.
    /// </summary>
    public class ServerParameterFactory
    {
        private readonly ParameterValueConvertor convertor;

        public ServerParameterFactory(ParameterValueConvertor convertor)
        {
            this.convertor = convertor;
        }

        public ServerParameter Create(string name, string value, string typeGuid, bool isVisible, bool isRequired)
        {
            value = value ?? string.Empty;
            var isValid = convertor.TryConvert(value, typeGuid, out var realValue);
            return new ServerParameter
            {
                Name = name,
                Value = value,
                DisplayValue = value,
                TypeGuid = typeGuid ?? string.Empty,
                RealValue = realValue,
                IsInvalidValue = !isValid,
                IsRequired = isRequired,
                IsSystem = CommonHelper.ParameterNameIsSystem(name),
                IsVisible = isVisible,
            };
        }
    }
}
