using Melnotro.Sch.Base.Utils;
using SCHInterfaces;
using System;
using System.IO;
using System.Reflection;

namespace Melnotro.Sch.DataModel.Utils
{
    /// <summary>
    /// The schematic dialogs plug-in's factory, loaded by reflection from beside this assembly as
    /// PainterFactory loads the painter. If the type is missing, null is returned and loading is
    /// retried next time.
    /// </summary>
    public static class SchematicDialogsFactory
    {
        private static ISchematicDialogsFactory instance;

        public static ISchematicDialogsFactory Instance => instance ??= Create();

        private static ISchematicDialogsFactory Create()
        {
            string dialogsDll = Path.GetDirectoryName(typeof(SchematicDialogsFactory).Assembly.Location);
            dialogsDll = PathHelper.GetAssemblyFilePath(dialogsDll, "Melnotro.Sch.SchematicDialogs.Plugin.dll");
            var type = Assembly.LoadFrom(dialogsDll).GetType("Melnotro.Sch.SchematicDialogs.Plugin.SchematicDialogsFactory");
            return type == null ? null : Activator.CreateInstance(type) as ISchematicDialogsFactory;
        }
    }
}
