/*
 * Carries the services and state a schematic painter needs: font manager, preferences, wirer
 * manager, schematic features, client, hot-spot factory, geometry maker, settings, draw properties
 * and project context. The four service properties fall back to global lookups when their backing
 * field is null and cache what they find, and their setters reject null. Init must run first: it
 * creates the settings, stores the given services directly, even null ones, and resolves the
 * system fonts. It then supplies a geometry maker and creates new draw properties and a new
 * project context. CloneWithNewGroup makes a shallow copy that differs only in DrawGroup.
 */
using System;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Interfaces;
using RT_ClientServerInterface;
using RT_Font;
using RT_ProductFeatureInterfaces;
using Rt_Schematic;

namespace Melnotro.Sch.Painter
{
    public class SchPainterContext : ISchPainterContext
    {
        private ISch_FontManager fontManager;
        private SCHInterfaces.IPreferences preferences;
        private SCHInterfaces.IWirerManager wireManager;
        private ISchematicFeatures schematicFeatures;

        public SchPainterSettings Settings { get; set; }

        public I2DGeometryMaker Graphics { get; set; }

        public ISch_FontManager FontManager
        {
            // Casts the SCH server module to ISch_ServerInterface and stores the font manager it
            // returns. Once a value is stored, the global module is not queried again.
            get => fontManager ?? (fontManager = (SCH.GlobalVars.GetSchServerModule() as ISch_ServerInterface).GetState_FontManager());
            // Assigning null throws ArgumentNullException. Init writes the backing field directly,
            // so it can store null and leave the lookup to this getter.
            set => fontManager = value ?? throw new ArgumentNullException("FontManager must be assigned");
        }
        public SCHInterfaces.IPreferences Preferences
        {
            // If the server module is not an IPreferences, "as" gives null. Nothing is cached
            // then, so the next get tries the lookup again.
            get => preferences ?? (preferences = SCH.GlobalVars.GetSchServerModule() as SCHInterfaces.IPreferences);
            set => preferences = value ?? throw new ArgumentNullException("Preferences must be assigned");
        }
        public SCHInterfaces.IWirerManager WireManager
        {
            get => wireManager ?? (wireManager = SCH.GlobalVars.GetSchServerModule() as SCHInterfaces.IWirerManager);
            set => wireManager = value ?? throw new ArgumentNullException("WireManager must be assigned");
        }
        public ISchematicFeatures SchematicFeatures
        {
            // The null-conditional call yields null when ProductFeatures is null. The lookup is
            // then retried on the next get.
            get => schematicFeatures ?? (schematicFeatures = global::EDP.GlobalVars.ProductFeatures?.GetSchematicFeatures());
            set => schematicFeatures = value ?? throw new ArgumentNullException("SchematicFeatures must be assigned");
        }

        public IClient Client { get; set; }

        public SCHInterfaces.IHotSpotArrayFactory HotSpotArrayFactory { get; set; }

        public IGeometryGroupContext DrawGroup { get; set; }
        public IGeometryGroupContext TransparentBackGroup { get; set; }

        public SchDrawProperties DrawProperties { get; set; }

        public IProjectContext ProjectContext { get; set; }

        public void Init(SCHInterfaces.IHotSpotArrayFactory hotSpotArrayFactory, ISch_FontManager fontManager, SCHInterfaces.IPreferences preferences, ISchematicFeatures schematicFeatures, SCHInterfaces.IWirerManager wirerManager, IClient client, I2DGeometryMaker geometryMaker = null)
        {
            Settings = new SchPainterSettings();
            this.fontManager = fontManager;
            this.schematicFeatures = schematicFeatures;
            this.preferences = preferences;
            this.wireManager = wirerManager;
            this.Client = client;
            // These calls go through the FontManager getter, so a null fontManager argument is
            // resolved from the global server module here. The two ids differ only in the second
            // argument, 0 versus 90.
            Settings.HorizontalSysFontId = FontManager.GetFontID(10, 0, false, false, false, false, "Times New Roman");
            Settings.VerticalSysFontId = FontManager.GetFontID(10, 90, false, false, false, false, "Times New Roman");
            // A new GeometryMaker gets the settings' fixed default transform. A supplied maker is
            // used as is, with its own transform.
            if (geometryMaker == null)
            {
                Graphics = new GeometryMaker.GeometryMaker(false);
                Graphics.WorldTransform = Settings.DefaultDrawTransform;
            }
            else
                Graphics = geometryMaker;
            this.HotSpotArrayFactory = hotSpotArrayFactory;
            DrawProperties = new SchDrawProperties();
            ProjectContext = new ProjectContext();
        }

        public ISchPainterContext CloneWithNewGroup(IGeometryGroupContext drawGroup)
        {
            // The services are copied through their getters and setters. Any service still null is
            // resolved now, and the clone throws ArgumentNullException if one cannot be found.
            // Settings, Graphics, DrawProperties and ProjectContext are shared with the clone, not
            // copied.
            return new SchPainterContext()
            {
                FontManager = FontManager,
                Preferences = Preferences,
                SchematicFeatures = SchematicFeatures,
                WireManager = WireManager,
                Client = Client,
                Settings = Settings,
                Graphics = Graphics,
                HotSpotArrayFactory = HotSpotArrayFactory,
                DrawGroup = drawGroup,
                TransparentBackGroup = TransparentBackGroup,
                DrawProperties = DrawProperties,
                ProjectContext = ProjectContext
            };
        }
    }
}
