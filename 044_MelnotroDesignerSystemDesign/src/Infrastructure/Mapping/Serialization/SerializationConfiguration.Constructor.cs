#region Using directives

using System;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.Services.Serialization;
using Melnotro.Designer.SystemDesign.Services.Serialization.V1;
using Melnotro.Designer.SystemDesign.UI.Models;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using AutoMapper;
using PrimitiveDefaultCableConnection =
    Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults.PrimitiveDefaultCableConnection;
using PrimitiveDefaultCableConnectionData =
    Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1.PrimitiveDefaultCableConnectionData;
using PrimitiveDefaultDirectConnection =
    Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults.PrimitiveDefaultDirectConnection;
using PrimitiveDefaultDirectConnectionData =
    Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1.PrimitiveDefaultDirectConnectionData;
using PrimitiveDefaultHarnessConnection =
    Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults.PrimitiveDefaultHarnessConnection;
using PrimitiveDefaultHarnessConnectionData =
    Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1.PrimitiveDefaultHarnessConnectionData;
using PrimitiveDefaultLinkedProperty =
    Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults.PrimitiveDefaultLinkedProperty;
using PrimitiveDefaultLinkedPropertySourceData =
    Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1.PrimitiveDefaultLinkedPropertySourceData;
using PrimitiveDefaultModule = Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults.PrimitiveDefaultModule;
using PrimitiveDefaultModuleData =
    Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1.PrimitiveDefaultModuleData;
using PrimitiveDefaultModuleEntry = Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults.PrimitiveDefaultModuleEntry;
using PrimitiveDefaultModuleEntryData =
    Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1.PrimitiveDefaultModuleEntryData;
using PrimitiveDefaultNote = Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults.PrimitiveDefaultNote;
using PrimitiveDefaultNoteData = Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1.PrimitiveDefaultNoteData;
using PrimitiveDefaultNoteElement =
    Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults.PrimitiveDefaultNoteElement;
using PrimitiveDefaultPowerPort =
    Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults.PrimitiveDefaultPowerPort;
using PrimitiveDefaultPowerPortData =
    Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1.PrimitiveDefaultPowerPortData;
using PrimitiveDefaultText = Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults.PrimitiveDefaultText;
using PrimitiveDefaultTextData = Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1.PrimitiveDefaultTextData;
using PrimitiveDefaultWireConnection =
    Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults.PrimitiveDefaultWireConnection;
using PrimitiveDefaultWireConnectionData =
    Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1.PrimitiveDefaultWireConnectionData;
using StyleType = Melnotro.Designer.SystemDesign.Services.Serialization.StyleType;

#endregion

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Serialization;

public partial class SerializationConfiguration : MapperConfiguration
{
    #region Constructors

