/*
 * Registers the AutoMapper maps between the drawing document model and the V1 serialization data
 * classes, one map for each direction. On save, a document gets a computed version and the current
 * UTC time, and each page's sheet settings are flattened into PageData with only persistent items
 * kept. On load, pages are built through their Id constructor with sheet settings rebuilt, and
 * many members are copied only when the data has a value, so the target keeps what it already
 * held. Every map here is one-way, so a type only round-trips if both of its directions are
 * registered.
 */
using System;
using System.Linq;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Base;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Parameters;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using AutoMapper;
using Size = System.Windows.Size;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Serialization
{
    public partial class SerializationConfiguration : MapperConfiguration
    {
        /// <summary>
        /// Adds every map to the configuration expression passed in and returns nothing. It keeps
        /// no state, so the order of the CreateMap calls does not matter.
        /// </summary>
        private static void RegisterDtoCoreObjects(IMapperConfigurationExpression cfg)
        {
            // drawing document

            cfg.CreateMap<DrawingDocument, Services.Serialization.V1.CoreData>()
                .ForMember(data => data.Version, opts =>
                    opts.MapFrom(doc => doc.DetermineFileVersion()))
                .ForMember(data => data.Modified, opts =>
                    opts.MapFrom(doc => DateTime.UtcNow));

            // page

            cfg.CreateMap<DrawingDocumentPage, PageData>()
                .ForMember(data => data.HorizontalZoneCount, opts =>
                    opts.MapFrom(i => i.SheetProperties.HorizontalZoneCount))
                .ForMember(data => data.Size, opts =>
                    opts.MapFrom(i => i.SheetProperties.Size))
                .ForMember(data => data.Margin, opts =>
                    opts.MapFrom(i => i.SheetProperties.Margin))
                .ForMember(data => data.TemplateFileName, opts =>
                    opts.MapFrom(i => i.SheetProperties.TemplateFileName))
                .ForMember(data => data.SheetSizingMode, opts =>
                    opts.MapFrom(i => i.SheetProperties.PageSizingMode))
                .ForMember(data => data.VerticalZoneCount, opts =>
                    opts.MapFrom(i => i.SheetProperties.VerticalZoneCount))
                .ForMember(data => data.StandardSizeName, opts =>
                    opts.MapFrom(i => i.SheetProperties.StandardSizeName))
                .ForMember(data => data.ShowZones, opts =>
                    opts.MapFrom(i => i.SheetProperties.ShowZones))
                .ForMember(data => data.Items, opts =>
                    opts.MapFrom(i => i.Items.Where(pageItem => pageItem.IsPersistent)));

            // Items is ignored, so this map never fills the page's item list. The nested
            // SheetProperties initializer has no new, so it sets properties on the object the page
            // already holds. A null Size becomes default(Size), which is 0 by 0; a null Margin
            // stays null, and otherwise the Margin is built in Top, Left, Bottom, Right order.
            cfg.CreateMap<PageData, DrawingDocumentPage>()
                .IgnoreAllNullStructure()
                .ForMember(m => m.Items, opts => opts.Ignore())
                .ConstructUsing(m => new DrawingDocumentPage(m.Id)
                {
                    SheetProperties =
                    {
                        Size = m.Size == null ? default(Size) : new Size(m.Size.Width, m.Size.Height),
                        HorizontalZoneCount = m.HorizontalZoneCount,
                        VerticalZoneCount = m.VerticalZoneCount,
                        TemplateFileName = m.TemplateFileName,
                        PageSizingMode = m.SheetSizingMode,
                        StandardSizeName = m.StandardSizeName,
                        ShowZones = m.ShowZones,
                        Margin = m.Margin == null
                            ? null
                            : new Margin(m.Margin.Top, m.Margin.Left, m.Margin.Bottom, m.Margin.Right)
                    }
                });

            // sheet document options
            cfg.CreateMap<DrawingDocumentOptions, DrawingDocumentOptionsData>();

            // Each colour is copied only when the data has one. A null colour leaves the target's
            // current value, which is the constructor's default for a new object or the existing
            // value when mapping into an instance.
            cfg.CreateMap<DrawingDocumentOptionsData, DrawingDocumentOptions>()
                .IgnoreAllNullStructure()
                .ForMember(data => data.SheetColor, opts =>
                    opts.Condition(i => i.SheetColor != null))
                .ForMember(data => data.BorderColor, opts =>
                    opts.Condition(i => i.BorderColor != null))
                .ForMember(data => data.GridColor, opts =>
                    opts.Condition(i => i.GridColor != null));

            // primitive defaults
            cfg.CreateMap<DocumentDefaultData, DocumentDefault>()
                .ForMember(m => m.Arc, opts => opts.Condition(i => i.Arc != null))
                .ForMember(m => m.Region, opts => opts.Condition(i => i.Region != null))
                ;
            // This is the save direction for document defaults. The read direction above copies
            // Arc and Region only when they are non-null in the data, so absent entries keep the
            // target's defaults.
            cfg.CreateMap<DocumentDefault, DocumentDefaultData>()
                .IgnoreAllNullStructure();

            // These are the save-direction maps, one for each primitive default kind, with all
            // members matched by name. The linked property model maps to a class named with
            // Source, and its read map below uses the same pair.
            cfg.CreateMap<PrimitiveDefaultModule, PrimitiveDefaultModuleData>();
            cfg.CreateMap<PrimitiveDefaultModuleEntry, PrimitiveDefaultModuleEntryData>();
            cfg.CreateMap<PrimitiveDefaultFunctionalBlock, PrimitiveDefaultFunctionalBlockData>();
            cfg.CreateMap<PrimitiveDefaultFunctionalBlock, PrimitiveDefaultFunctionalBlockData>();
            cfg.CreateMap<PrimitiveDefaultDirectConnection, PrimitiveDefaultDirectConnectionData>();
            cfg.CreateMap<PrimitiveDefaultCableConnection, PrimitiveDefaultCableConnectionData>();
            cfg.CreateMap<PrimitiveDefaultWireConnection, PrimitiveDefaultWireConnectionData>();
            cfg.CreateMap<PrimitiveDefaultHarnessConnection, PrimitiveDefaultHarnessConnectionData>();
            cfg.CreateMap<PrimitiveDefaultLinkedProperty, PrimitiveDefaultLinkedPropertySourceData>();
            cfg.CreateMap<PrimitiveDefaultPowerPort, PrimitiveDefaultPowerPortData>();
            cfg.CreateMap<PrimitiveDefaultLine, PrimitiveDefaultLineData>();
            cfg.CreateMap<PrimitiveDefaultCircle, PrimitiveDefaultCircleData>();
            cfg.CreateMap<PrimitiveDefaultRectangle, PrimitiveDefaultRectangleData>();
            cfg.CreateMap<PrimitiveDefaultPicture, PrimitiveDefaultPictureData>();
            cfg.CreateMap<PrimitiveDefaultText, PrimitiveDefaultTextData>();
            cfg.CreateMap<PrimitiveDefaultNote, PrimitiveDefaultNoteData>();
            cfg.CreateMap<PrimitiveDefaultNoteElement, PrimitiveDefaultNoteElementData>();
            cfg.CreateMap<PrimitiveDefaultArc, PrimitiveDefaultArcData>();
            cfg.CreateMap<PrimitiveDefaultRegion, PrimitiveDefaultRegionData>();

            // On read, Designator and Title are skipped when the data has none, so the target's
            // value stands instead of being overwritten with null. The maps below apply the same
            // rule to Designator for each connection and port kind.
            cfg.CreateMap<PrimitiveDefaultModuleData, PrimitiveDefaultModule>()
                .ForMember(m => m.Designator, opts => opts.Condition(i => i.Designator != null))
                .ForMember(m => m.Title, opts => opts.Condition(i => i.Title != null));
            cfg.CreateMap<PrimitiveDefaultModuleEntryData, PrimitiveDefaultModuleEntry>()
                .ForMember(m => m.Designator, opts => opts.Condition(i => i.Designator != null));
            cfg.CreateMap<PrimitiveDefaultFunctionalBlockData, PrimitiveDefaultFunctionalBlock>();
            cfg.CreateMap<PrimitiveDefaultDirectConnectionData, PrimitiveDefaultDirectConnection>()
                .ForMember(m => m.Designator, opts => opts.Condition(i => i.Designator != null));
            cfg.CreateMap<PrimitiveDefaultWireConnectionData, PrimitiveDefaultWireConnection>()
                .ForMember(m => m.Designator, opts => opts.Condition(i => i.Designator != null));
            cfg.CreateMap<PrimitiveDefaultCableConnectionData, PrimitiveDefaultCableConnection>()
                .IgnoreAllNullStructure()
                .ForMember(m => m.Designator, opts => opts.Condition(i => i.Designator != null));
            cfg.CreateMap<PrimitiveDefaultHarnessConnectionData, PrimitiveDefaultHarnessConnection>()
                .ForMember(m => m.Designator, opts => opts.Condition(i => i.Designator != null));
            cfg.CreateMap<PrimitiveDefaultPowerPortData, PrimitiveDefaultPowerPort>()
                .ForMember(m => m.Designator, opts => opts.Condition(i => i.Designator != null));
            // A FontStyle equal to default(FontStyleData) counts as not present, so the target's
            // font style is kept. Any other value replaces it.
            cfg.CreateMap<PrimitiveDefaultLinkedPropertySourceData, PrimitiveDefaultLinkedProperty>()
                .ForMember(m => m.FontStyle, opts => opts.Condition(i => i.FontStyle != default(FontStyleData)));
            cfg.CreateMap<PrimitiveDefaultLineData, PrimitiveDefaultLine>();
            cfg.CreateMap<PrimitiveDefaultCircleData, PrimitiveDefaultCircle>();
            cfg.CreateMap<PrimitiveDefaultRectangleData, PrimitiveDefaultRectangle>();
            cfg.CreateMap<PrimitiveDefaultPictureData, PrimitiveDefaultPicture>();
            cfg.CreateMap<PrimitiveDefaultArcData, PrimitiveDefaultArc>();
            cfg.CreateMap<PrimitiveDefaultRegionData, PrimitiveDefaultRegion>();
            // Text defaults follow the same default-comparison rule for FontStyle as the linked
            // property map.
            cfg.CreateMap<PrimitiveDefaultTextData, PrimitiveDefaultText>()
                .ForMember(m => m.FontStyle, opts => opts.Condition(i => i.FontStyle != default(FontStyleData)));
            // Both note font styles use the default-comparison rule. Elements is copied only when
            // the data has a list, so a null list leaves the target's element collection as it is.
            cfg.CreateMap<PrimitiveDefaultNoteData, PrimitiveDefaultNote>()
                .ForMember(m => m.TitleFontStyle, opts => opts.Condition(i => i.TitleFontStyle != default(FontStyleData)))
                .ForMember(m => m.ElementFontStyle, opts => opts.Condition(i => i.ElementFontStyle != default(FontStyleData)))
                .ForMember(m => m.Elements, opts => opts.Condition(i => i.Elements != null));
            // Note elements are mapped member by member with no conditions.
            cfg.CreateMap<PrimitiveDefaultNoteElementData, PrimitiveDefaultNoteElement>();

            // drawing parameters
            cfg.CreateMap<DrawingDocumentParameter, DrawingDocumentParameterData>();

            // This is the read direction for drawing parameters. The save direction above copies
            // members by name with no options.
            cfg.CreateMap<DrawingDocumentParameterData, DrawingDocumentParameter>()
                .IgnoreAllNullStructure();
        }
    }
}
