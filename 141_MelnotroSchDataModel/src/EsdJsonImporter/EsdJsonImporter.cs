/*
 * Reads an electronics system design JSON file and rebuilds its objects inside an existing ESD
 * document. Run deserializes the file and stores coordinate offsets on the document, taken from
 * the smallest x and the largest y + height of the graphical objects. It then imports the objects
 * grouped by type in a fixed order: groups, then functional blocks, then pin configurations, then
 * text, parameters, images, key components and primitives, and connections last. Each per-type
 * method builds one schematic object or returns null. ImportObject places each built object in its
 * parent container or the document and records it by id, so later types can find their parents,
 * pins and line ends. Every placed point enlarges a running sheet size that becomes the custom
 * sheet size, then collected image bytes go to the image cache and an after-import event is
 * raised.
 */
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.DataModelAdapters;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.EsdJsonImporter.Dto;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.ImageCache;
using Melnotro.Sch.DataModel.ImportExport;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.DataModel.VectorGraphics;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using MelnotroSchematicSchLib.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using RT_SchDataModel;
using rt_basic;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using Rt_Schematic;
using UtilsStringExtensions = Melnotro.Sch.Base.Utils.StringExtensions;

namespace Melnotro.Sch.DataModel.EsdJsonImporter
{
    /// <summary>
    /// One instance serves a single import. The dictionaries filled while importing are never
    /// cleared, so calling Run a second time would meet the first run's ids and parents.
    /// </summary>
    public class EsdJsonImporter
    {
        /// <summary>
        /// Common signature of the per-type builders. A null result means the object is skipped,
        /// and ImportObject then neither attaches nor records it. The two sizes are passed by
        /// reference so each builder can grow the sheet bounds as it places points.
        /// </summary>
        private delegate ISchDataObject ImportMethod(EsdObject obj, ref int docSizeX, ref int docSizeY);

        /// <summary>
        /// Added to every placed coordinate before it is compared with the running sheet size. This
        /// leaves this much room beyond the furthest object on each axis.
        /// </summary>
        private const int EsdDocumentMargin = 5000000;

        private readonly Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign.ISchDataElectronicsSystemDesignDocument esdDocument;
        private readonly string filePath;
        private readonly IDataModelEventHandler eventHandler;
        private readonly TUnitSystem unitSystem;
        /// <summary>
        /// Every object that was actually built, keyed by its ESD id with case ignored.
        /// ImportObject adds with Add, so two built objects whose ids differ only in case, or
        /// repeat exactly, make that call throw. Functional block parents, connection ends and
        /// hidden key component positions are all looked up here.
        /// </summary>
        private readonly Dictionary<string, ISchDataObject> importedObjects = new Dictionary<string, ISchDataObject>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Stays null until the first image is imported, and a null value tells ImportAllObjects to
        /// skip the image cache call. Each key is an image's unique id, mapped to one rotation
        /// entry that holds the decoded bytes and the image objects using them.
        /// </summary>
        private Dictionary<string, Dictionary<TRotationBy90, (byte[] ImageData, List<SchDataImage> Images)>> importedImagesToProcess;

        /// <summary>
        /// Filled while pin configurations are imported, which the ordering puts before key
        /// components, and read when a key component builds its pin tables. Unlike the two id
        /// collections around it, this dictionary uses the default comparer, so key component ids
        /// must match in case.
        /// </summary>
        private readonly Dictionary<string, IList<EsdObject>> pinConfigurationsByKeyCompId = new Dictionary<string, IList<EsdObject>>();
        /// <summary>
        /// Ids of group objects, which are not built. A functional block whose parent is one of
        /// these ids counts as ready and is added at document level, because the group is absent
        /// from importedObjects.
        /// </summary>
        private readonly HashSet<string> unsupportedObjectsIds = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public EsdJsonImporter(Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign.ISchDataElectronicsSystemDesignDocument esdDocument,
            string filePath, IDataModelEventHandler eventHandler)
        {
            this.esdDocument = esdDocument;
            this.filePath = filePath;
            this.eventHandler = eventHandler;

            // The unit system is read once here and passed to SetDefault on the document and on
            // every object created during the import.
            this.unitSystem = IoCProvider.Resolve<SCHInterfaces.IPreferences>().Get_DefaultUnitSystem();
        }

        /// <summary>
        /// Always returns true when it finishes. Failures in reading or deserializing the file, or
        /// in computing offsets, surface as exceptions instead of a false result.
        /// </summary>
        public bool Run()
        {
            this.esdDocument.SetDefault(unitSystem);
            var esdJsonDocument = JsonConvert.DeserializeObject<EsdJsonDocument>(File.ReadAllText(this.filePath));
            // The offsets are stored on the document before any object is imported, so every
            // coordinate conversion made through the document during the import sees them.
            CalculateCoordinatesMoveVectorsForSwitchingFromUpperLeftToLowerLeftSystem(esdJsonDocument);
            ImportAllObjects(esdJsonDocument);
            // Runs last, so the event handler receives the document with all imported objects
            // already in place.
            UpdateDocumentAfterImport();
            return true;
        }

        private void CalculateCoordinatesMoveVectorsForSwitchingFromUpperLeftToLowerLeftSystem(EsdJsonDocument esdJsonDocument)
        {
            // Offset that maps the smallest graphical x to 50. Example: a leftmost x of 120 gives
            // -120 + 50 = -70. Min throws when the file holds no graphical object, so at least one
            // is required.
            this.esdDocument.XCoordMoveVector = -esdJsonDocument.Objects.Where(obj => obj.IsGraphicalObject()).Min(obj => obj.graphical.x.Value) + 50;
            // Uses the largest bottom edge, y + height, in a system whose y grows downward.
            // Example: a lowest edge at y 700 with height 100 gives -800 - 50 = -850.
            this.esdDocument.YCoordMoveVector = -esdJsonDocument.Objects.Where(obj => obj.IsGraphicalObject()).Max(obj => obj.graphical.y.Value + obj.graphical.height.Value) - 50;
        }

        private void ImportAllObjects(EsdJsonDocument esdJsonDocument)
        {
            this.esdDocument.SetUniqueId(esdJsonDocument.DocumentUniqueId);
            // Starting sheet size on both axes. UpdateEsdDocumentSizesIfRequired only ever raises
            // these values, so the sheet is never smaller than this.
            int docSizeX = 10000000, docSizeY = 10000000;
            //PinConfigurations belong to KeyComponents and should be processed before KeyComponents are imported. Group items should be processed as a first item,
            //because they may appear in other collections. In all other cases the structuring of json file is:
            //object created before its child will always be at the previous list index of esdJsonDocument.Objects
            foreach (var group in EnumerateObjects(esdJsonDocument.Objects).GroupBy(item => item.type).OrderBy(group => ObjectTypeToOrder(group.Key)))
            {
                // OrderBy is stable, so groups sharing an order value (3) keep the order in which
                // their type first appears in the file. Only groups, blocks and pin configurations
                // before them, and connections after them, are guaranteed to come in that order.
                switch (group.Key)
                {
                    case EsdJsonObjectType.Group:
                        ImportGroups(group.Select(item => item.obj));
                        break;
                    case EsdJsonObjectType.FunctionalBlock:
                        ImportFunctionalBlocks(group, ref docSizeX, ref docSizeY);
                        break;
                    case EsdJsonObjectType.Image:
                        ImportImages(group, ref docSizeX, ref docSizeY);
                        break;
                    case EsdJsonObjectType.Parameter:
                    // Parameters and text objects form two separate groups but are built the same
                    // way, as functional text frames.
                    case EsdJsonObjectType.Text:
                        ImportFunctionalTextFrames(group, ref docSizeX, ref docSizeY);
                        break;
                    case EsdJsonObjectType.Primitive:
                        ImportPrimitives(group, ref docSizeX, ref docSizeY);
                        break;
                    case EsdJsonObjectType.Connection:
                        ImportFunctionalConnectionLines(group, ref docSizeX, ref docSizeY);
                        break;
                    case EsdJsonObjectType.KeyComponent:
                        ImportKeyComponents(group, ref docSizeX, ref docSizeY);
                        break;
                    case EsdJsonObjectType.PinConfiguration:
                        ImportPinConfigurations(group);
                        break;
                    default:
                        break; //do not support
                }
            }

            // Called only after every object is built, so all images of the file reach the cache
            // in one call.
            if (this.importedImagesToProcess != null)
            {
                ImageCache.ImageCache.Instance.ProcessFromImport(this.importedImagesToProcess);
            }

            // The custom sheet takes the largest extents reached by any placed point plus the
            // margin, or the starting size if nothing went beyond it.
            this.esdDocument.SetUseCustomSheet(true);
            this.esdDocument.SetCustomX(docSizeX);
            this.esdDocument.SetCustomY(docSizeY);
        }

