/*
 * Contract for writing a named property to a CAD entity with a chosen storage, and for reading
 * existing or BOM property values through out parameters.
 */
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.Serializer.Model;

namespace SelsaRix.Importer.GeneratePartNumber
{
    public interface IPropertyWriter
    {
        bool WriteProperty(ICADEntity entity, string propName, string propValue, PartNumberStorage storage);
        bool PropertyExist(ICADEntity entity, string propName, string configName, out string propValue);
        bool BoMPropertyExist(ICADEntity entity, out string propVal);
    }
}
