/*
 * Provides schematic painters from a factory that is loaded by reflection from
 * Melnotro.Sch.Painter.dll, next to this assembly. One shared instance caches the factory, one
 * screen painter and one metafile painter. Each is built on first request from the hot-spot, font
 * and preference singletons plus services from the IoC container. CreateMetafilePainter instead
 * builds a fresh metafile painter on every call.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Base.Utils;
using RT_ProductFeatureInterfaces;
using SCHInterfaces;
using System;
using System.Reflection;
using System.IO;

namespace Melnotro.Sch.DataModel.Utils
{
    public class PainterFactory
    {
        public static PainterFactory Instance { get; } = new PainterFactory();

        ISCHPainterFactory painterFactory;
        ISCHPainter painter;
        ISCHPainter metafilePainter;

        public ISCHPainter GetPainter()
        {
            // Dependencies are resolved on every call, even when the cached painter is returned.
            // The client-server service is optional and may be passed as null.
            IWirerManager wirerManager = IoCProvider.Resolve<IWirerManager>();
            ISchematicFeatures schematicsFetures = IoCProvider.Resolve<ISchematicFeatures>();
            var clientServer = IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>();
            // If the factory cannot be obtained, null is returned and not cached, so the next call
            // tries again.
            return painter ?? (painter = GetOrCreatePainterFactory()?.CreatePainter(HotSpotArrayFactory.Instance, SchDataFontManager.Instance, Preferences.Preferences.Instance, schematicsFetures, wirerManager, clientServer));
        }

        public ISCHPainter GetMetafilePainter()
        {
            IWirerManager wirerManager = IoCProvider.Resolve<IWirerManager>();
            ISchematicFeatures schematicsFetures = IoCProvider.Resolve<ISchematicFeatures>();
            var clientServer = IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>();
            return metafilePainter ?? (metafilePainter = GetOrCreatePainterFactory()?.CreateMetafilePainter(HotSpotArrayFactory.Instance, SchDataFontManager.Instance, Preferences.Preferences.Instance, schematicsFetures, wirerManager, clientServer));
        }

        public ISCHPainter CreateMetafilePainter()
        {
            IWirerManager wirerManager = IoCProvider.Resolve<IWirerManager>();
            ISchematicFeatures schematicsFetures = IoCProvider.Resolve<ISchematicFeatures>();
            var clientServer = IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>();
            return GetOrCreatePainterFactory()?.CreateMetafilePainter(HotSpotArrayFactory.Instance, SchDataFontManager.Instance, Preferences.Preferences.Instance, schematicsFetures, wirerManager, clientServer);
        }

        ISCHPainterFactory GetOrCreatePainterFactory()
        {
            if (painterFactory == null)
            {
                string painterDll = Path.GetDirectoryName(typeof(PainterFactory).Assembly.Location);
                painterDll = PathHelper.GetAssemblyFilePath(painterDll, "Melnotro.Sch.Painter.dll");
                // The factory type is looked up by full name. If it is absent or does not
                // implement ISCHPainterFactory, the field stays null and loading is repeated on
                // the next call.
                var painterAsm = Assembly.LoadFrom(painterDll);

                var type = painterAsm.GetType("Melnotro.Sch.Painter.PainterFactory");
                if (type != null)
                {
                    painterFactory = Activator.CreateInstance(type) as ISCHPainterFactory;
                }
            }

            return painterFactory;
        }
    }
}