        /// <summary>
        /// Builds nothing. It only records group ids, so that blocks placed inside a group are not
        /// held back waiting for a parent that will never be built.
        /// </summary>
        private void ImportGroups(IEnumerable<EsdObject> groupObjects)
        {
            // Melnotro aplication does not support functionality of groups.
            // Store ids of these objects so that we do not have to log warning for child objects
            foreach (EsdObject groupObj in groupObjects)
            {
                // A group without an id cannot be referred to as a parent, so it is not recorded.
                if (!string.IsNullOrEmpty(groupObj.id))
                {
                    unsupportedObjectsIds.Add(groupObj.id);
                }
            }
        }

        /// <summary>
        /// Imports blocks so that each parent is built before its children, whatever order the file
        /// uses. Blocks whose parent is not built yet go to the back of the queue. Example: with A
        /// (parent B) and B (no parent), A is deferred, B is imported, then A finds B and goes into
        /// it.
        /// </summary>
        private void ImportFunctionalBlocks(IEnumerable<(EsdObject obj, EsdJsonObjectType type)> functionalBlocks, ref int docSizeX, ref int docSizeY)
        {
            Queue<EsdObject> nonImportedFunctionalBlocks = new Queue<EsdObject>(functionalBlocks.Where(item => item.type == EsdJsonObjectType.FunctionalBlock).Select(i => i.obj));
            int counter = 0;
            while (nonImportedFunctionalBlocks.Count > 0)
            {
                // A block is ready when it has no parent, its parent is already built, or its
                // parent is a group. A block whose builder returned null is never recorded, so its
                // children stay deferred.
                var fb = nonImportedFunctionalBlocks.Dequeue();
                //insert into esdDocument or other functional block (if parent id exists)
                if (string.IsNullOrEmpty(fb.parentId) || importedObjects.ContainsKey(fb.parentId) || unsupportedObjectsIds.Contains(fb.parentId))
                {
                    ImportObject(fb, ImportFunctionalBlock, ref docSizeX, ref docSizeY);
                    // Any successful import resets the count of consecutive deferrals, because the
                    // new object may be the parent that a waiting block needs.
                    counter = 0;
                }
                else
                {
                    nonImportedFunctionalBlocks.Enqueue(fb);
                    // The counter reaches the queue size only after every remaining block has been
                    // deferred once in a row without progress. Example: A (parent B) and B (parent
                    // A) give a counter of 1, then 2 against a queue of 2, so the loop logs and
                    // stops. Those blocks are left out of the document.
                    if (++counter >= nonImportedFunctionalBlocks.Count)
                    {
                        Logger.Error($"Found {counter} Functional Blocks with missing parent");
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Shared loop for the types that need no ordering among themselves. Items are imported in
        /// file order.
        /// </summary>
        private void ImportObjectsOfType(IEnumerable<(EsdObject obj, EsdJsonObjectType type)> items, ImportMethod importMethod, ref int docSizeX, ref int docSizeY)
        {
            foreach (var item in items)
            {
                ImportObject(item.obj, importMethod, ref docSizeX, ref docSizeY);
            }
        }

        private void ImportImages(IEnumerable<(EsdObject obj, EsdJsonObjectType type)> images, ref int docSizeX, ref int docSizeY)
        {
            ImportObjectsOfType(images, ImportImage, ref docSizeX, ref docSizeY);
        }

        private void ImportPrimitives(IEnumerable<(EsdObject obj, EsdJsonObjectType type)> primitives, ref int docSizeX, ref int docSizeY)
        {
            ImportObjectsOfType(primitives, ImportPrimitive, ref docSizeX, ref docSizeY);
        }

        private void ImportFunctionalTextFrames(IEnumerable<(EsdObject obj, EsdJsonObjectType type)> parameters, ref int docSizeX, ref int docSizeY)
        {
            ImportObjectsOfType(parameters, ImportFunctionalTextFrame, ref docSizeX, ref docSizeY);
        }

        private void ImportFunctionalConnectionLines(IEnumerable<(EsdObject obj, EsdJsonObjectType type)> connectionLines, ref int docSizeX, ref int docSizeY)
        {
            ImportObjectsOfType(connectionLines, ImportFunctionalConnectionLine, ref docSizeX, ref docSizeY);
        }

        private void ImportKeyComponents(IEnumerable<(EsdObject obj, EsdJsonObjectType type)> keyComponents, ref int docSizeX, ref int docSizeY)
        {
            ImportObjectsOfType(keyComponents, ImportKeyComponent, ref docSizeX, ref docSizeY);
        }

        /// <summary>
        /// Pin configurations are not turned into document objects. They are only indexed by their
        /// key component for the key component import that follows.
        /// </summary>
        private void ImportPinConfigurations(IEnumerable<(EsdObject obj, EsdJsonObjectType type)> pinConfigurations)
        {
            foreach (var item in pinConfigurations)
            {
                ImportPinConfiguration(item.obj);
            }
        }

        /// <summary>
        /// Attaches a built object and records it under its ESD id. This is the only place
        /// importedObjects grows, so objects whose builder returned null cannot act as parent or
        /// connection end.
        /// </summary>
        private void ImportObject(EsdObject obj, ImportMethod importMethod, ref int docSizeX, ref int docSizeY)
        {
            var importedObj = importMethod(obj, ref docSizeX, ref docSizeY);
            // The object goes into its parent only when the parent was built and is a container.
            // If the parent id is missing or unknown, or the parent is not a container, the object
            // falls back to the document.
            if (importedObj != null)
            {
                //insert into esdDocument or some group or block (if parent id exists)
                if (!string.IsNullOrEmpty(obj.parentId) && importedObjects.TryGetValue(obj.parentId, out var parent)
                                                        && parent is ISchDataContainer container)
                {
                    container.AddEx(importedObj);
                }
                else
                {
                    this.esdDocument.AddEx(importedObj);
                }

                // Recording happens after attaching, so an object can never be found as its own
                // parent during its own import.
                importedObjects.Add(obj.id, importedObj);
            }
        }

        /// <summary>
        /// Pairs each JSON object with its parsed type. Types that map to None are dropped here and
        /// never reach the import switch. The method is lazy, so it runs while ImportAllObjects
        /// groups the objects.
        /// </summary>
        private static IEnumerable<(EsdObject obj, EsdJsonObjectType type)> EnumerateObjects(IEnumerable<EsdObject> objects)
        {
            foreach (var obj in objects)
            {
                var type = EsdJsonUtils.ObjectTypeToEnum(obj.type);
                if (type != EsdJsonObjectType.None)
                {
                    yield return (obj, type);
                }
            }
        }

        /// <summary>
        /// Sort keys for the type groups. Groups (0) come before blocks (1) so group children are
        /// not held back. Pin configurations (2) come before key components (3), which read them.
        /// Connections (5) come after every object they may attach to.
        /// </summary>
        private static int ObjectTypeToOrder(EsdJsonObjectType type)
        {
            switch (type)
            {
                case EsdJsonObjectType.Group:
                    return 0;
                case EsdJsonObjectType.FunctionalBlock:
                    return 1;
                case EsdJsonObjectType.PinConfiguration:
                    return 2;
                case EsdJsonObjectType.Parameter:
                case EsdJsonObjectType.Image:
                case EsdJsonObjectType.KeyComponent:
                case EsdJsonObjectType.Text:
                case EsdJsonObjectType.Primitive:
                    return 3;
                case EsdJsonObjectType.Connection:
                    return 5;
                default:
                    return 10;
            }
        }

        /// <summary>
        /// Returns null for a block without graphical data, and its children are then never
        /// imported. The corner sets the far end of the block rectangle, and both points count
        /// toward the sheet size.
        /// </summary>
        private SchDataFunctionalBlock ImportFunctionalBlock(EsdObject functionalBlockObject, ref int docSizeX, ref int docSizeY)
        {
            if (!GetObjectPosition(functionalBlockObject, out TLocation functionalBlockLocation, out TLocation functionalBlockCorner))
            {
                return null;
            }

            SchDataFunctionalBlock schDataFunctionalBlock = new SchDataFunctionalBlock(null, TObjectId.eFunctionalBlock);
            //this is needed for hadling creatd Functional block
            schDataFunctionalBlock.SetDefault(this.unitSystem);
            schDataFunctionalBlock.SetUniqueId(functionalBlockObject.id);
            schDataFunctionalBlock.SetLocation(functionalBlockLocation);
            schDataFunctionalBlock.SetCorner(functionalBlockCorner);
            schDataFunctionalBlock.SetLineWidth(TSize.eSmall); //this is needed for a proper functional block display (similar to imported one)
            schDataFunctionalBlock.Name = functionalBlockObject.name;
            // A block without an implementation entry gets a null schematic file name.
            schDataFunctionalBlock.SchematicFileName = functionalBlockObject.implementation?.fileName;
            Styles graphicalStyles = functionalBlockObject.graphical.styles;

            if (graphicalStyles != null)
            {
                ApplyFunctionalBlockGraphicalStyles(schDataFunctionalBlock, graphicalStyles);
            }

            UpdateEsdDocumentSizesIfRequired(functionalBlockLocation, ref docSizeX, ref docSizeY);
            UpdateEsdDocumentSizesIfRequired(functionalBlockCorner, ref docSizeX, ref docSizeY);

            return schDataFunctionalBlock;
        }

        /// <summary>
        /// Only styles present as non-empty strings are applied, so every missing one keeps the
        /// value set by SetDefault.
        /// </summary>
        private static void ApplyFunctionalBlockGraphicalStyles(SchDataFunctionalBlock functionalBlock, Styles functionalBlockObjGraphicalStyles)
        {
            string strColor = functionalBlockObjGraphicalStyles.backgroundColor;
            if (!string.IsNullOrEmpty(strColor))
            {
                // A transparent background turns the fill off but still stores the resolved color
                // value as the area color.
                var (bgColor, isBgColorEmpty) = ResolveColor(strColor);
                functionalBlock.SetIsSolid(!isBgColorEmpty);
                functionalBlock.SetAreaColor(bgColor);
            }

            strColor = functionalBlockObjGraphicalStyles.fontColor;
            if (!string.IsNullOrEmpty(strColor))
            {
                // Transparency is ignored for the font color, and only the resolved color value is
                // used.
                var (fontColor, _) = ResolveColor(strColor);
                functionalBlock.TextColor = fontColor;
            }

            strColor = functionalBlockObjGraphicalStyles.align;
            if (!string.IsNullOrEmpty(strColor))
            {
                functionalBlock.NameHorizontalAlignment = String2HorizontalAlignment(strColor);
            }

            strColor = functionalBlockObjGraphicalStyles.verticalAlign;
            if (!string.IsNullOrEmpty(strColor))
            {
                functionalBlock.NameVerticalAlignment = String2VerticalAlignment(strColor);
            }

            // The font is changed only when both family and an integer size are given. Otherwise
            // the default font stays.
            if (TryGetFontId(functionalBlockObjGraphicalStyles, out int fontId))
            {
                functionalBlock.FontId = fontId;
            }
        }

        /// <summary>
        /// Builds an embedded image from base64 data in the style's href. It returns null when the
        /// object has no graphical data, has no href, or the href payload does not decode. In that
        /// case nothing is queued and the sheet size is unchanged.
        /// </summary>
        private SchDataImage ImportImage(EsdObject imageObject, ref int docSizeX, ref int docSizeY)
        {
            if (!GetObjectPosition(imageObject, out var location, out var corner))
            {
                return null;
            }

            var schDataImage = new SchDataImage(null, TObjectId.eImage);
            schDataImage.SetDefault(this.unitSystem);
            schDataImage.SetUniqueId(imageObject.id);
            schDataImage.SetLocation(location);
            schDataImage.SetCorner(corner);
            schDataImage.SetEmbedImage(true);
            schDataImage.SetKeepAspect(false);

            // The stroke color, reused here under the name href, sets the image color, and
            // transparent turns solid off.
            string href = imageObject.graphical.styles?.strokeColor;
            if (!string.IsNullOrEmpty(href))
            {
                var (color, isColorTransparent) = ResolveColor(href);
                schDataImage.SetIsSolid(!isColorTransparent);
                schDataImage.SetColor(color);
            }

            href = imageObject.graphical.styles?.href;
            if (href == null)
            {
                return null;
            }

            byte[] image64;
            try
            {
                // Decodes the text after the first comma, which skips a prefix such as the one in
                // a data URI. With no comma, IndexOf returns -1, so the whole string is decoded.
                var imageStr = href.Substring(href.IndexOf(',') + 1);
                //convert to Byte Array
                image64 = Convert.FromBase64String(imageStr);
            }
            catch
            {
                // Convert.FromBase64String throws FormatException on invalid input. Any such
                // failure simply drops the image.
                return null;
            }

            // The bytes are only queued here. ImportAllObjects hands every queued image to the
            // image cache after all objects are built.
            AddImportedImageToProcess(schDataImage, image64);

            UpdateEsdDocumentSizesIfRequired(location, ref docSizeX, ref docSizeY);
            UpdateEsdDocumentSizesIfRequired(corner, ref docSizeX, ref docSizeY);

            return schDataImage;
        }

        /// <summary>
        /// Creates the dictionary on first use. Each image gets its own entry holding only the
        /// unrotated rotation and a one-item list with this image. A later image whose unique id
        /// matches ignoring case replaces the earlier entry.
        /// </summary>
        private void AddImportedImageToProcess(SchDataImage image, byte[] imageData)
        {
            if (this.importedImagesToProcess == null)
            {
                this.importedImagesToProcess =
                    new Dictionary<string, Dictionary<TRotationBy90, (byte[] ImageData, List<SchDataImage> Images)>>(StringComparer.OrdinalIgnoreCase);
            }

            this.importedImagesToProcess[image.GetUniqueId()] = new Dictionary<TRotationBy90, (byte[], List<SchDataImage>)>
            {
                { TRotationBy90.eRotate0, (imageData, new List<SchDataImage>{ image }) },
            };
        }

        /// <summary>
        /// Chooses the shape from shapeSubType with an exact, case-sensitive match. Objects without
        /// graphical data or styles, and any unlisted subtype, return null and are not imported.
        /// </summary>
        private SchDataGraphicalObject ImportPrimitive(EsdObject primitiveObject, ref int docSizeX, ref int docSizeY)
        {
            if (!GetObjectPosition(primitiveObject, out var location, out var corner))
            {
                return null;
            }

            Styles graphicalStyle = primitiveObject.graphical.styles;
            if (graphicalStyle == null)
            {
                return null;
            }

            switch (graphicalStyle.shapeSubType)
            {
                case "Rectangle":
                    return ImportPrimitiveRectangle(primitiveObject, false, location, corner, graphicalStyle, ref docSizeX, ref docSizeY);
                case "RoundRectangle":
                    return ImportPrimitiveRectangle(primitiveObject, true, location, corner, graphicalStyle, ref docSizeX, ref docSizeY);
                case "Circle":
                    return ImportPrimitiveCircle(primitiveObject, location, corner, graphicalStyle, ref docSizeX, ref docSizeY);
                case "FreeDraw":
                    // Free drawings use only the location, because their shape comes from the
                    // style's point list and not from the bounding box.
                    return ImportPrimitivePolygon(primitiveObject, location, graphicalStyle, ref docSizeX, ref docSizeY);
                default: //do not support
                    break;
            }

            return null;
        }

        /// <summary>
        /// Rectangle and round rectangle share one builder, and only the created class differs. The
        /// stroke color and the background color both set IsSolid, and the background is applied
        /// second, so it decides when both are given.
        /// </summary>
        private SchDataRectangle ImportPrimitiveRectangle(EsdObject primitiveObject, bool roundRect, TLocation location, TLocation corner, Styles graphicalStyle, ref int docSizeX, ref int docSizeY)
        {
            var schDataPrimitiveRectangle = roundRect
                ? new SchDataRoundRectangle(null, TObjectId.eRoundRectangle)
                : new SchDataRectangle(null, TObjectId.eRectangle);
            schDataPrimitiveRectangle.SetDefault(this.unitSystem);
            schDataPrimitiveRectangle.SetUniqueId(primitiveObject.id);
            schDataPrimitiveRectangle.SetLocation(location);
            schDataPrimitiveRectangle.SetCorner(corner);
            schDataPrimitiveRectangle.SetLineWidth(TSize.eMedium);//we should keep primitive.lineWidth in imagine of serialization
            string strColor = graphicalStyle.strokeColor;
            if (!string.IsNullOrEmpty(strColor))
            {
                var (color, isColorEmpty) = ResolveColor(strColor);
                schDataPrimitiveRectangle.SetIsSolid(!isColorEmpty);
                schDataPrimitiveRectangle.SetColor(color);
            }

            strColor = graphicalStyle.backgroundColor;
            if (!string.IsNullOrEmpty(strColor))
            {
                var (bgColor, isBgColorEmpty) = ResolveColor(strColor);
                schDataPrimitiveRectangle.SetIsSolid(!isBgColorEmpty);
                schDataPrimitiveRectangle.SetAreaColor(bgColor);
            }

            // Only a two-number dash pattern changes the line style. Example: "6,2" gives dashed
            // because 6 > 2, while "2,2" or "2,6" gives dotted. Anything else keeps the default
            // style.
            if (TryGetDashAndBreakWidth(graphicalStyle.strokeDashArray, out int dashWidth, out int breakWidth))
            {
                schDataPrimitiveRectangle.SetLineStyle(dashWidth > breakWidth ? TLineStyle.eLineStyleDashed : TLineStyle.eLineStyleDotted);
            }

            UpdateEsdDocumentSizesIfRequired(location, ref docSizeX, ref docSizeY);
            UpdateEsdDocumentSizesIfRequired(corner, ref docSizeX, ref docSizeY);

            return schDataPrimitiveRectangle;
        }

        /// <summary>
        /// Converts the JSON bounding box into a center plus one radius per axis. Unlike the
        /// rectangle, it applies no dash style.
        /// </summary>
        private SchDataEllipse ImportPrimitiveCircle(EsdObject primitiveCircle, TLocation location, TLocation corner, Styles graphicalStyle, ref int docSizeX, ref int docSizeY)
        {
            var schDataEllipse = new SchDataEllipse(null, TObjectId.eEllipse);
            schDataEllipse.SetDefault(this.unitSystem);
            schDataEllipse.SetUniqueId(primitiveCircle.id);
            ///As our primitive is defined to rectangle which is described with location and corner
            ///in our circle is defined with location as center and two radius perpendicular axis.
            ///radius is also same as symetrical point from center.
            int rX = (corner.X - location.X) / 2;
            int rY = (corner.Y - location.Y) / 2;

            // Each radius is half the box extent, with integer division truncating. Example:
            // location (1000, 2000) and corner (3001, 4000) give rX = 1000, rY = 1000 and center
            // (2000, 3000).
            var centerLocation = new TLocation
            {
                X = location.X + rX,
                Y = location.Y + rY
            };
            schDataEllipse.SetLocation(centerLocation);
            schDataEllipse.SetRadius(rX);
            schDataEllipse.SetSecondaryRadius(rY);
            schDataEllipse.SetLineWidth(TSize.eMedium);//we should keep primitive.lineWidth in imagine of serialization
            string strColor = graphicalStyle.strokeColor;
            if (!string.IsNullOrEmpty(strColor))
            {
                var (color, isColorEmpty) = ResolveColor(strColor);
                schDataEllipse.SetIsSolid(!isColorEmpty);
                schDataEllipse.SetColor(color);
            }

            strColor = graphicalStyle.backgroundColor;
            if (!string.IsNullOrEmpty(strColor))
            {
                var (bgColor, isBgColorEmpty) = ResolveColor(strColor);
                schDataEllipse.SetIsSolid(!isBgColorEmpty);
                schDataEllipse.SetAreaColor(bgColor);
            }

            // The sheet is grown from the bounding box corners and not from the center.
            UpdateEsdDocumentSizesIfRequired(location, ref docSizeX, ref docSizeY);
            UpdateEsdDocumentSizesIfRequired(corner, ref docSizeX, ref docSizeY);

            return schDataEllipse;
        }

        /// <summary>
        /// Builds a polygon from the style's point list. An empty list returns null, which drops
        /// the already prepared polygon. Vertices extend the sheet one by one, and the location
        /// counts as well.
        /// </summary>
        private SchDataPolygon ImportPrimitivePolygon(EsdObject primitivePolygon, TLocation location, Styles graphicalStyle, ref int docSizeX, ref int docSizeY)
        {
            var schDataPolygon = new SchDataPolygon(null, TObjectId.ePolygon);
            schDataPolygon.SetDefault(this.unitSystem);
            schDataPolygon.SetUniqueId(primitivePolygon.id);

            if (string.IsNullOrEmpty(graphicalStyle.points))
            {
                return null;
            }

            schDataPolygon.SetLocation(location);
            // The return value is not checked, because the empty case was already rejected above.
            // A list with no parseable pair still yields a polygon, but one with no vertices.
            SetPolygonPoints(schDataPolygon, graphicalStyle.points, ref docSizeX, ref docSizeY);
            schDataPolygon.SetLineWidth(TSize.eMedium);//we should keep primitive.lineWidth in imagine of serialization
            string strColor = graphicalStyle.strokeColor;
            if (!string.IsNullOrEmpty(strColor))
            {
                var (color, isColorEmpty) = ResolveColor(strColor);
                schDataPolygon.SetIsSolid(!isColorEmpty);
                schDataPolygon.SetColor(color);
            }

            strColor = graphicalStyle.backgroundColor;
            if (!string.IsNullOrEmpty(strColor))
            {
                var (bgColor, isBgColorEmpty) = ResolveColor(strColor);
                schDataPolygon.SetIsSolid(!isBgColorEmpty);
                schDataPolygon.SetAreaColor(bgColor);
            }

            if (TryGetDashAndBreakWidth(graphicalStyle.strokeDashArray, out int dashWidth, out int breakWidth))
            {
                schDataPolygon.SetLineStyle(dashWidth > breakWidth ? TLineStyle.eLineStyleDashed : TLineStyle.eLineStyleDotted);
            }

            UpdateEsdDocumentSizesIfRequired(location, ref docSizeX, ref docSizeY);

            return schDataPolygon;
        }

        /// <summary>
        /// Parses space-separated "x,y" pairs, converts each through the document into internal
        /// coordinates, and appends them to the polygon's vertex list. It returns false only for a
        /// null or empty string.
        /// </summary>
        private bool SetPolygonPoints(ISchDataPolygon polygon, string pointsStr, ref int docSizeX, ref int docSizeY)
        {
            if (string.IsNullOrEmpty(pointsStr))
            {
                return false;
            }

            //pattern = "477.5,307.1811 472.5,317.1811 477.5,327.18113 497.5,327.18113 502.5,317.1811 482.5,317.1811 "
            List<(double X, double Y)> _points = new List<(double, double)>();
            // A trailing or doubled space gives an empty token. It splits into a single part,
            // fails the length check and is skipped.
            string[] pointSplit = pointsStr.Split(' ');
            foreach (string point in pointSplit)
            {
                // Parts after the second comma are ignored. Example: "10,20,30" gives the point
                // (10, 20).
                string[] coord = point.Split(',');
                if (coord.Length >= 2)
                {
                    // The invariant culture makes '.' the decimal separator whatever the machine's
                    // locale. A pair is kept only when both numbers parse, so "5,abc" is dropped.
                    bool parsedX = double.TryParse(coord[0], NumberStyles.Float, NumberFormatInfo.InvariantInfo, out double x);
                    bool parsedY = double.TryParse(coord[1], NumberStyles.Float, NumberFormatInfo.InvariantInfo, out double y);
                    //set Polygon on scene
                    if (parsedX && parsedY)
                    {
                        _points.Add((x, y));
                    }
                }
            }

            // Vertices are appended to the list the polygon returns, so points are added to
            // whatever vertices it already holds, in input order.
            var vertices = polygon.GetVertices();
            foreach (var point in _points)
            {
                var internalPoint = new TLocation
                {
                    X = this.esdDocument.ConvertXCoordinateToInternal(point.X),
                    Y = this.esdDocument.ConvertYCoordinateToInternal(point.Y)
                };
                vertices.Add(internalPoint);

                UpdateEsdDocumentSizesIfRequired(internalPoint, ref docSizeX, ref docSizeY);
            }

            return true;
        }

        /// <summary>
        /// Used for both text and parameter objects. The object's name becomes the displayed text.
        /// Objects without graphical data return null and are skipped.
        /// </summary>
        private SchDataFunctionalTextFrame ImportFunctionalTextFrame(EsdObject textFrameObject, ref int docSizeX, ref int docSizeY)
        {
            if (!GetObjectPosition(textFrameObject, out var location, out var corner))
            {
                return null;
            }

            SchDataFunctionalTextFrame schDataFunctionalTextFrame = new SchDataFunctionalTextFrame(null, TObjectId.eFunctionalTextFrame);
            schDataFunctionalTextFrame.SetDefault(this.unitSystem);
            schDataFunctionalTextFrame.SetUniqueId(textFrameObject.id);
            schDataFunctionalTextFrame.SetLocation(location);
            schDataFunctionalTextFrame.SetCorner(corner);

            schDataFunctionalTextFrame.SetText(textFrameObject.name);
            schDataFunctionalTextFrame.SetShowBorder(true);
            // The existing comment explains the fixed width. ApplyTextFrameGraphicalStyles can
            // still switch the border off for a transparent stroke.
            schDataFunctionalTextFrame.SetLineWidth(TSize.eSmall);//we should keep fixed size (eSmall) because of display serialization which in turn can shift text in imagine

            Styles graphicalStyles = textFrameObject.graphical.styles;
            if (graphicalStyles != null)
            {
                ApplyTextFrameGraphicalStyles(schDataFunctionalTextFrame, graphicalStyles);
            }

            UpdateEsdDocumentSizesIfRequired(location, ref docSizeX, ref docSizeY);
            UpdateEsdDocumentSizesIfRequired(corner, ref docSizeX, ref docSizeY);

            return schDataFunctionalTextFrame;
        }

        /// <summary>
        /// Shared by text frames and visible key components. Each style is applied only when it is
        /// a non-empty string, so missing ones keep the defaults set earlier.
        /// </summary>
        private static void ApplyTextFrameGraphicalStyles(SchDataFunctionalTextFrame textFrame, Styles textFrameObjGraphicalStyles)
        {
            string strColor = textFrameObjGraphicalStyles.backgroundColor;
            //area fill color and area fill
            if (!string.IsNullOrEmpty(strColor))
            {
                var (bgColor, isBgColorEmpty) = ResolveColor(strColor);
                textFrame.SetIsSolid(!isBgColorEmpty);
                textFrame.SetAreaColor(bgColor);
            }

            //border color
            strColor = textFrameObjGraphicalStyles.strokeColor;
            if (!string.IsNullOrEmpty(strColor))
            {
                // A transparent stroke hides the border that the caller switched on. Any other
                // color keeps the border visible.
                var (color, isColorEmpty) = ResolveColor(strColor);
                textFrame.SetShowBorder(!isColorEmpty);
                textFrame.SetColor(color);
            }

            //text color
            strColor = textFrameObjGraphicalStyles.fontColor;
            if (!string.IsNullOrEmpty(strColor))
            {
                var (fontColor, _) = ResolveColor(strColor);
                textFrame.SetTextColor(fontColor);
            }

            strColor = textFrameObjGraphicalStyles.align;
            if (!string.IsNullOrEmpty(strColor))
            {
                textFrame.SetAlignment(String2HorizontalAlignment(strColor));
            }

            //vertical text algnment
            strColor = textFrameObjGraphicalStyles.verticalAlign;
            if (!string.IsNullOrEmpty(strColor))
            {
                textFrame.VerticalAlignment = String2VerticalAlignment(strColor);
            }

            if (TryGetFontId(textFrameObjGraphicalStyles, out int fontId))
            {
                textFrame.SetFontID(fontId);
            }
        }

        /// <summary>
        /// Places a connection line in one of two ways. Explicit points in the styles are used when
        /// present. Otherwise the two end points are computed on the source and target objects,
        /// which must already be built and be rectangles. When neither way works, or styles are
        /// missing, the line is skipped.
        /// </summary>
        private SchDataFunctionalConnectionLine ImportFunctionalConnectionLine(EsdObject functionalConnectionLineObj, ref int docSizeX, ref int docSizeY)
        {
            var schDataFunctionalConnectionLine = new SchDataFunctionalConnectionLine(null, TObjectId.eFunctionalConnectionLine);
            schDataFunctionalConnectionLine.SetDefault(this.unitSystem);

            if (functionalConnectionLineObj.graphical.styles == null)
            {
                return null;
            }

            // SetConnectionLineLocation returns true as soon as it finds a brace pair, even if no
            // point inside parses. In that case the source and target fallback is not tried.
            if (!SetConnectionLineLocation(schDataFunctionalConnectionLine, functionalConnectionLineObj.graphical.styles.points, ref docSizeX, ref docSizeY))
            {
                // The fallback needs both end ids. A line with only one end has nothing to anchor
                // to and is dropped.
                if (string.IsNullOrEmpty(functionalConnectionLineObj.sourceId) || string.IsNullOrEmpty(functionalConnectionLineObj.targetId))
                {
                    return null;
                }

                // Connection ends are resolved among built objects only. The order value of 5
                // makes sure every other type has been imported before this lookup.
                if (!this.importedObjects.TryGetValue(functionalConnectionLineObj.sourceId, out var sourceObject)
                    || !this.importedObjects.TryGetValue(functionalConnectionLineObj.targetId, out var targetObject))
                {
                    return null;
                }

                var sourceX = functionalConnectionLineObj.graphical.styles.sourceX;
                var sourceY = functionalConnectionLineObj.graphical.styles.sourceY;
                var targetX = functionalConnectionLineObj.graphical.styles.targetX;
                var targetY = functionalConnectionLineObj.graphical.styles.targetY;
                // Both ends must be rectangles (blocks, key components, images, text frames) to
                // anchor the line; otherwise it is skipped.
                if (!(sourceObject is ISchDataRectangle sourceBlock) || !(targetObject is ISchDataRectangle targetBlock))
                {
                    return null;
                }

                // Each end is computed separately from its own object's box and its own x and y
                // style strings.
                TLocation sourceLocation = GetConnectionLocation(sourceBlock, sourceX, sourceY);
                TLocation targetLocation = GetConnectionLocation(targetBlock, targetX, targetY);

                // The fallback line has exactly two vertices, source first and target second.
                var vertices = schDataFunctionalConnectionLine.GetVertices();
                vertices.Add(sourceLocation);
                vertices.Add(targetLocation);

                UpdateEsdDocumentSizesIfRequired(sourceLocation, ref docSizeX, ref docSizeY);
                UpdateEsdDocumentSizesIfRequired(targetLocation, ref docSizeX, ref docSizeY);
            }

            // Transparency is ignored for lines, and only the resolved color value is applied.
            string strColor = functionalConnectionLineObj.graphical.styles.strokeColor;
            if (!string.IsNullOrEmpty(strColor))
            {
                var (color, _) = ResolveColor(strColor);
                schDataFunctionalConnectionLine.SetColor(color);
            }

            if (TryGetDashAndBreakWidth(functionalConnectionLineObj.graphical.styles.strokeDashArray, out int dashWidth, out int breakWidth))
            {
                schDataFunctionalConnectionLine.SetLineStyle(dashWidth > breakWidth ? TLineStyle.eLineStyleDashed : TLineStyle.eLineStyleDotted);
            }

            // The line's name becomes its centered label. Its font and color come from the same
            // styles object as the line.
            ISchDataDesignator schDataDesignator = schDataFunctionalConnectionLine.GetDesignator();
            schDataDesignator.SetText(functionalConnectionLineObj.name);
            schDataDesignator.SetJustification(TTextJustification.eMiddle);
            if (TryGetFontId(functionalConnectionLineObj.graphical.styles, out int fontId))
            {
                schDataDesignator.SetFontID(fontId);
            }

            strColor = functionalConnectionLineObj.graphical.styles.fontColor;
            if (!string.IsNullOrEmpty(strColor))
            {
                var (color, _) = ResolveColor(strColor);
                schDataDesignator.SetColor(color);
            }

            // The marker strings are passed through unchanged. Index 0 is the source end and 1 is
            // the target end, and a missing style passes null.
            string sourceMarker = functionalConnectionLineObj.graphical.styles.sourceMakerStyle;
            string targetMarker = functionalConnectionLineObj.graphical.styles.targetMarkerStyle;
            schDataFunctionalConnectionLine.SetLineEndMarker(0, sourceMarker);
            schDataFunctionalConnectionLine.SetLineEndMarker(1, targetMarker);

            return schDataFunctionalConnectionLine;
        }

        /// <summary>
        /// Expects JSON-like point objects between the first '{' and the last '}'. Example:
        /// [{"x":10,"y":20},{"x":30,"y":20}] keeps the text between the brackets. Each parsed point
        /// is converted into an internal vertex and grows the sheet.
        /// </summary>
        private bool SetConnectionLineLocation(SchDataFunctionalConnectionLine functionalConnectionLine,
            string pointsStr, ref int docSizeX, ref int docSizeY)
        {
            if (string.IsNullOrEmpty(pointsStr))
            {
                return false;
            }

            // Without both braces there is no point data, so false lets the caller try the source
            // and target fallback.
            int startIdx = pointsStr.IndexOf('{');
            int endIdx = pointsStr.LastIndexOf('}');
            if (startIdx < 0 || endIdx < 0)
            {
                return false;
            }

            var vertices = functionalConnectionLine.GetVertices();
            pointsStr = pointsStr.Substring(startIdx, endIdx - startIdx + 1);

            foreach (var coord in ParsePoints(pointsStr))
            {
                double x = coord.X, y = coord.Y;
                var internalPoint = new TLocation
                {
                    X = this.esdDocument.ConvertXCoordinateToInternal(x),
                    Y = this.esdDocument.ConvertYCoordinateToInternal(y)
                };
                vertices.Add(internalPoint);

                UpdateEsdDocumentSizesIfRequired(internalPoint, ref docSizeX, ref docSizeY);
            }

            return true;
        }

        /// <summary>
        /// Reads "key:number" pieces and keeps the numbers whose keys are x or y, ignoring case.
        /// Other keys and numbers that fail to parse are ignored, and a repeated key overwrites the
        /// earlier value. Each piece is expected to contain a colon. Example: "x:10" and "y:20"
        /// give (10, 20) and true, while a piece set with only x returns false.
        /// </summary>
        private static bool ParseCoords(IEnumerable<string> points, out double x, out double y)
        {
            x = 0;
            y = 0;

            bool hasX = false, hasY = false;
            foreach (var point in points)
            {
                var delim = point.IndexOf(':');
                var key = point.Substring(0, delim);

                var numStr = point.Substring(delim + 1, point.Length - delim - 1);
                if (double.TryParse(numStr, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out double num))
                {
                    if (key.EqualsIgnoreCase("x"))
                    {
                        x = num;
                        hasX = true;
                    }
                    else if (key.EqualsIgnoreCase("y"))
                    {
                        y = num;
                        hasY = true;
                    }
                }
            }

            return hasX && hasY;
        }

        /// <summary>
        /// Scans the string for each {...} block and parses its content as one point, after
        /// removing double quotes. Blocks without both x and y are dropped. Example:
        /// "{x:1,y:2},{x:3}" gives the single point (1, 2).
        /// </summary>
        private static List<(double X, double Y)> ParsePoints(string pointsStr)
        {
            var points = new List<(double X, double Y)>();
            int startIdx = 0;
            while ((startIdx = pointsStr.IndexOf('{', startIdx)) >= 0)
            {
                int endIdx = pointsStr.IndexOf('}', startIdx);
                if (endIdx < 0)
                {
                    break;
                }

                // Quotes are removed so a JSON pair such as "x":1 becomes x:1, which ParseCoords
                // can split on the colon.
                var coordsStr = pointsStr.Substring(startIdx + 1, endIdx - startIdx - 1)
                    .Replace("\"", string.Empty);
                if (ParseCoords(coordsStr.Split(','), out double x, out double y))
                {
                    points.Add((x, y));
                }

                // The next search starts at this '}', so it finds the '{' of the following block.
                startIdx = endIdx;
            }

            return points;
        }

        /// <summary>
        /// Turns an ESD anchor into an internal point on a rectangle given by location and corner.
        /// A value that is missing or does not parse leaves that coordinate at 0, not at the box
        /// edge.
        /// </summary>
        private static TLocation GetConnectionLocation(ISchDataRectangle functionalBlock, string xStr, string yStr)
        {
            var location = functionalBlock.GetLocation();
            var corner = functionalBlock.GetCorner();

            int connX = 0, connY = 0;
            if (TryParseNumberString(xStr, out var num))
            {
                if (num.IsPercentage)
                {
                    // A percentage is taken across the width from location.X. Example: location.X
                    // 1000, corner.X 3000 and "50%" give 1000 + 2000 * 50 / 100 = 2000.
                    connX = (int)(location.X + (corner.X - location.X) * num.Value / 100);
                }
                else
                {
                    // An absolute value is scaled by 100000 and added to location.X. Example:
                    // "2.5" gives location.X + 250000.
                    connX = location.X + (int)(num.Value * 100000);
                }
            }

            if (TryParseNumberString(yStr, out num))
            {
                if (num.IsPercentage)
                {
                    // The percentage is inverted because the ESD y grows downward. Example:
                    // location.Y 2000, corner.Y 6000 and "25%" give 2000 + 4000 * 75 / 100 = 5000,
                    // a quarter of the height away from corner.Y.
                    connY = (int)(location.Y + (corner.Y - location.Y) * (100 - num.Value) / 100);
                }
                else
                {
                    // An absolute y offset is measured down from corner.Y with the same 100000
                    // scale. Example: "1" gives corner.Y - 100000.
                    connY = corner.Y - (int)(num.Value * 100000);
                }
            }

            return new TLocation { X = connX, Y = connY };
        }

        /// <summary>
        /// Parses a number that may end with '%'. Everything from the '%' onward is cut off, so
        /// "50%" and "50%x" both give 50 as a percentage. A '%' in first position is not stripped,
        /// so "%50" fails to parse.
        /// </summary>
        private static bool TryParseNumberString(string str, out (float Value, bool IsPercentage) value)
        {
            value.Value = 0;
            value.IsPercentage = false;

            if (string.IsNullOrEmpty(str))
            {
                return false;
            }

            int pctChPos = str.IndexOf('%');
            if (pctChPos > 0)
            {
                str = str.Substring(0, pctChPos);
            }

            if (float.TryParse(str, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out value.Value))
            {
                value.IsPercentage = pctChPos > 0;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Accepts a dash pattern either as a two-element JSON array or as a "dash,break" string.
        /// Both numbers must be integers, so "4.5,2" or a three-part pattern returns false. Any
        /// other value type is not supported.
        /// </summary>
        private bool TryGetDashAndBreakWidth(object strokeDashArrayObj, out int dashWidth, out int breakWidth)
        {
            dashWidth = 0;
            breakWidth = 0;
            switch (strokeDashArrayObj)
            {
                // Each array element is converted to a string before parsing, so the numbers 4 and
                // 2 and the strings "4" and "2" are read the same way.
                case JArray jArray:
                    return jArray.Count == 2 && int.TryParse(jArray[0].ToObject<string>(), out dashWidth)
                        && int.TryParse(jArray[1].ToObject<string>(), out breakWidth);
                case string dashBreakText:
                    {
                        var dashParts = dashBreakText.Split(',');
                        return dashParts.Length == 2 && int.TryParse(dashParts[0], out dashWidth)
                                                    && int.TryParse(dashParts[1], out breakWidth);
                    }
                default: //do not support
                    return false;
            }
        }

        /// <summary>
        /// Key components always produce a text frame and never null. The KeyComponent payload
        /// carries the pin tables built from the configurations collected earlier. A component with
        /// graphical data is shown like a text frame, while one without is hidden and placed at its
        /// parent block.
        /// </summary>
        private SchDataFunctionalTextFrame ImportKeyComponent(EsdObject keyComponentObj, ref int docSizeX, ref int docSizeY)
        {
            SchDataFunctionalTextFrame schDataFunctionalTextFrame = new SchDataFunctionalTextFrame(null, TObjectId.eFunctionalTextFrame);
            schDataFunctionalTextFrame.SetDefault(this.unitSystem);
            schDataFunctionalTextFrame.SetUniqueId(keyComponentObj.id);
            schDataFunctionalTextFrame.SetText(keyComponentObj.name);

            // Both pin tables are null when no pin configuration named this component as its
            // parent.
            schDataFunctionalTextFrame.KeyComponent = new SchDataKeyComponent()
            {
                UniqueId = keyComponentObj.id,
                FamilyDescription = keyComponentObj.name,
                PinFunctions = GetPinFunctionsForKeyComponent(keyComponentObj.id),
                PinSymbolicNames = GetPinSymbolicNamesForKeyComponent(keyComponentObj.id)
            };

            if (GetObjectPosition(keyComponentObj, out TLocation keyCompLocation, out TLocation keyCompCorner))
            {
                schDataFunctionalTextFrame.SetLocation(keyCompLocation);
                schDataFunctionalTextFrame.SetCorner(keyCompCorner);
                schDataFunctionalTextFrame.SetShowBorder(true);
                schDataFunctionalTextFrame.SetLineWidth(TSize.eSmall);
                Styles graphicalStyles = keyComponentObj.graphical.styles;
                if (graphicalStyles != null)
                {
                    ApplyTextFrameGraphicalStyles(schDataFunctionalTextFrame, graphicalStyles);
                }

                UpdateEsdDocumentSizesIfRequired(keyCompLocation, ref docSizeX, ref docSizeY);
                UpdateEsdDocumentSizesIfRequired(keyCompCorner, ref docSizeX, ref docSizeY);
            }
            else
            {
                // A hidden component still needs a position. It takes the parent functional
                // block's location when that block was built. Otherwise it keeps the default
                // location from GetObjectPosition.
                schDataFunctionalTextFrame.IsHidden = true;
                //set location to the same as parent
                if (!string.IsNullOrEmpty(keyComponentObj.parentId)
                    && this.importedObjects.TryGetValue(keyComponentObj.parentId, out var parent)
                    && parent is ISchDataFunctionalBlock parentFuncBlock)
                {
                    keyCompLocation = parentFuncBlock.GetLocation();
                }

                // Location and corner are the same point, giving a zero-size frame. This case does
                // not change the sheet size.
                schDataFunctionalTextFrame.SetLocation(keyCompLocation);
                schDataFunctionalTextFrame.SetCorner(keyCompLocation);
            }

            return schDataFunctionalTextFrame;
        }

        /// <summary>
        /// Merges the pins of all configurations for the component and skips pins without a
        /// symbolic name. ToLookup keeps the input order, so the first name seen for a pin wins.
        /// Example: pin "A1" named "SDA" in one configuration and "X" in a later one maps to "SDA".
        /// </summary>
        private IReadOnlyDictionary<string, string> GetPinSymbolicNamesForKeyComponent(string keyComponentId)
        {
            if (this.pinConfigurationsByKeyCompId.TryGetValue(keyComponentId, out var pinConfigurationes))
            {
                return pinConfigurationes.SelectMany(pc => pc.pins
                        .Where(p => !string.IsNullOrEmpty(p.symbolicName))
                        .Select(p => (p.pin, p.symbolicName)))
                    .ToLookup(p => p.pin, p => p.symbolicName)
                    .ToDictionary(p => p.Key, p => p.First());
            }

            return null;
        }

        /// <summary>
        /// Collects every function of each pin across all configurations, in order, skipping empty
        /// or "-" entries. Example: pin "3" with "GPIO", "-" and "UART_TX" maps to ["GPIO",
        /// "UART_TX"]. A pin whose functions are all skipped is left out.
        /// </summary>
        private IReadOnlyDictionary<string, IReadOnlyList<string>> GetPinFunctionsForKeyComponent(string keyComponentId)
        {
            if (this.pinConfigurationsByKeyCompId.TryGetValue(keyComponentId, out var pinConfigurationes))
            {
                return pinConfigurationes.SelectMany(pc => pc.pins
                        .Where(p => !ShouldSkipPin(p))
                        .Select(p => (p.pin, p.function)))
                    .ToLookup(a => a.pin, a => a.function)
                    .ToDictionary(p => p.Key, p => (IReadOnlyList<string>)p.ToList());
            }

            return null;
        }

        /// <summary>
        /// An empty or "-" function is treated as no function for the pin.
        /// </summary>
        private static bool ShouldSkipPin(Pin pin)
        {
            return string.IsNullOrEmpty(pin.function) || string.Equals(pin.function, "-");
        }

        /// <summary>
        /// Files a pin configuration under its parent key component id. A configuration without a
        /// parent is ignored. The caller does not use the boolean result.
        /// </summary>
        private bool ImportPinConfiguration(EsdObject pinConfigurationObject)
        {
            string keyComponentId = pinConfigurationObject.parentId;
            if (string.IsNullOrEmpty(keyComponentId))
            {
                return false;
            }

            // The first configuration for a component creates its list, and later ones are
            // appended in file order. That order decides which symbolic name wins.
            if (!this.pinConfigurationsByKeyCompId.TryGetValue(keyComponentId, out var _))
            {
                this.pinConfigurationsByKeyCompId.Add(keyComponentId, new List<EsdObject> { pinConfigurationObject });
                return true;
            }

            this.pinConfigurationsByKeyCompId[keyComponentId].Add(pinConfigurationObject);
            return true;
        }

        /// <summary>
        /// Maps the ESD box to internal location and corner points. Example: x 100, y 40, width 60,
        /// height 20 feed location (100, 60) and corner (160, 40) to the converters. Non-graphical
        /// objects return false and leave both points at their default values.
        /// </summary>
        private bool GetObjectPosition(EsdObject obj, out TLocation location, out TLocation corner)
        {
            location = default;
            corner = default;
            if (!obj.IsGraphicalObject())
            {
                return false;
            }

            location.X = this.esdDocument.ConvertXCoordinateToInternal(obj.graphical.x.Value);
            // Location takes the box's bottom edge in the downward-growing ESD system, y + height,
            // and the corner takes the top edge. This pairing fits the offsets computed from y +
            // height in Run.
            location.Y = this.esdDocument.ConvertYCoordinateToInternal(obj.graphical.y.Value + obj.graphical.height.Value);
            corner.X = this.esdDocument.ConvertXCoordinateToInternal(obj.graphical.x.Value + obj.graphical.width.Value);
            corner.Y = this.esdDocument.ConvertYCoordinateToInternal(obj.graphical.y.Value);
            return true;
        }

        /// <summary>
        /// Raises each axis independently when a point plus the margin goes past it. Example:
        /// docSizeX 10000000 and X 7000000 give 12000000. Smaller or negative coordinates never
        /// shrink the size.
        /// </summary>
        private static void UpdateEsdDocumentSizesIfRequired(TLocation objectPosition, ref int docSizeX, ref int docSizeY)
        {
            if (objectPosition.X + EsdDocumentMargin > docSizeX)
            {
                docSizeX = objectPosition.X + EsdDocumentMargin;
            }

            if (objectPosition.Y + EsdDocumentMargin > docSizeY)
            {
                docSizeY = objectPosition.Y + EsdDocumentMargin;
            }
        }

        //Calculates flags from styles . Flags used to identify the font based on which font should be selected from those loaded in datamodel font list
        private static bool TryGetFontId(Styles styles, out int fontId)
        {
            // -1 is the value left when no font could be resolved, and callers then keep their
            // default font.
            fontId = -1;
            if (styles == null)
            {
                return false;
            }

            //text font style
            string fontFamily = styles.fontFamily;
            //size
            string fontSize = styles.fontSize;
            // Both family and size are required, and without either no font is chosen.
            if (string.IsNullOrEmpty(fontSize) || string.IsNullOrEmpty(fontFamily))
            {
                return false;
            }

            //we shift to default font
            if (fontFamily.EqualsIgnoreCase("sans-serif"))
            {
                fontFamily = "Arial";
            }

            // Only whole numbers are accepted, so "12px" or "12.5" leaves the default font in
            // place.
            if (!int.TryParse(fontSize, out int size))
            {
                return false;
            }

            // Each flag needs an exact match ignoring case. A text decoration holding more than
            // one value, such as "underline line-through", sets neither underline nor strike-out.
            bool bold = styles.fontWeight.EqualsIgnoreCase("bold");
            bool italic = styles.fontStyle.EqualsIgnoreCase("italic");
            bool underline = styles.textDecoration.EqualsIgnoreCase("underline");
            bool strikeOut = styles.textDecoration.EqualsIgnoreCase("line-through");

            // The font manager returns the id of a font with these properties. The existing
            // comment above describes how the flags select it.
            fontId = SchDataFontManager.Instance.GetFontID(size, 0, underline, italic, bold, strikeOut, fontFamily);
            return true;
        }

        /// <summary>
        /// Resolves a "#" hex color or a color name into a packed RGB value, plus a flag that is
        /// true only for "transparent". Example: "#FF8000" gives R 255, G 128, B 0, packed as 255 +
        /// 128 * 256 = 33023 and not transparent.
        /// </summary>
        private static (uint BgColor, bool IsTransparent) ResolveColor(string colorStr)
        {
            // A hex color is never treated as transparent. Any alpha in the parsed number is
            // dropped by ToDelphiColor.
            if (colorStr.StartsWith("#") && int.TryParse(colorStr.Substring(1), NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo, out int intColor))
            {
                return (ToDelphiColor(Color.FromArgb(intColor)), false);
            }

            // Only the word transparent raises the flag. Color.FromName still gives a color, which
            // is returned with it.
            bool isTransparent = UtilsStringExtensions.EqualsIgnoreCase(colorStr, "transparent");
            ///"red" or "Red" , but no "RED"  , No: for example setting "Tt" we get Color {Name=0, ARGB=(255, 0, 0, 0)}
            ///both transparent and red
            return (ToDelphiColor(Color.FromName(colorStr)), isTransparent);
        }

        /// <summary>
        /// Packs the color as 0x00BBGGRR, with red in the lowest byte and alpha discarded.
        /// </summary>
        private static uint ToDelphiColor(Color c)
        {
            return (uint)(c.R + (c.G << 8) + (c.B << 16));
        }

        /// <summary>
        /// Maps SVG-like alignment words, ignoring case. Words other than left, start and right,
        /// such as "end", fall back to centre.
        /// </summary>
        private static THorizontalAlign String2HorizontalAlignment(string horAlignStr)
        {
            if (horAlignStr.EqualsIgnoreCase("middle"))
            {
                return THorizontalAlign.eHorizontalCentreAlign;
            }

            if (horAlignStr.EqualsIgnoreCase("left") || horAlignStr.EqualsIgnoreCase("start"))
            {
                return THorizontalAlign.eLeftAlign;
            }

            if (horAlignStr.EqualsIgnoreCase("right"))
            {
                return THorizontalAlign.eRightAlign;
            }

            return THorizontalAlign.eHorizontalCentreAlign;
        }

        /// <summary>
        /// Only top and bottom change the alignment, and every other value, including "middle",
        /// gives middle.
        /// </summary>
        private static TVerticalAlign String2VerticalAlignment(string verAlignStr)
        {
            if (verAlignStr.EqualsIgnoreCase("middle"))
            {
                return TVerticalAlign.eVerticalAlign_Middle;
            }

            if (verAlignStr.EqualsIgnoreCase("top"))
            {
                return TVerticalAlign.eVerticalAlign_Top;
            }

            if (verAlignStr.EqualsIgnoreCase("bottom"))
            {
                return TVerticalAlign.eVerticalAlign_Bottom;
            }

            return TVerticalAlign.eVerticalAlign_Middle;
        }

        /// <summary>
        /// Does nothing when there is no event handler or it does not take the after-import event.
        /// Otherwise it builds the object lists the event needs and then sends the event.
        /// </summary>
        private void UpdateDocumentAfterImport()
        {
            if (this.eventHandler == null || !this.eventHandler.SupportsAfterImportDocumentEvent())
            {
                return;
            }

            SchDataObjectList baseWarehouse = new SchDataObjectList();
            SchDataObjectList additionalWarehouse = new SchDataObjectList();
            SchDataObjectList copyOfBaseWarehouse = new SchDataObjectList();

            // Splits the document's objects into base and additional lists. The two clean-up
            // helpers then run in this order, the import clean-up on the base list, which fills
            // the copy, then the export clean-up on that copy.
            SchDataImporterExporterUtils.FillBaseAndAdditionalWarehouses(this.esdDocument, null, baseWarehouse, additionalWarehouse);
            SchDataImporterExporterUtils.ClearBaseWarehouseAfterImport(baseWarehouse, copyOfBaseWarehouse);
            SchDataImporterExporterUtils.ClearBaseWarehouseAfterExport(copyOfBaseWarehouse);

            // The event carries the document with the base and additional lists. The copy is only
            // used by the clean-up steps above.
            SchDataAfterImportDocumentEvent evt = new SchDataAfterImportDocumentEvent(this.esdDocument, baseWarehouse, additionalWarehouse);

            this.eventHandler.HandleEvent(RT_SchDataModel.Consts.cSchDataEventCodeAfterImportDocument, evt);
        }
    }
}
