/*
 * Saves a drawing document as a set of JSON entries in a zip archive. Save first collects every
 * persistent item across the pages, including items nested in hosts, and numbers their distinct
 * styles. Those ids are then used by the options entry and, through the mapping options, by each
 * page entry, so normalization has to finish before anything is written. Every entry is serialized
 * with the shared serializer settings through WriteData. The class keeps only the mapper between
 * calls, so each Save stands on its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using AutoMapper;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.Infrastructure.Mapping;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.Services.Serialization.V1;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Newtonsoft.Json;
using FillStyle = Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle;

namespace Melnotro.Designer.SystemDesign.Services.Serialization
{
    /// <summary>
    /// Writes a drawing document into its file's archive, in the parts the loader reads: core,
    /// logical objects, options, styles, one part per page (its persistent items), defaults and
    /// parameters. Every style an item or the options use is stored once in the styles part, under
    /// an id from 1 up (0 meaning none), and the items name their styles by those ids.
    /// </summary>
    [Export(typeof(IDrawingDocumentSaver))]
    public class DrawingDocumentSaver : IDrawingDocumentSaver
    {
        /// <summary>
        /// Mapper for the serialization objects, taken once in the constructor and used for every
        /// entry.
        /// </summary>
        private readonly IMapper mapper;

        [ImportingConstructor]
        public DrawingDocumentSaver([Import] IMapperFactory factory)
        {
            mapper = factory.GetMapper(MapperDestination.SerializationObjects);
        }

        public void Save(ZipArchive archive, DrawingDocument document)
        {
            if (archive == null)
                throw new ArgumentNullException(nameof(archive));
            if (document == null)
                throw new ArgumentNullException(nameof(document));

            // Materialized once so that the lazy traversal in GetPersistentItems runs a single
            // time.
            var items = GetPersistentItems(document).ToArray();
            // Must come before any write, because the options and page entries refer to styles by
            // the ids numbered here.
            var styles = NormalizeStyles(items, document.DocumentOptions?.FontStyle);

            WriteData(archive, "core.json", mapper.Map<CoreData>(document));
            WriteData(archive, "logical.json", LogicalDocumentData.FromObject(document.LogicalDocument));
            WriteData(archive, "options.json", GetOptionsData(document, styles));
            WriteData(archive, "styles.json", GetStyleData(styles));

            foreach (var page in document.Pages)
            {
                // The page mapping receives the style ids and the document through the mapping
                // options items. These are keyed by the type names, so the item mappings can look
                // the ids up by those keys.
                var pageData = mapper.Map<PageData>(page, options =>
                {
                    options.Items[nameof(StyleNormalizationResult)] = styles;
                    options.Items[nameof(DrawingDocument)] = document;
                });
                // The entry name comes from the page id; for example, the page with id 3 is
                // written as page_3.json.
                WriteData(archive, $"page_{page.Id}.json", pageData);
            }

            WriteData(archive, "defaults.json", mapper.Map<DocumentDefaultData>(document.DocumentDefaults));
            WriteData(archive, "parameters.json", document.Parameters.Select(p => mapper.Map<DrawingDocumentParameterData>(p)).ToArray());
        }

        private DrawingDocumentOptionsData GetOptionsData(DrawingDocument document, StyleNormalizationResult styles)
        {
            // Without options, an empty options object is written, still carrying the measurement
            // system and a font id.
            var data = document.DocumentOptions == null
                ? new DrawingDocumentOptionsData()
                : mapper.Map<DrawingDocumentOptionsData>(document.DocumentOptions);

            data.MeasurementSystem = document.MeasurementSystem;
            var font = document.DocumentOptions?.FontStyle;
            // Gives 0 when there is no document font. NormalizeStyles numbers a non-null document
            // font first, so a font present here always gets id 1.
            data.FontStyleId = font != null && styles.FontStylesIds.TryGetValue(font, out var fontId) ? fontId : 0;
            return data;
        }

        private DrawingDocumentStyleData GetStyleData(StyleNormalizationResult styles)
        {
            // Each style's data is stamped with the same id the page items use to name it.
            return new DrawingDocumentStyleData
            {
                LineStyles = styles.LineStylesIds.Select(s => WithId(mapper.Map<LineStyleData>(s.Key), s.Value)).ToArray(),
                FillStyles = styles.FillStylesIds.Select(s => WithId(mapper.Map<FillStyleData>(s.Key), s.Value)).ToArray(),
                FontStyles = styles.FontStylesIds.Select(s => WithId(mapper.Map<FontStyleData>(s.Key), s.Value)).ToArray(),
                ArrowStyles = styles.ArrowStylesIds.Select(s => WithId(mapper.Map<ArrowStyleData>(s.Key), s.Value)).ToArray(),
            };
        }

        private static T WithId<T>(T data, int id) where T : BaseObjectData
        {
            data.Id = id;
            return data;
        }

        /// <summary>
        /// The items of every page that are saved, with the items they host (each once).
        /// </summary>
        private static IEnumerable<DrawingDocumentItem> GetPersistentItems(DrawingDocument document)
        {
            // An item reachable more than once, for example through two hosts, is yielded only
            // once.
            var seen = new HashSet<DrawingDocumentItem>();
            // A stack instead of recursion handles nesting, so items come out in reverse: page
            // items A, B, C are yielded C, B, A, and each host's children are visited before the
            // items pushed earlier.
            var pending = new Stack<DrawingDocumentItem>(document.Pages.SelectMany(p => p.Items));
            while (pending.Count > 0)
            {
                var item = pending.Pop();
                // A skipped item's children are never pushed, so a non-persistent host keeps its
                // children out of the save as well.
                if (item == null || !item.IsPersistent || !seen.Add(item))
                    continue;

                yield return item;

                if (item is ItemsHostDrawingDocumentItem host)
                {
                    foreach (var child in host.Children)
                        pending.Push(child);
                }
            }
        }

        /// <summary>
        /// Gives every distinct style the items hold (in any property of a style's type) and the
        /// document font an id, in the order they are met.
        /// </summary>
        private static StyleNormalizationResult NormalizeStyles(IEnumerable<DrawingDocumentItem> items, FontStyle documentFont)
        {
            var result = new StyleNormalizationResult();
            // Added before any item style, so a present document font always receives font id 1.
            if (documentFont != null)
                AddStyle(result.FontStylesIds, documentFont);

            foreach (var item in items)
            {
                foreach (var property in item.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    // Write-only properties and indexers cannot be read by GetValue without
                    // arguments, so they are skipped.
                    if (!property.CanRead || property.GetIndexParameters().Length > 0)
                        continue;

                    var type = property.PropertyType;
                    // An exact type match: a property declared as a base or derived type of these
                    // styles is not inspected.
                    if (type != typeof(LineStyle) && type != typeof(FillStyle) && type != typeof(FontStyle) && type != typeof(ArrowStyle))
                        continue;

                    object value;
                    try
                    {
                        value = property.GetValue(item);
                    }
                    catch (TargetInvocationException)
                    {
                        // A property that cannot be read in the item's state holds nothing to store.
                        continue;
                    }

                    // A null value matches no case and adds nothing.
                    switch (value)
                    {
                        case LineStyle lineStyle:
                            AddStyle(result.LineStylesIds, lineStyle);
                            break;
                        case FillStyle fillStyle:
                            AddStyle(result.FillStylesIds, fillStyle);
                            break;
                        case FontStyle fontStyle:
                            AddStyle(result.FontStylesIds, fontStyle);
                            break;
                        case ArrowStyle arrowStyle:
                            AddStyle(result.ArrowStylesIds, arrowStyle);
                            break;
                    }
                }
            }

            return result;
        }

        private static void AddStyle<TStyle>(Dictionary<TStyle, int> ids, TStyle style)
        {
            // The id follows the count: the first style gets 1, the second 2. A style the
            // dictionary already holds, by its equality, keeps its first id.
            if (!ids.ContainsKey(style))
                ids.Add(style, ids.Count + 1);
        }

        private static void WriteData<T>(ZipArchive archive, string fileName, T data)
        {
            // The entry, the stream and the writer are disposed when the method ends, and the
            // writer's disposal flushes the JSON into the entry.
            var entry = archive.CreateEntry(fileName);
            using var stream = entry.Open();
            using var writer = new StreamWriter(stream);
            writer.Write(JsonConvert.SerializeObject(data, SerializationDefaults.GetSerializerSettings(true)));
        }
    }
}
