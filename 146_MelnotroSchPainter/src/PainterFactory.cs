/*
 * Creates schematic painters for drawing. Every public painter-creating method funnels into the
 * private CreatePainter, which builds a BasePainter, so the overloads differ only in which
 * dependencies and flags they pass. The short overloads take the client from the global DXP
 * variables and read the anti-aliasing option, and they leave preferences, schematic features and
 * wirer manager null. The overloads that take explicit dependencies always turn anti-aliasing on.
 * A separate method wraps a geometry maker in an ExternalComponentPainter.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter;
using RT_ClientServerInterface;
using RT_ProductFeatureInterfaces;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter
{
    /// <summary>
    /// A painter factory <see cref="ISCHPainterFactory" /> producing a standard
    /// or a metafile painter with all the parameters required for a simple draw.
    /// </summary>
    public class PainterFactory : ISCHPainterFactory
    {
        /// <summary>
        /// Takes the client from the global variables and reads the anti-aliasing option;
        /// fontManager defaults to null when omitted.
        /// </summary>
        public ISCHPainter CreatePainter(IHotSpotArrayFactory hotSpotArrayFactory, ISch_FontManager fontManager = null)
        {
            var client = global::DXP.GlobalVars.Client;
            bool useAntiAliasing = UseAntiAliasing();
            return CreatePainter(hotSpotArrayFactory, fontManager, null, null, null, client, false, useAntiAliasing);
        }

        /// <summary>
        /// Anti-aliasing is always true here, whatever the stored option says.
        /// </summary>
        public ISCHPainter CreatePainter(IHotSpotArrayFactory hotSpotArrayFactory, ISch_FontManager fontManager,
            IPreferences preferences, ISchematicFeatures schematicFeatures, IWirerManager wirerManager,
            IClient client)
        {
            return CreatePainter(hotSpotArrayFactory, fontManager, preferences, schematicFeatures, wirerManager, client, false, true);
        }

        /// <summary>
        /// Passes no font manager, so the painter gets only the hot-spot factory, the global client
        /// and the option-driven anti-aliasing.
        /// </summary>
        public ISCHPainter CreateMetafilePainter(IHotSpotArrayFactory hotSpotArrayFactory)
        {
            var client = global::DXP.GlobalVars.Client;
            bool useAntiAliasing = UseAntiAliasing();
            return CreatePainter(hotSpotArrayFactory, null, null, null, null, client, true, useAntiAliasing);
        }

        public ISCHPainter CreateMetafilePainter(IHotSpotArrayFactory hotSpotArrayFactory, ISch_FontManager fontManager,
            IPreferences preferences, ISchematicFeatures schematicFeatures, IWirerManager wirerManager,
            IClient client)
        {
            return CreatePainter(hotSpotArrayFactory, fontManager, preferences, schematicFeatures, wirerManager, client, true, true);
        }

        /// <summary>
        /// Same as the single-argument CreateMetafilePainter, except that isPdfExport is set to
        /// true.
        /// </summary>
        public ISCHPainter CreatePdfMetafilePainter(IHotSpotArrayFactory hotSpotArrayFactory)
        {
            var client = global::DXP.GlobalVars.Client;
            bool useAntiAliasing = UseAntiAliasing();
            return CreatePainter(hotSpotArrayFactory, null, null, null, null, client, true, useAntiAliasing, true);
        }

        private ISCHPainter CreatePainter(IHotSpotArrayFactory hotSpotArrayFactory, ISch_FontManager fontManager,
            IPreferences preferences, ISchematicFeatures schematicFeatures, IWirerManager wirerManager,
            IClient client, bool metafile, bool useAntiAliasing, bool isPdfExport = false)
        {
           // The metafile flag is passed in both of the two constructor positions that follow
           // client.
           return new BasePainter(hotSpotArrayFactory, fontManager, preferences, schematicFeatures, wirerManager, client, metafile, metafile, useAntiAliasing, isPdfExport);
        }

        /// <summary>
        /// Returns false only when the options object exists, the option is present and it reads
        /// false. A missing options object or a missing option both give true.
        /// </summary>
        private bool UseAntiAliasing()
        {
            var options = global::DXP.GlobalVars.Client.GetInternalOptions();
            return options == null
                || (!options.OptionExists("Schematic.Drawing.UseAntiAliasing")
                    || options.ReadBoolean("Schematic.Drawing.UseAntiAliasing"));
        }

        public IExternalComponentPainter CreateExternalComponentPainter(I2DGeometryMaker maker)
        {
            return new ExternalComponentPainter(maker);
        }
    }
}