    /// <summary>
    /// All map rules are set once in the base constructor. AutoMapper configuration cannot be
    /// changed after it is built, so new maps must be added inside this lambda.
    /// </summary>
    public SerializationConfiguration()
        : base(config =>
        {
            #region DrawingDocumentData

            // UpdatedTimestamp is taken from the clock at the moment of mapping, not from the
            // document. Mapping the same document twice gives two different stamps. The file
            // version comes from the document itself.
            config.CreateMap<DrawingDocument, CoreData>()
                .ForMember(i => i.Version, opts => opts.MapFrom(doc => doc.DetermineFileVersion()))
                .ForMember(i => i.Modified, opts => opts.MapFrom(doc => DateTime.UtcNow));

            #endregion

            #region PageData

            // Saving a page lifts the sheet settings out of SheetProperties into flat fields on
            // PageData. Only items marked IsPersistent are written, so transient page items are
            // left out of the file. For example, a page with five items of which two are transient
            // saves three.
            config.CreateMap<DrawingDocumentPage, PageData>()
                .ForMember(i => i.HorizontalZoneCount, opts => opts.MapFrom(i => i.SheetProperties.HorizontalZoneCount))
                .ForMember(i => i.Size, opts => opts.MapFrom(i => i.SheetProperties.Size))
                .ForMember(i => i.Margin, opts => opts.MapFrom(i => i.SheetProperties.Margin))
                .ForMember(i => i.TemplateFileName, opts => opts.MapFrom(i => i.SheetProperties.TemplateFileName))
                .ForMember(i => i.SheetSizingMode, opts => opts.MapFrom(i => i.SheetProperties.PageSizingMode))
                .ForMember(i => i.VerticalZoneCount, opts => opts.MapFrom(i => i.SheetProperties.VerticalZoneCount))
                .ForMember(i => i.StandardSizeName, opts => opts.MapFrom(i => i.SheetProperties.StandardSizeName))
                .ForMember(i => i.ShowZones, opts => opts.MapFrom(i => i.SheetProperties.ShowZones))
                .ForMember(i => i.Items,
                    opts => opts.MapFrom(i => i.Items.Where(pageItem => pageItem.IsPersistent)));

            // Loading a page skips Items. The saved items are data objects, not page items, so
            // they must be rebuilt and added to the page outside this map.
            config.CreateMap<PageData, DrawingDocumentPage>()
                .ForMember(i => i.Items, opts => opts.Ignore());

            #endregion

            #region DrawingDocumentOptionsData

            // Loading colour options applies only the colours present in the file. A null colour
            // keeps the value already on the target options, so files without a colour keep the
            // current one instead of clearing it to null.
            config.CreateMap<DrawingDocumentOptionsData, DrawingDocumentOptions>()
                .ForMember(i => i.SheetColor, opts => opts.Condition(i => i.SheetColor != null))
                .ForMember(i => i.BorderColor, opts => opts.Condition(i => i.BorderColor != null))
                .ForMember(i => i.GridColor, opts => opts.Condition(i => i.GridColor != null));

            #endregion

            #region DocumentDefault

            // A missing Arc or Region default in the file leaves the existing default in place and
            // does not null it out.
            config.CreateMap<DocumentDefaultData, DocumentDefault>()
                .ForMember(i => i.Arc, opts => opts.Condition(i => i.Arc != null))
                .ForMember(i => i.Region, opts => opts.Condition(i => i.Region != null));

            #endregion

            #region PrimitiveDefaultModuleData

            // The default-style maps below share one rule. Each listed member is copied only when
            // the file has a value for it. Null keeps whatever the target object already holds, so
            // older files that lack a field still load onto fully set defaults.
            config.CreateMap<PrimitiveDefaultModuleData, PrimitiveDefaultModule>()
                .ForMember(i => i.Designator, opts => opts.Condition(i => i.Designator != null))
                .ForMember(i => i.Title, opts => opts.Condition(i => i.Title != null));

            config.CreateMap<PrimitiveDefaultModuleEntryData, PrimitiveDefaultModuleEntry>()
                .ForMember(i => i.Designator, opts => opts.Condition(i => i.Designator != null));

            config.CreateMap<PrimitiveDefaultDirectConnectionData, PrimitiveDefaultDirectConnection>()
                .ForMember(i => i.Designator, opts => opts.Condition(i => i.Designator != null));

            config.CreateMap<PrimitiveDefaultWireConnectionData, PrimitiveDefaultWireConnection>()
                .ForMember(i => i.Designator, opts => opts.Condition(i => i.Designator != null));

            config.CreateMap<PrimitiveDefaultCableConnectionData, PrimitiveDefaultCableConnection>()
                .ForMember(i => i.Designator, opts => opts.Condition(i => i.Designator != null));

            config.CreateMap<PrimitiveDefaultHarnessConnectionData, PrimitiveDefaultHarnessConnection>()
                .ForMember(i => i.Designator, opts => opts.Condition(i => i.Designator != null));

            config.CreateMap<PrimitiveDefaultPowerPortData, PrimitiveDefaultPowerPort>()
                .ForMember(i => i.Designator, opts => opts.Condition(i => i.Designator != null));

            config.CreateMap<PrimitiveDefaultLinkedPropertySourceData, PrimitiveDefaultLinkedProperty>()
                .ForMember(i => i.FontStyle, opts => opts.Condition(i => i.FontStyle != null));

            config.CreateMap<PrimitiveDefaultTextData, PrimitiveDefaultText>()
                .ForMember(i => i.FontStyle, opts => opts.Condition(i => i.FontStyle != null));

            // When Elements is null the target keeps its own element list. An empty, non-null list
            // is still applied and replaces it.
            config.CreateMap<PrimitiveDefaultNoteData, PrimitiveDefaultNote>()
                .ForMember(i => i.TitleFontStyle, opts => opts.Condition(i => i.TitleFontStyle != null))
                .ForMember(i => i.ElementFontStyle, opts => opts.Condition(i => i.ElementFontStyle != null))
                .ForMember(i => i.Elements, opts => opts.Condition(i => i.Elements != null));

            #endregion

            #region ConnectionDocumentItemData

            // Saves one connection. The line style is written as an ID that the mapping context
            // looks up, and end points are written only as their IDs, so the saved data never
            // holds the point objects themselves. A null first or second point leaves its ID unset
            // and does not throw; a null parent leaves ParentId unset.
            config.CreateMap<ConnectionDocumentItem, ConnectionDocumentItemData>()
                .ForMember(i => i.LineStyleId,
                    opts => opts.MapFrom((res, dest, member, context)
                        => context.GetStyleId(StyleType.LineStyle, res?.LineStyle)))
                .ForMember(i => i.ParentId, opts => opts.Condition(item => item.Parent != null))
                .ForMember(i => i.EndItemId1,
                    opts => { opts.Condition(i => i.FirstPoint != null);
                        opts.MapFrom(i => i.FirstPoint.Id); })
                .ForMember(i => i.EndItemId2,
                    opts => { opts.Condition(i => i.SecondPoint != null);
                        opts.MapFrom(i => i.SecondPoint.Id); });

            #endregion

            #region GroupObjectData

            // Saves a grouped connection. Its line style goes through the same style-ID lookup as
            // a single connection. Module entries are stored as an array of IDs, so the entries
            // must already exist with their IDs when the group is loaded again. An empty group
            // saves an empty array.
            config.CreateMap<ConnectionGroupDrawingDocumentItem, ConnectionGroupObjectData>()
                .ForMember(i => i.LineStyleId,
                    opts => opts.MapFrom((res, dest, member, context)
                        => context.GetStyleId(StyleType.LineStyle, res?.LineStyle)))
                .ForMember(i => i.ModuleEntryIds,
                    opts => opts.MapFrom(i => i.ModuleEntries.Select(c => c.Id).ToArray()));

            #endregion

            // The values, the document's core records and every page item kind. AutoMapper keeps
            // the last map of a pair, so where these repeat a pair above theirs are the ones used.
            RegisterDtoPrimitives(config);
            RegisterDtoCoreObjects(config);
            RegisterDrawingItemsMapping(config);
        })
    {
    }

    #endregion
}
