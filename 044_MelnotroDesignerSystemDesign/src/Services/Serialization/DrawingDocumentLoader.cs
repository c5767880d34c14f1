/*
 * Rebuilds a DrawingDocument from the JSON entries of a zip archive, reading them in a fixed
 * order. Core and logical data create the document, then options and styles are read, and each
 * page is mapped with the style lookup tables so items can resolve style ids. Within a page, items
 * are first mapped and indexed by their serialized id. The registered binders then link items
 * through that index, and connections left without a parent are dropped and reported. Defaults,
 * parameters and fallbacks for a missing line style or font style are applied last.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.IO.Compression;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Parameters;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Infrastructure.Mapping;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Parameters;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.Services.Serialization.Binders;
using Melnotro.Designer.SystemDesign.Services.Serialization.V1;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using Newtonsoft.Json;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Infrastructure.Composition;
using AutoMapper;
using System.Linq;
#endregion

namespace Melnotro.Designer.SystemDesign.Services.Serialization
{
    [Export(typeof(IDrawingDocumentLoader))]
    public class DrawingDocumentLoader : IDrawingDocumentLoader
    {
        /// <summary>
        /// Filled once in the constructor, and GetBinders returns matches in this registration
        /// order.
        /// </summary>
        private readonly List<IBinder> binders = new();
        private readonly IComponentCompositionService componentComposition;
        private readonly IDocumentParameterService documentParameterService;
        private readonly IMapper mapper;

        [ImportingConstructor]
        public DrawingDocumentLoader([Import] IComponentCompositionService compositionService,
                                     [Import] IDocumentParameterService parameterService,
                                     [Import] IMapperFactory factory)
        {
            this.componentComposition = compositionService;
            this.documentParameterService = parameterService;
            // Every conversion from a serialized data object to a document object in this class
            // goes through this mapper.
            this.mapper = factory.GetMapper(MapperDestination.SerializationObjects);

            this.RegisterBinder<DrawingDocumentBinder>();
            this.RegisterBinder<ConnectionBinder>();
        }

        public DrawingDocument LoadDocument(ZipArchive archive, string fileName)
        {
            Contract.Requires<NullReferenceException>(archive != null);

            // core.json is required at this point, because its Id becomes the document Id.
            var core = LoadData<CoreData>(archive, "core.json");
            var logicalDocument = LoadLogicalDocument(archive, "logical.json");

            var document = new DrawingDocument(core.Id, logicalDocument) { FileName = fileName };

            // Options are loaded before styles, but their FontStyleId is resolved only after the
            // style tables exist.
            var documentOptions = LoadDocumentOptions(archive, "options.json", document);
            var styles = LoadStyles(archive, "styles.json");
            // Pages need the style tables built above, because item mapping looks styles up by id.
            LoadPages(archive, document, styles);

            // Computed only after all pages and their items are present.
            document.MaxItemId = GetMaxItemId(document);

            // If FontStyleId is unknown, the font style stays as the mapper set it from the
            // options. A null value is replaced by the default in CheckDocumentConsistency.
            if (styles.FontStyleIdToFontStyle.ContainsKey(documentOptions.FontStyleId))
            {
                document.DocumentOptions.FontStyle = styles.FontStyleIdToFontStyle[documentOptions.FontStyleId]?.Clone();
            }

            LoadDefaults(archive, document);
            LoadParameters(archive, document);

            // Runs last so its fallbacks cover whatever the options, style lookup and defaults
            // left null.
            CheckDocumentConsistency(document);

            return document;
        }

        /// <summary>
        /// Engineering defaults are applied first. When defaults.json exists, its values are mapped
        /// over them, so the file's values win for every member the mapping covers.
        /// </summary>
        private void LoadDefaults(ZipArchive archive, DrawingDocument document)
        {
            componentComposition
                .Resolve<IPrimitiveDefaultsService>()
                .ApplyEngineeringDefaultsToDocument(document);

            var core = LoadData<DocumentDefaultData>(archive, "defaults.json");
            if (core is not null)
            {
                mapper.Map(core, document.DocumentDefaults);
            }
        }

        private void RegisterBinder<T>() where T : IBinder
        {
            // Binders are created through Activator, so each binder type needs a public
            // parameterless constructor.
            binders.Add((IBinder)Activator.CreateInstance(typeof(T)));
        }

        /// <summary>
        /// Returns every registered binder whose CanBind accepts the item, which may be none.
        /// </summary>
        private IBinder[] GetBinders(DrawingDocumentItemData dataObject)
        {
            List<IBinder> result = new List<IBinder>();

            foreach (var binder in binders)
            {
                if (binder.CanBind(dataObject))
                {
                    result.Add(binder);
                }
            }

            return result.ToArray();
        }

        private void LoadPages(ZipArchive archive, DrawingDocument document, StyleDenormalizationResult denormalization)
        {
            // Matches any entry whose name contains "page_". Pages are added in archive entry
            // order, not by any number in the name.
            var pages = archive.Entries.Where(e => e.Name.Contains("page_")).ToArray();

            // The logical document stays Loading for the whole page pass. The finally block sets
            // Loaded even when a page throws.
            document.LogicalDocument.DocumentState = DocumentState.Loading;
            try
            {
                foreach (var page in pages)
                {
                    LoadPage(page, document, denormalization);
                }
            }
            finally
            {
                document.LogicalDocument.DocumentState = DocumentState.Loaded;
            }
        }

        private void LoadPage(ZipArchiveEntry pageEntry, DrawingDocument document, StyleDenormalizationResult denormalization)
        {
            using var pageStream = pageEntry.Open();
            using var sr = new StreamReader(pageStream);
            var pageDataString = sr.ReadToEnd();

            // Uses the same serializer settings call as LoadData.
            var pageData = JsonConvert.DeserializeObject<PageData>(pageDataString, SerializationDefaults.GetSerializerSettings(true));
            // The style tables are passed in the mapping context Items so that resolvers can turn
            // style ids into style objects.
            var page = mapper.Map<DrawingDocumentPage>(pageData, opt =>
                {
                    opt.Items[nameof(StyleDenormalizationResult)] = denormalization;
                }
            );

            if (page is not null)
            {
                page.Document = document;

                // Keyed by serialized item id. A duplicate id overwrites the earlier entry here,
                // while both items are still added to the page.
                Dictionary<int, DrawingDocumentItem> itemMap = new Dictionary<int, DrawingDocumentItem>();
                foreach (var itemData in pageData.Items)
                {
                    var item = mapper.Map<DrawingDocumentItem>(itemData, opt =>
                        {
                            opt.Items[nameof(StyleDenormalizationResult)] = denormalization;
                            opt.Items[nameof(DrawingDocument)] = document;
                        }
                    );

                    itemMap[itemData.Id] = item;
                    page.Add(item);
                }

                // Binding runs as a second pass so that an item can refer to one listed after it,
                // since every item is already in itemMap.
                foreach (var itemData in pageData.Items)
                {
                    foreach (var binder in GetBinders(itemData))
                    {
                        binder.Bind(itemData, itemMap);
                    }
                }

                // Visuals are refreshed only after binding, once the links between items are set.
                foreach (var item in itemMap.Values)
                {
                    item.InvalidateVisual();
                }

                // Connections that binding left without a parent are removed before the page joins
                // the document.
                InvalidatePageItems(page);

                document.Pages.Add(page);
            }
        }

        private void InvalidatePageItems(DrawingDocumentPage page)
        {
            // Only connection items are checked, and only those whose Parent is still null after
            // binding.
            DrawingDocumentItem[] itemsWithProblems = page.Items
                .OfType<ConnectionDocumentItemBase>()
                .Where(drawingDocumentItem => drawingDocumentItem.Parent is null)
                .Cast<DrawingDocumentItem>()
                .ToArray();

            if (itemsWithProblems.Length == 0)
            {
                return;
            }

            // Items are removed before reporting. One error line is produced per removed item,
            // with its type and id, under the document's file name.
            page.Remove(itemsWithProblems);

            ImportExportHelper.ShowErrorMessage(itemsWithProblems
                                                    .Select(item => $"Error when loading MbsDoc [Item {item.ItemType} ID={item.Id} has no Parent].")
                                               , "Serializer"
                                               , page.Document.FileName);
        }

        /// <summary>
        /// Sets the measurement system and the mapped options on the document. It returns the raw
        /// data so the caller can resolve FontStyleId once the styles are loaded.
        /// </summary>
        private DrawingDocumentOptionsData LoadDocumentOptions(ZipArchive archive, string fileName, DrawingDocument document)
        {
            var drawingDocumentOptionsData = LoadData<DrawingDocumentOptionsData>(archive, fileName);

            document.MeasurementSystem = drawingDocumentOptionsData.MeasurementSystem;
            document.DocumentOptions = mapper.Map<DrawingDocumentOptions>(drawingDocumentOptionsData);

            return drawingDocumentOptionsData;
        }

        private StyleDenormalizationResult LoadStyles(ZipArchive archive, string fileName)
        {
            var drawingDocumentStyleData = LoadData<DrawingDocumentStyleData>(archive, fileName);

            StyleDenormalizationResult result = new StyleDenormalizationResult()
            {
                LineStyleIdToLineStyle = GetStylesToIds<LineStyleData, LineStyle>(drawingDocumentStyleData.LineStyles),
                FontStyleIdToFontStyle = GetStylesToIds<FontStyleData, FontStyle>(drawingDocumentStyleData.FontStyles),
                ArrowStyleIdToArrowStyle = GetStylesToIds<ArrowStyleData, ArrowStyle>(drawingDocumentStyleData.ArrowStyles),
                FillStyleIdToFillStyle = GetStylesToIds<FillStyleData, FillStyle>(drawingDocumentStyleData.FillStyles)
            };

            return result;
        }

        /// <summary>
        /// Builds an id-to-style table by mapping each serialized style. A repeated style Id makes
        /// Dictionary.Add throw ArgumentException, which aborts the load.
        /// </summary>
        private Dictionary<int, TDestination> GetStylesToIds<TSource, TDestination>(TSource[] collection)
            where TSource : BaseObjectData
        {
            var styleIdToStyle = new Dictionary<int, TDestination>(collection.Length);
            foreach (var style in collection)
            {
                var mappedStyle = mapper.Map<TDestination>(style);
                styleIdToStyle.Add(style.Id, mappedStyle);
            }

            return styleIdToStyle;
        }

        private void LoadParameters(ZipArchive archive, DrawingDocument document)
        {
            // The mapped result may be null or empty, and the check below skips both.
            var parameters = LoadAndMap<ICollection<DrawingDocumentParameterData>, ICollection<DrawingDocumentParameter>>(archive, "parameters.json");

            if (!CollectionHelper.IsNullOrEmpty(parameters))
            {
                List<DrawingDocumentParameter> parameterList = new List<DrawingDocumentParameter>();
                parameterList.AddRange(parameters);

                // The loaded parameters are copied into document.Parameters through the parameter
                // service.
                documentParameterService.SmartCopyParameterList(parameterList, document.Parameters, false, true);
            }
        }

        /// <summary>
        /// Fills only missing settings. A null line style settings object or a null font style gets
        /// a clone of the rendering default, and existing values are left untouched.
        /// </summary>
        private void CheckDocumentConsistency(DrawingDocument document)
        {
            if (document.DocumentOptions.LineStyleSettings is null)
            {
                document.DocumentOptions.LineStyleSettings = RenderingDefaults.LineStyle.LineStyleSettings.Clone();
            }

            if (document.DocumentOptions.FontStyle is null)
            {
                document.DocumentOptions.FontStyle = RenderingDefaults.DefaultFontStyle.Clone();
            }
        }

        /// <summary>
        /// Takes the largest of the document Id, the page Ids and the item Ids. For example,
        /// document 1 with page 5 holding items 3 and 12 gives 12. A document with no pages gives
        /// its own Id.
        /// </summary>
        private int GetMaxItemId(DrawingDocument document)
        {
            int result = document.Id;
            foreach (var page in document.Pages)
            {
                result = Math.Max(result, page.Id);
                foreach (var item in page.Items)
                {
                    result = Math.Max(result, item.Id);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the entry as TSource and maps it to TDestination. A missing entry gives a null
        /// source to the mapper.
        /// </summary>
        private TDestination LoadAndMap<TSource, TDestination>(ZipArchive archive, string fileName)
            where TSource : class
        {
            var source = LoadData<TSource>(archive, fileName);

            return mapper.Map<TDestination>(source);
        }

        private LogicalDocument LoadLogicalDocument(ZipArchive archive, string fileName)
        {
            var logicalData = LoadData<LogicalDocumentData>(archive, fileName);
            // Imports are satisfied on the data object before ToObject converts it.
            componentComposition.SatisfyImportsOnce(logicalData);

            return logicalData?.ToObject();
        }

        /// <summary>
        /// Takes the first entry whose Name equals fileName, ignoring any folder path inside the
        /// archive. A missing entry returns null instead of throwing, and LoadDefaults and
        /// LoadParameters depend on that.
        /// </summary>
        private TDestination LoadData<TDestination>(ZipArchive archive, string fileName)
            where TDestination : class
        {
            var entry = archive.Entries.FirstOrDefault(e => e.Name == fileName);

            if (entry is null)
            {
                return null;
            }

            using var stream = entry.Open();
            using var reader = new StreamReader(stream);
            var jsonString = reader.ReadToEnd();

            return JsonConvert.DeserializeObject<TDestination>(jsonString, SerializationDefaults.GetSerializerSettings(true));
        }
    }

}
