/*
 * Lets the part-number generator read and write properties on a CAD entity. Reads go through the
 * entity's Properties list, while writes go to the native schematic components behind a
 * PartEntity.
 */
using GalroZo.Source_Code.Models;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.Importer.GeneratePartNumber;
using SelsaRix.Serializer.Model;
using SCH;
using System.Linq;
using Rt_Schematic;

namespace GalroZo.Source_Code.GeneratePartNumber
{
    /// <summary>
    /// Part numbers are written as a new "selsarix_partNumber" parameter on every native schematic
    /// component behind the entity.
    /// </summary>
    internal class PropertyWriter : IPropertyWriter
    {
        /// <summary>
        /// Reports no BoM property for any entity and hands back an empty string.
        /// </summary>
        public bool BoMPropertyExist(ICADEntity entity, out string propVal)
        {
            propVal = string.Empty;
            return false;
        }

        public bool PropertyExist(ICADEntity entity, string propName, string configName, out string propValue)
        {
            // The first property whose name matches, ignoring case, wins; a non-string value comes
            // back as null, yet the method still returns true.
            var prop = entity.Properties.FirstOrDefault(p => p.Name.Equals(propName, System.StringComparison.InvariantCultureIgnoreCase));
            if (prop != null)
            {
                propValue = prop.Value as string;
                return true;
            }
            propValue = null;
            return false;
        }

        public bool WriteProperty(ICADEntity entity, string propName, string propValue, PartNumberStorage storage)
        {
            // The entity is assumed to be an PartEntity.
            var melnotroEntity = entity as PartEntity;
            var nativeObjects = melnotroEntity.GetNativeObject();

            // Calls AddSchParameter once on each native component every time this runs. propName
            // and storage are not used, and the method returns true regardless.
            foreach (ISch_Component nativeObject in nativeObjects)
            {
                var param = nativeObject.AddSchParameter();
                param.SetState_Name("selsarix_partNumber");
                param.SetState_Text(propValue);
            }

            return true;
        }
    }
}
