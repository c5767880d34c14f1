/*
 * Exported through MEF, this service builds, stores, persists and applies the default settings for
 * document primitives. Engineering defaults are assembled fresh from RenderingDefaults on each
 * GetEngineeringDocumentDefaults call. User defaults live in a single private DocumentDefault
 * field: they start as engineering defaults in the constructor, may be replaced from a file in the
 * application-data folder by Initialize, and are written back by SaveDocumentDefaults. Copying
 * between DocumentDefault objects goes through the AutoMapper instance obtained for the view-model
 * destination. New primitives are built by DrawingItemFactory and styled by a provider chosen for
 * their item type.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Parameters;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Styles;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Infrastructure.Mapping;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using ConnectionType = RT_SystemDesign.ECO.TSdConnectionType;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    [Export(typeof(IPrimitiveDefaultsService))]
    internal class PrimitiveDefaultsService : IPrimitiveDefaultsService
    {

        /// <summary>
        /// Combined with the application-data folder in GetPrimitiveDefaultsFileName. The file
        /// holds a serialized drawing document whose DocumentDefaults carries the user defaults.
        /// </summary>
        private const string PrimitiveDefaultsFileName = "System Designer.MbsDft";
        private readonly AutoMapper.IMapper mapper;
        private readonly SdDrawing.Interfaces.UI.IUiService uiService;
        private readonly IDataSerializationService serializationService;
        private readonly IDocumentParameterService parameterService;
        private readonly IDefaultStyleProviderFactory styleProviderFactory;
        /// <summary>
        /// The stored user defaults. SaveDefaults, ApplyDocumentDefaults and
        /// ApplyDefaultsToDocument use this field directly, whereas the Defaults getter hands out a
        /// mapped copy.
        /// </summary>
        private DocumentDefault defaults;


        [ImportingConstructor]
        public PrimitiveDefaultsService(
            [Import] SdDrawing.Interfaces.UI.IUiService uiService,
            [Import] IMapperFactory mapperFactory,
            [Import] IDataSerializationService serializationService,
            [Import] IDocumentParameterService parameterService,
            [Import] IDefaultStyleProviderFactory styleProviderFactory)
        {
            this.uiService = uiService;
            this.parameterService = parameterService;
            this.serializationService = serializationService;
            this.styleProviderFactory = styleProviderFactory;
            this.mapper = mapperFactory.GetMapper(MapperDestination.ViewModel);
            // The service starts with engineering defaults; defaults saved to file replace them
            // only when Initialize is called.
            this.Defaults = GetEngineeringDocumentDefaults();

        }

        /// <summary>
        /// Builds item instances by item type, and also answers which concrete type belongs to an
        /// item type.
        /// </summary>
        private DrawingItemFactory factory = new DrawingItemFactory();
        /// <summary>
        /// Starts as true and is not set anywhere in this class, so SetUserDefaultsToPrimitive
        /// applies this service's defaults rather than the document's own.
        /// </summary>
        public static bool ApplySystemDefaultsToPrimitive { get; private set; } = true;

        public void ApplyEngineeringDefaultsOptionsToDocument(Implementation.Document.DrawingDocument document)
        {
            // Replaces the whole DocumentOptions object, so any options set earlier, including
            // LineStyleSettings, are lost. AddDefaultLineStylesToDocument must therefore run after
            // this. The snapping distance equals the grid size.
            document.DocumentOptions = new Document.DrawingDocumentOptions
            {
                SnapToGrid = true,
                SnapEnabled = true,
                SnapToVertices = true,
                SnapToLineCenters = true,
                SnapToCircleCenters = true,
                SnapToPrimitiveBoundaries = true,
                GridVisible = true,
                GridSize = RenderingDefaults.DefaultGridSize,
                GridMultiplier = 1,
                GridColor = System.Windows.Media.Color.FromRgb(250, 192, 143),
                SnappingDistance = RenderingDefaults.DefaultGridSize,
                Scale = new Scale(1, 1),
                SheetColor = System.Windows.Media.Colors.White,
                BorderColor = System.Windows.Media.Colors.Black,
                ZoneOrigin = Document.ZoneOrigin.TopLeft,
                ZoneLetterPosition = Document.ZoneLetterPosition.Columns,
                IterateZonesAcrossSheets = false,
                FontStyle = new Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle { FamilyName = "Times New Roman", Size = 14d },
                PrimaryNominalPrecision = 2,
                PrimaryTolerancePrecision = 3,
                DualNominalPrecision = 0,
                DualTolerancePrecision = 1,
                DecimalSeparator = ".",
                
            };
        }
        
        public DocumentDefault Defaults
        {
            get
            {
                // Each read maps the stored defaults into a new object, so edits to the result
                // never reach the stored field. When the field is null, MapFromSource returns
                // early and the caller gets an empty DocumentDefault.
                var destination = new DocumentDefault();
                this.MapFromSource(defaults, destination);
                return destination;
            }

            // Stores the reference as given, so later edits to the passed object by its owner show
            // up in the stored defaults.
            private set => defaults = value;
        }

        public void ApplyEngineeringDefaultsToDocument(Implementation.Document.DrawingDocument document)
        {
            // The order matters: system parameters first, then fresh options, then line styles
            // written into those new options, and finally engineering defaults mapped onto the
            // document's existing DocumentDefaults object.
            parameterService.AddSystemParametersToDocument(document);
            this.ApplyEngineeringDefaultsOptionsToDocument(document);
            this.AddDefaultLineStylesToDocument(document);
            this.MapFromSource(GetEngineeringDocumentDefaults(), document.DocumentDefaults);
        }

        public void ApplyUserDefaultsToDocument(Document.DrawingDocument document)
        {
            // Follows the same steps as the engineering variant, then maps the user defaults over
            // the engineering values. The Defaults getter already returns a copy, so this step
            // performs two mappings.
            parameterService.AddSystemParametersToDocument(document);
            this.ApplyEngineeringDefaultsOptionsToDocument(document);
            this.AddDefaultLineStylesToDocument(document);
            this.MapFromSource(GetEngineeringDocumentDefaults(), document.DocumentDefaults);
            this.MapFromSource(Defaults, document.DocumentDefaults);
        }

        public DocumentDefault GetEngineeringDocumentDefaults()
        {
            // Each call returns a new object built from RenderingDefaults; most styles are cloned,
            // and fonts are cloned before their colour is set.
            var defaults = new DocumentDefault();
            var lineStyleSettings = GetEngineeringDefaultsLineStyleSettings();
            // A single array each of dash and thickness presets, taken from one cloned
            // LineStyleSettings, is shared by reference among all primitive kinds in this result.
            var lineDashPatternPresets = lineStyleSettings.DashPatternPresets.ToArray();
            var lineThicknessPresets = lineStyleSettings.ThicknessPresets.ToArray();
            // Connection kinds get this single preset, named Default with id 0 and the connection
            // line thickness, instead of the general thickness presets.
            var lineThicknessPresetsForRequirements = new[] { new LineThicknessPreset()
            {
                 Id = 0,
                 Name = "Default",
                 Thickness = RenderingDefaults.Connection.DefaultLineThickness
            } };

            #region Module default settings

            defaults.Module.Designator.Pattern = string.Empty;
            // The colour is set on the clone, so the shared RenderingDefaults font keeps its own
            // colour.
            defaults.Module.Designator.FontStyle = RenderingDefaults.LinkedProperty.FontStyle.Clone();
            defaults.Module.Designator.FontStyle.Color = RenderingDefaults.LinkedProperty.Color;
            defaults.Module.Designator.IsVisible = true;

            defaults.Module.Title.Pattern = "Title";
            defaults.Module.Title.FontStyle = RenderingDefaults.LinkedProperty.FontStyle.Clone();
            defaults.Module.Title.FontStyle.Color = RenderingDefaults.LinkedProperty.Color;
            defaults.Module.Title.IsVisible = true;

            defaults.Module.FillStyle = RenderingDefaults.Module.FillStyle.Color;
            defaults.Module.Size = RenderingDefaults.Module.Size;

            defaults.Module.BorderStyle = RenderingDefaults.Module.LineStyle.Clone();
            defaults.Module.BorderLineDashPatterns = lineDashPatternPresets;
            defaults.Module.BorderLineThicknesses = lineThicknessPresets;

            #endregion

            #region Module entry default settings

            defaults.ModuleEntry.Designator.Pattern = "Entry_";
            defaults.ModuleEntry.Designator.FontStyle = RenderingDefaults.ModuleEntry.FontStyle.Clone();
            defaults.ModuleEntry.FillStyle = RenderingDefaults.ModuleEntry.FillStyle.Color;
            defaults.ModuleEntry.LineStyle = RenderingDefaults.ModuleEntry.LineStyle.Clone();
            defaults.ModuleEntry.LineThicknesses = lineThicknessPresets;
            defaults.ModuleEntry.LineDashPatterns = lineDashPatternPresets;
            defaults.ModuleEntry.Designator.IsVisible = true;

            #endregion

            #region Power port default settings

            defaults.PowerPort.LineStyle = RenderingDefaults.PowerPort.LineStyle.Clone();
            defaults.PowerPort.LineThicknesses = lineThicknessPresets;
            defaults.PowerPort.LineDashPatterns = lineDashPatternPresets;
            defaults.PowerPort.Designator.Pattern = "P_";

            #endregion

            #region Functional block default settings

            defaults.FunctionalBlock.FillStyle = RenderingDefaults.FunctionalBlock.FillStyle.Color;
            defaults.FunctionalBlock.LineStyle = RenderingDefaults.FunctionalBlock.LineStyle;
            defaults.FunctionalBlock.Size = RenderingDefaults.FunctionalBlock.Size;
            #endregion
 
            #region Direct connection default settings

            defaults.DirectConnection.Designator.Pattern = "C_";
            defaults.DirectConnection.Designator.FontStyle = RenderingDefaults.ModuleEntry.FontStyle.Clone();
            defaults.DirectConnection.LineStyle = RenderingDefaults.Connection.DirectLineStyle.Clone();
            defaults.DirectConnection.LineThicknesses = lineThicknessPresetsForRequirements;
            defaults.DirectConnection.LineDashPatterns = lineDashPatternPresets;
            defaults.DirectConnection.Designator.IsVisible = true;

            #endregion

            #region Wire connection default settings

            defaults.WireConnection.Designator.Pattern = "W_";
            defaults.WireConnection.Designator.FontStyle = RenderingDefaults.ModuleEntry.FontStyle.Clone();
            defaults.WireConnection.LineStyle = RenderingDefaults.Connection.WireLineStyle.Clone();
            defaults.WireConnection.LineThicknesses = lineThicknessPresetsForRequirements;
            defaults.WireConnection.LineDashPatterns = lineDashPatternPresets;
            defaults.WireConnection.Designator.IsVisible = true;
            #endregion

            #region Harness connection default settings

            defaults.HarnessConnection.Designator.Pattern = "H_";
            defaults.HarnessConnection.LineStyle = RenderingDefaults.Connection.HarnessLineStyle.Clone();
            defaults.HarnessConnection.Designator.FontStyle = RenderingDefaults.ModuleEntry.FontStyle.Clone();
            defaults.HarnessConnection.LineThicknesses = lineThicknessPresetsForRequirements;
            defaults.HarnessConnection.LineDashPatterns = lineDashPatternPresets;
            defaults.HarnessConnection.Designator.IsVisible = true;

            #endregion


            #region Cable connection default settings

            // Cable connections reuse the direct connection's designator prefix and the harness
            // line style.
            defaults.CableConnection.Designator.Pattern = "C_";
            defaults.CableConnection.LineStyle = RenderingDefaults.Connection.HarnessLineStyle.Clone();
            defaults.CableConnection.Designator.FontStyle = RenderingDefaults.ModuleEntry.FontStyle.Clone();
            defaults.CableConnection.LineThicknesses = lineThicknessPresetsForRequirements;
            defaults.CableConnection.LineDashPatterns = lineDashPatternPresets;
            defaults.CableConnection.Designator.IsVisible = true;
            #endregion

            #region Circle default settings

            defaults.Circle.LineThicknesses = lineThicknessPresets;
            defaults.Circle.LineDashPatterns = lineDashPatternPresets;
            defaults.Circle.FillStyle = RenderingDefaults.Circle.FillStyle.Color;
            defaults.Circle.LineStyle = RenderingDefaults.Circle.LineStyle.Clone();

            #endregion

            #region Line default settings
            
            defaults.Line.LineThicknesses = lineThicknessPresets;
            defaults.Line.LineDashPatterns = lineDashPatternPresets;
            defaults.Line.LineStyle = RenderingDefaults.Line.LineStyle.Clone();

            #endregion

            #region Rectangle default settings

            defaults.Rectangle.LineThicknesses = lineThicknessPresets;
            defaults.Rectangle.LineDashPatterns = lineDashPatternPresets;
            defaults.Rectangle.FillStyle = RenderingDefaults.Rectangle.FillStyle.Color;
            defaults.Rectangle.LineStyle = RenderingDefaults.Rectangle.LineStyle.Clone();

            #endregion

            #region Arc default settings

            defaults.Arc.LineThicknesses = lineThicknessPresets;
            defaults.Arc.LineDashPatterns = lineDashPatternPresets;
            defaults.Arc.LineStyle = RenderingDefaults.Arc.LineStyle.Clone();
            defaults.Arc.CenterPoint = new Point();
            // The radius is given in millimetres and converted to points; together with the angles
            // it describes a quarter arc from 0 to 90 degrees.
            defaults.Arc.Radius = MeasurementUnitsHelper.MmsToPoints(0.01);
            defaults.Arc.StartAngle = 0d;
            defaults.Arc.EndAngle = 90d;

            #endregion

            #region Region default settings

            defaults.Region.LineThicknesses = lineThicknessPresets;
            defaults.Region.LineDashPatterns = lineDashPatternPresets;
            defaults.Region.FillStyle = RenderingDefaults.Region.FillStyle.Color;
            defaults.Region.LineStyle = RenderingDefaults.Region.LineStyle.Clone();

            #endregion

            #region Text

            defaults.Text.FontStyle = RenderingDefaults.Text.FontStyle;
            defaults.Text.UseDocumentFont = RenderingDefaults.Text.UseDocumentFont;
            defaults.Text.ClipTextToBounds = RenderingDefaults.Text.ClipToBounds;

            #endregion

            #region Picture

            defaults.Picture.MaintainAspectRatio = RenderingDefaults.Picture.MaintainAspectRatio;

            #endregion

            #region Note

            defaults.Note.Title = "Title";
            defaults.Note.ElementFontStyle = RenderingDefaults.Note.ElementFontStyle;
            defaults.Note.TitleFontStyle = RenderingDefaults.Note.TitleFontStyle;
            defaults.Note.ElementVerticalSpacing = RenderingDefaults.Note.VerticalSpacing;
            defaults.Note.ElementHorizontalSpacing = RenderingDefaults.Note.HorizontalSpacing;
            defaults.Note.ElementUseDocumentFont = false;
            defaults.Note.TitleUseDocumentFont = false;
            defaults.Note.TitleVisible = true;
            // Three sample elements with identities 1 to 3 and matching numbers, one for each
            // border element defined in RenderingDefaults.Note.
            defaults.Note.Elements = new System.Collections.Generic.List<PrimitiveDefaultNoteElement>()
            {
                new PrimitiveDefaultNoteElement
                {
                    BorderStyle = (int)RenderingDefaults.Note.NoneBorderElement.BorderStyle,
                    Identity = 1,
                    Number = "1",
                    Text = RenderingDefaults.Note.NoneBorderElement.Text
                },
                new PrimitiveDefaultNoteElement
                {
                    BorderStyle = (int) RenderingDefaults.Note.SquareBorderElement.BorderStyle,
                    Identity = 2,
                    Number = "2",
                    Text = RenderingDefaults.Note.SquareBorderElement.Text
                },
                new PrimitiveDefaultNoteElement
                {
                    BorderStyle = (int) RenderingDefaults.Note.CircleBorderElement.BorderStyle,
                    Identity = 3,
                    Number = "3",
                    Text = RenderingDefaults.Note.CircleBorderElement.Text
                }
            };

            #endregion

            #region PlaceableComponent default settings

            defaults.PlaceableComponent.Designator.Pattern = string.Empty;
            defaults.PlaceableComponent.Designator.FontStyle = RenderingDefaults.LinkedProperty.FontStyle.Clone();
            defaults.PlaceableComponent.Designator.FontStyle.Color = RenderingDefaults.LinkedProperty.Color;
            defaults.PlaceableComponent.Designator.IsVisible = true;

            defaults.PlaceableComponent.Comment.Pattern = string.Empty;
            defaults.PlaceableComponent.Comment.FontStyle = RenderingDefaults.LinkedProperty.FontStyle.Clone();
            defaults.PlaceableComponent.Comment.FontStyle.Color = RenderingDefaults.LinkedProperty.Color;
            defaults.PlaceableComponent.Comment.IsVisible = true;
            #endregion
            
            #region Virtual Module default settings

            defaults.VirtualModule.Designator.Pattern = string.Empty;
            defaults.VirtualModule.Designator.FontStyle = RenderingDefaults.LinkedProperty.FontStyle.Clone();
            defaults.VirtualModule.Designator.FontStyle.Color = RenderingDefaults.LinkedProperty.Color;
            defaults.VirtualModule.Designator.IsVisible = true;

            defaults.VirtualModule.Title.Pattern = "Title";
            defaults.VirtualModule.Title.FontStyle = RenderingDefaults.LinkedProperty.FontStyle.Clone();
            defaults.VirtualModule.Title.FontStyle.Color = RenderingDefaults.LinkedProperty.Color;
            defaults.VirtualModule.Title.IsVisible = true;

            defaults.VirtualModule.FillStyle = RenderingDefaults.VirtualModule.FillStyle.Color;
            defaults.VirtualModule.Size = RenderingDefaults.VirtualModule.Size;

            defaults.VirtualModule.BorderStyle = RenderingDefaults.VirtualModule.LineStyle.Clone();
            defaults.VirtualModule.BorderLineDashPatterns = lineDashPatternPresets;
            defaults.VirtualModule.BorderLineThicknesses = lineThicknessPresets;

            #endregion

            #region Virtual module entry default settings

            defaults.VirtualModuleEntry.Designator.Pattern = "J";
            defaults.VirtualModuleEntry.Designator.FontStyle = RenderingDefaults.VirtualModuleEntry.FontStyle.Clone();
            defaults.VirtualModuleEntry.FillStyle = RenderingDefaults.VirtualModuleEntry.FillStyle.Color;
            defaults.VirtualModuleEntry.LineStyle = RenderingDefaults.VirtualModuleEntry.LineStyle.Clone();
            defaults.VirtualModuleEntry.LineThicknesses = lineThicknessPresets;
            defaults.VirtualModuleEntry.LineDashPatterns = lineDashPatternPresets;
            defaults.VirtualModuleEntry.Designator.IsVisible = true;

            #endregion

            return defaults;
        }

        /// <summary>
        /// Resets the stored user defaults in memory only; the file keeps its old contents until
        /// SaveDocumentDefaults runs.
        /// </summary>
        public void ApplyEngineeringDefaults()
        {
            // update defaults
            Defaults = GetEngineeringDocumentDefaults();
        }

        public DrawingDocumentItem CreateUserPrimitive(DrawingDocumentItemType itemType, DrawingDocument document)
        {
            // A user primitive is created exactly like a default one; the creation path itself
            // applies the user defaults.
            return CreateDefaultPrimitive(itemType, document);
        }

        public LineStyleSettings GetEngineeringDefaultsLineStyleSettings()
        {
            // Returns a clone, so callers can edit the settings without changing
            // RenderingDefaults.
            return RenderingDefaults.LineStyle.LineStyleSettings.Clone();
        }

        public void Initialize()
        {
            var fileName = GetPrimitiveDefaultsFileName();
            // When no file exists, the engineering defaults set in the constructor stay in place.
            // Read or deserialization errors from LoadDefaults are not caught here.
            if (File.Exists(fileName))
            {
                LoadDefaults(fileName);
            }
        }

        public void ApplyDocumentDefaults(DocumentDefault documentDefault)
        {
            // Maps the incoming values onto the stored object in place, so the field keeps the
            // same reference. Nothing happens if either side is null.
            this.MapFromSource(documentDefault, defaults);
        }

        public void ApplyDefaultsToDocument(DocumentDefault documentDefault)
        {
            // The reverse direction: copies the stored user defaults onto the object that is
            // passed in.
            this.MapFromSource(defaults, documentDefault);
        }

        public void SaveDocumentDefaults()
        {
            var fileName = GetPrimitiveDefaultsFileName();

            SaveDefaults(fileName);
        }

        /// <summary>
        /// Maps user defaults to the primitive item that just has been created.
        /// </summary>
        /// <param name="primitive">Primitive item to be drawn.</param>
        public void SetUserDefaultsToPrimitive(DrawingDocumentItem primitive)
        {
            this.SetUserDefaultsToPrimitive(primitive, primitive.ItemType);
        }

        /// <summary>
        /// Maps user defaults to the primitive
        /// </summary>
        /// <param name="primitive">Primitive item.</param>
        /// <param name="primitiveType">Primitive type to be placed/updated.</param>
        public void SetUserDefaultsToPrimitive(DrawingDocumentItem primitive, DrawingDocumentItemType primitiveType)
        {
            // The provider is chosen by the explicitly given type, which may differ from
            // primitive.ItemType. When no provider exists, nothing is applied.
            var styleProvider = this.styleProviderFactory.GetProvider(primitiveType);

            // With the flag true, a mapped copy of the service's defaults is applied. Otherwise
            // primitive.Document must be non-null.
            styleProvider?.Apply(primitive, ApplySystemDefaultsToPrimitive ? Defaults : primitive.Document.DocumentDefaults);
        }

        public void SetEngineeringDefaultsToPrimitive(DrawingDocumentItem primitive)
        {
            // Ignores user defaults and builds fresh engineering values on every call.
            var engineeringDefaults = this.GetEngineeringDocumentDefaults();
            var styleProvider = this.styleProviderFactory.GetProvider(primitive.ItemType);
            styleProvider?.Apply(primitive, engineeringDefaults);
        }
        
        public void LoadDefaults(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                // The file is read as a whole drawing document, and only its DocumentDefaults is
                // kept.
                var doc = this.serializationService.LoadDocument(stream, false);
                // Sections the loaded file leaves null are filled from the current defaults, so
                // style providers and later mappings find them present.
                doc.DocumentDefaults.PlaceableComponent ??= this.Defaults.PlaceableComponent;
                doc.DocumentDefaults.VirtualModule ??= this.Defaults.VirtualModule;
                doc.DocumentDefaults.VirtualModuleEntry ??= this.Defaults.VirtualModuleEntry;
                this.Defaults = doc.DocumentDefaults;
            }
        }

        public void SaveDefaults(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                // The serializer saves whole documents, so the defaults are wrapped in a throwaway
                // document with id 0. FileMode.Create overwrites any existing file.
                var doc = new Implementation.Document.DrawingDocument(0, new LogicalDocument(0));
                doc.DocumentDefaults = defaults;
                serializationService.SaveDocument(doc, stream);
            }
        }

        private void MapFromSource<T1, T2>(T1 source, T2 destination)
        {
            // A null on either side makes the call a silent no-op, for example when the stored
            // defaults are null.
            if (source == null || destination == null)
            {
                return;
            }

            // Uses the runtime types rather than T1 and T2, so the mapping configured for the
            // concrete types is selected.
            this.mapper.Map(source, destination, source.GetType(), destination.GetType());
        }
  
        private void AddDefaultLineStylesToDocument(DrawingDocument document)
        {
            // Must run after DocumentOptions has been replaced, or the new options object would
            // lack these settings.
            document.DocumentOptions.LineStyleSettings = this.GetEngineeringDefaultsLineStyleSettings();
        }

        public Type GetPrimitiveTypeByItemType(DrawingDocumentItemType itemType)
        {
            return factory.GetDrawingDocumentItemTypes(itemType);
        }

        private DrawingDocumentItem CreateDefaultPrimitive(DrawingDocumentItemType itemType, DrawingDocument document)
        {
            // Most items take only a new id. ConnectionGroup needs three arguments: a new id, an
            // empty module entry collection and the direct connection type.
            var args = new object[] { document.GenItemId() };
            if (itemType ==  DrawingDocumentItemType.ConnectionGroup)
            {
                args = new object[] { document.GenItemId(), CollectionHelper.Empty<ModuleEntry>(), ConnectionType.sdctDirect };
            }

            var result = factory.Build(itemType, args);

            // The factory can return null, which is passed on without styling. Document is set
            // first because SetUserDefaultsToPrimitive may read primitive.Document.
            if (result != null)
            {
                result.Document = document;
                this.SetUserDefaultsToPrimitive(result);
            }

            return result;
        }

        private string GetPrimitiveDefaultsFileName()
        {
            // The application-data folder comes from the client API.
            var fileName =  System.IO.Path.Combine(
                DXP.GlobalVars.Client.GetClientAPI().SpecialFolder_MelnotroApplicationData(),
                PrimitiveDefaultsFileName);

            return fileName;
        }
    }
}
