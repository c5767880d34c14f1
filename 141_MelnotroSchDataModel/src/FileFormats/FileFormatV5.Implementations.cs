/*
 * Copies schematic objects to and from a serializer as named fields: notes, map definers,
 * implementations and their maps and lists, parameter lists and sets, signal harnesses, templates,
 * blankets and rich-text documents. Each Export/Import pair first delegates to the shared
 * graphical-object or data-object routine for the base properties. It then casts the object to its
 * specific interface and returns quietly if the cast fails, so a mismatched object only gets its
 * base fields handled. Imports seed each local with an initial value, pass it by ref to the
 * serializer, then push it into the object through a setter. Variable-length lists are written as
 * a count followed by keys numbered from zero.
 */
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.FileFormats
{
    public sealed partial class FileFormatV5 : FileFormatBase
    {
        /// <summary>
        /// Reads a note's frame, colours, font, text layout flags, text, margin, collapsed state,
        /// author and unique id into an object that implements ISchDataNote; no matching export
        /// override appears among these methods.
        /// </summary>
        protected override void ImportNote(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            // Base graphical fields are read first, before the type check, so they are imported
            // even when the object is not a note.
            this.ImportGraphicalObject(argSerializer, argObject);
            ISchDataNote newItem = argObject as ISchDataNote;
            if (newItem == null)
            {
                return;
            }
            // The location is built field by field in a default struct, so any coordinate the
            // serializer leaves alone stays 0.
            TLocation location = default(TLocation);
            argSerializer.Import_Coord(ref location.X, "Location.X");
            argSerializer.Import_Coord(ref location.Y, "Location.Y");
            newItem.SetLocation(location);
            TLocation corner = default(TLocation);
            argSerializer.Import_Coord(ref corner.X, "Corner.X");
            argSerializer.Import_Coord(ref corner.Y, "Corner.Y");
            newItem.SetCorner(corner);
            TSize lineWidth = 0;
            argSerializer.Import_Size(ref lineWidth, "LineWidth");
            newItem.SetLineWidth(lineWidth);
            uint color = 0U;
            argSerializer.Import_Color(ref color, "Color");
            newItem.SetColor(color);
            uint areaColor = 0U;
            argSerializer.Import_Color(ref areaColor, "AreaColor");
            newItem.SetAreaColor(areaColor);
            uint textColor = 0U;
            argSerializer.Import_Color(ref textColor, "TextColor");
            newItem.SetTextColor(textColor);
            // These starting values (font id 1, solid, word wrap and clip on, left alignment) are
            // what the setters receive when the import call leaves its ref argument unchanged.
            int fontId = 1;
            argSerializer.Import_FontID(ref fontId, "FontID");
            newItem.SetFontID(fontId);
            bool isSolid = true;
            argSerializer.Import_Boolean(ref isSolid, "IsSolid");
            newItem.SetIsSolid(isSolid);
            bool showBorder = false;
            argSerializer.Import_Boolean(ref showBorder, "ShowBorder");
            newItem.SetShowBorder(showBorder);
            THorizontalAlign alignment = THorizontalAlign.eLeftAlign;
            argSerializer.Import_HorizontalAlign(ref alignment, "Alignment");
            newItem.SetAlignment(alignment);
            bool wordWrap = true;
            argSerializer.Import_Boolean(ref wordWrap, "WordWrap");
            newItem.SetWordWrap(wordWrap);
            bool clipToRect = true;
            argSerializer.Import_Boolean(ref clipToRect, "ClipToRect");
            newItem.SetClipToRect(clipToRect);
            // The text arrives already encoded and is stored unchanged through SetEncodedText; no
            // decoding happens here.
            string encodedText = string.Empty;
            argSerializer.Import_Text(ref encodedText, "Text");
            newItem.SetEncodedText(encodedText);
            int textMargin;
            // Unlike the ref imports, TextMargin comes through an out parameter with 500000 passed
            // as the fallback value, so textMargin needs no initial value.
            argSerializer.Import_Coord_WithDefault(out textMargin, "TextMargin", 500000);
            newItem.SetTextMargin(textMargin);
            bool collapsed = false;
            argSerializer.Import_Boolean(ref collapsed, "Collapsed");
            newItem.SetCollapsed(collapsed);
            string author = string.Empty;
            argSerializer.Import_DynamicString(ref author, "Author");
            newItem.SetAuthor(author);
            string uniqueId = string.Empty;
            argSerializer.Import_DynamicString(ref uniqueId, "UniqueID");
            newItem.SetUniqueId(uniqueId);
        }

        /// <summary>
        /// Writes the designator interface string, then the designator list as a count under
        /// "DesImpCount" followed by one string per entry.
        /// </summary>
        protected override void ExportMapDefiner(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportDataObject(argSerializer, argObject);
            ISchDataMapDefiner schDataMapDefiner = argObject as ISchDataMapDefiner;
            if (schDataMapDefiner == null)
            {
                return;
            }
            argSerializer.Export_String(schDataMapDefiner.GetDesignatorInterface(), "DesIntf");
            ISchDataImplementationDesignatorList designatorList = schDataMapDefiner.GetImplementationDesignatorList();
            // The count is written before the entries because ImportMapDefiner reads it first to
            // know how many "DesImp" keys to read.
            argSerializer.Export_LongInt(designatorList.GetCount(), "DesImpCount");
            int count = designatorList.GetCount();
            for (int index = 0; index < count; index++)
            {
                // Keys are the prefix plus the zero-based index, e.g. three designators give
                // "DesImp0", "DesImp1", "DesImp2".
                argSerializer.Export_String(designatorList.GetValue(index), "DesImp" + index.ToString());
            }
        }

        /// <summary>
        /// Mirrors ExportMapDefiner: reads the interface string and then exactly "DesImpCount"
        /// entries into the object's designator list.
        /// </summary>
        protected override void ImportMapDefiner(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportDataObject(argSerializer, argObject);
            ISchDataMapDefiner schDataMapDefiner = argObject as ISchDataMapDefiner;
            if (schDataMapDefiner == null)
            {
                return;
            }
            string designatorInterface = string.Empty;
            argSerializer.Import_DynamicString(ref designatorInterface, "DesIntf");
            schDataMapDefiner.SetDesignatorInterface(designatorInterface);
            int count = 0;
            argSerializer.Import_LongInt(ref count, "DesImpCount");
            ISchDataImplementationDesignatorList designatorList = schDataMapDefiner.GetImplementationDesignatorList();
            // The existing list is cleared so imported designators replace, rather than append to,
            // any current entries; a count of 0 or less leaves the list empty.
            designatorList.Clear();
            for (int index = 0; index < count; index++)
            {
                string designator = string.Empty;
                argSerializer.Import_String(ref designator, "DesImp" + index.ToString());
                designatorList.Add(designator);
            }
        }

        /// <summary>
        /// Implementation maps carry only the base data-object fields, in both directions.
        /// </summary>
        protected override void ExportImplementationMap(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportDataObject(argSerializer, argObject);
        }

        protected override void ImportImplementationMap(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportDataObject(argSerializer, argObject);
        }

        /// <summary>
        /// Writes an implementation's description, model identity, vault/item/revision GUIDs, its
        /// datafile links and several flags.
        /// </summary>
        protected override void ExportImplementation(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportDataObject(argSerializer, argObject);
            ISchDataImplementation implementation = argObject as ISchDataImplementation;
            if (implementation == null)
            {
                return;
            }
            argSerializer.Export_DynamicString(implementation.GetDescription(), "Description");
            argSerializer.Export_Boolean(implementation.GetUseComponentLibrary(), "UseComponentLibrary");
            argSerializer.Export_String(implementation.GetModelName(), "ModelName");
            argSerializer.Export_String(implementation.GetModelType(), "ModelType");
            // The link count is written as a short int ahead of the GUIDs and the links, and
            // ImportImplementation reads it back with Import_ShortInt.
            argSerializer.Export_ShortInt(implementation.GetDatafileLinkList().GetCount(), "DatafileCount");
            argSerializer.Export_DynamicString(implementation.GetModelVaultGUID(), "ModelVaultGUID");
            argSerializer.Export_DynamicString(implementation.GetModelItemGUID(), "ModelItemGUID");
            argSerializer.Export_DynamicString(implementation.GetModelRevisionGUID(), "ModelRevisionGUID");
            ISchDataModelDatafileLinkList datafileLinks = implementation.GetDatafileLinkList();
            int count = datafileLinks.GetCount();
            for (int index = 0; index < count; index++)
            {
                string suffix = index.ToString();
                ISch_ModelDatafileLink link = datafileLinks.GetItem(index);
                // Each link writes three keys sharing one index suffix, e.g. index 2 gives
                // "ModelDatafile2", "ModelDatafileEntity2" and "ModelDatafileKind2".
                argSerializer.Export_DynamicString(link.GetState_Location(), "ModelDatafile" + suffix);
                argSerializer.Export_DynamicString(link.GetState_EntityName(), "ModelDatafileEntity" + suffix);
                argSerializer.Export_DynamicString(link.GetState_FileKind(), "ModelDatafileKind" + suffix);
            }
            argSerializer.Export_Boolean(implementation.GetIsCurrent(), "IsCurrent");
            // DatalinksLocked and DatabaseDatalinksLocked are both written from
            // GetUseComponentLibrary, so all three flags in the output carry the same value.
            argSerializer.Export_Boolean(implementation.GetUseComponentLibrary(), "DatalinksLocked");
            argSerializer.Export_Boolean(implementation.GetUseComponentLibrary(), "DatabaseDatalinksLocked");
            argSerializer.Export_Boolean(implementation.GetIntegratedModel(), "IntegratedModel");
            argSerializer.Export_Boolean(implementation.GetDatabaseModel(), "DatabaseModel");
            argSerializer.Export_DynamicString(implementation.GetUniqueId(), "UniqueID");
        }

        /// <summary>
        /// Reads keys in a different sequence from the one ExportImplementation writes them in, and
        /// also reads a "ModelLocation" key that the export never writes.
        /// </summary>
        protected override void ImportImplementation(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportDataObject(argSerializer, argObject);
            ISchDataImplementation implementation = argObject as ISchDataImplementation;
            if (implementation == null)
            {
                return;
            }
            string description = string.Empty;
            argSerializer.Import_DynamicString(ref description, "Description");
            implementation.SetDescription(description);
            // The flag is only held in a local here; it is applied once the two lock flags have
            // also been read.
            bool useComponentLibrary = false;
            argSerializer.Import_Boolean(ref useComponentLibrary, "UseComponentLibrary");
            string modelName = string.Empty;
            argSerializer.Import_String(ref modelName, "ModelName");
            implementation.SetModelName(modelName);
            string modelType = string.Empty;
            argSerializer.Import_String(ref modelType, "ModelType");
            implementation.SetModelType(modelType);
            bool isCurrent = false;
            argSerializer.Import_Boolean(ref isCurrent, "IsCurrent");
            implementation.SetIsCurrent(isCurrent);
            bool datalinksLocked = false;
            argSerializer.Import_Boolean(ref datalinksLocked, "DatalinksLocked");
            bool databaseDatalinksLocked = false;
            argSerializer.Import_Boolean(ref databaseDatalinksLocked, "DatabaseDatalinksLocked");
            // The three flags are merged with OR, so UseComponentLibrary becomes true if any one
            // of them is true; with export writing the same value to all three, a round trip keeps
            // it unchanged.
            implementation.SetUseComponentLibrary(useComponentLibrary | datalinksLocked | databaseDatalinksLocked);
            bool integratedModel = false;
            argSerializer.Import_Boolean(ref integratedModel, "IntegratedModel");
            implementation.SetIntegratedModel(integratedModel);
            bool databaseModel = false;
            argSerializer.Import_Boolean(ref databaseModel, "DatabaseModel");
            implementation.SetDatabaseModel(databaseModel);
            string vaultGuid = string.Empty;
            argSerializer.Import_DynamicString(ref vaultGuid, "ModelVaultGUID");
            implementation.SetModelVaultGUID(vaultGuid);
            string itemGuid = string.Empty;
            argSerializer.Import_DynamicString(ref itemGuid, "ModelItemGUID");
            implementation.SetModelItemGUID(itemGuid);
            string revisionGuid = string.Empty;
            argSerializer.Import_DynamicString(ref revisionGuid, "ModelRevisionGUID");
            implementation.SetModelRevisionGUID(revisionGuid);
            string uniqueId = string.Empty;
            argSerializer.Import_DynamicString(ref uniqueId, "UniqueID");
            implementation.SetUniqueId(uniqueId);
            // When "ModelLocation" is absent or empty, modelLocation stays empty and the datafile
            // links below are read.
            string modelLocation = string.Empty;
            argSerializer.Import_DynamicString(ref modelLocation, "ModelLocation");
            implementation.SetLocation(modelLocation);
            ISchDataModelDatafileLinkList datafileLinks = implementation.GetDatafileLinkList();
            // The link list is always cleared, so a non-empty model location leaves the
            // implementation with no datafile links at all.
            datafileLinks.Clear();
            // Link entries are read only when no model location is set; otherwise "DatafileCount"
            // and the per-link keys are never read.
            if (string.IsNullOrEmpty(modelLocation))
            {
                int count = 0;
                argSerializer.Import_ShortInt(ref count, "DatafileCount");
                for (int index = 0; index < count; index++)
                {
                    string suffix = index.ToString();
                    string location = string.Empty;
                    argSerializer.Import_DynamicString(ref location, "ModelDatafile" + suffix);
                    string entityName = string.Empty;
                    argSerializer.Import_DynamicString(ref entityName, "ModelDatafileEntity" + suffix);
                    // An empty entity name falls back to the model name; this relies on
                    // SetModelName having run above, before this loop.
                    entityName = string.IsNullOrEmpty(entityName) ? implementation.GetModelName() : entityName;
                    string fileKind = string.Empty;
                    argSerializer.Import_DynamicString(ref fileKind, "ModelDatafileKind" + suffix);
                    // AddNew creates each link inside the list, and its state is then set on that
                    // item.
                    ISch_ModelDatafileLink link = datafileLinks.AddNew();
                    link.SetState_EntityName(entityName);
                    link.SetState_Location(location);
                    link.SetState_FileKind(fileKind);
                }
            }
        }

        /// <summary>
        /// Implementation lists carry only the base graphical fields.
        /// </summary>
        protected override void ExportImplementationList(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportGraphicalObject(argSerializer, argObject);
        }

        protected override void ImportImplementationList(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportGraphicalObject(argSerializer, argObject);
        }

        /// <summary>
        /// Parameter lists carry only the base graphical fields.
        /// </summary>
        protected override void ExportParameterList(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportGraphicalObject(argSerializer, argObject);
        }

        protected override void ImportParameterList(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportGraphicalObject(argSerializer, argObject);
        }

        /// <summary>
        /// Writes line width, colours, the vertex list, unique id and the assigned interface and
        /// signal, which are properties rather than getter methods.
        /// </summary>
        protected override void ExportSignalHarness(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportGraphicalObject(argSerializer, argObject);
            ISchDataSignalHarness schDataSignalHarness = argObject as ISchDataSignalHarness;
            if (schDataSignalHarness == null)
            {
                return;
            }
            argSerializer.Export_Size(schDataSignalHarness.GetLineWidth(), "LineWidth");
            argSerializer.Export_Color(schDataSignalHarness.GetColor(), "Color");
            argSerializer.Export_Color(schDataSignalHarness.GetUnderlineColor(), "UnderlineColor");
            // The vertex list serializes itself through the same serializer, between the colours
            // and the unique id, and ImportSignalHarness reads it back at the same point.
            schDataSignalHarness.GetVertices().ExportToFile(argSerializer);
            argSerializer.Export_DynamicString(schDataSignalHarness.GetUniqueId(), "UniqueID");
            argSerializer.Export_DynamicString(schDataSignalHarness.AssignedInterface, "AssignedInterface");
            argSerializer.Export_DynamicString(schDataSignalHarness.AssignedInterfaceSignal, "AssignedInterfaceSignal");
        }

        /// <summary>
        /// Reads the fields in the same sequence as ExportSignalHarness writes them, including the
        /// vertex list between the colours and the unique id.
        /// </summary>
        protected override void ImportSignalHarness(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportGraphicalObject(argSerializer, argObject);
            ISchDataSignalHarness schDataSignalHarness = argObject as ISchDataSignalHarness;
            if (schDataSignalHarness == null)
            {
                return;
            }
            TSize lineWidth = 0;
            argSerializer.Import_Size(ref lineWidth, "LineWidth");
            schDataSignalHarness.SetLineWidth(lineWidth);
            uint color = 0U;
            argSerializer.Import_Color(ref color, "Color");
            schDataSignalHarness.SetColor(color);
            uint underlineColor = 0U;
            argSerializer.Import_Color(ref underlineColor, "UnderlineColor");
            schDataSignalHarness.SetUnderlineColor(underlineColor);
            // ImportFromFile fills the harness's own vertex list in place; nothing is set back on
            // the object afterwards.
            schDataSignalHarness.GetVertices().ImportFromFile(argSerializer, true);
            string uniqueId = string.Empty;
            argSerializer.Import_DynamicString(ref uniqueId, "UniqueID");
            schDataSignalHarness.SetUniqueId(uniqueId);
            string assignedInterface = string.Empty;
            argSerializer.Import_DynamicString(ref assignedInterface, "AssignedInterface");
            schDataSignalHarness.AssignedInterface = assignedInterface;
            string assignedInterfaceSignal = string.Empty;
            argSerializer.Import_DynamicString(ref assignedInterfaceSignal, "AssignedInterfaceSignal");
            schDataSignalHarness.AssignedInterfaceSignal = assignedInterfaceSignal;
        }

        /// <summary>
        /// Writes location, colour, orientation, name, style and unique id of a parameter set.
        /// </summary>
        protected override void ExportParameterSet(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportGraphicalObject(argSerializer, argObject);
            ISchDataParameterSet schDataParameterSet = argObject as ISchDataParameterSet;
            if (schDataParameterSet == null)
            {
                return;
            }
            // GetLocation is called once per coordinate, so X and Y each come from a separate
            // call.
            argSerializer.Export_Coord(schDataParameterSet.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(schDataParameterSet.GetLocation().Y, "Location.Y");
            argSerializer.Export_Color(schDataParameterSet.GetColor(), "Color");
            argSerializer.Export_RotationBy90(schDataParameterSet.GetOrientation(), "Orientation");
            argSerializer.Export_DynamicString(schDataParameterSet.GetName(), "Name");
            argSerializer.Export_ParameterSetStyle(schDataParameterSet.GetStyle(), "Style");
            argSerializer.Export_DynamicString(schDataParameterSet.GetUniqueId(), "UniqueID");
        }

        /// <summary>
        /// Reads the parameter set fields in the same sequence as ExportParameterSet writes them.
        /// </summary>
        protected override void ImportParameterSet(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportGraphicalObject(argSerializer, argObject);
            ISchDataParameterSet schDataParameterSet = argObject as ISchDataParameterSet;
            if (schDataParameterSet == null)
            {
                return;
            }
            TLocation location = default(TLocation);
            argSerializer.Import_Coord(ref location.X, "Location.X");
            argSerializer.Import_Coord(ref location.Y, "Location.Y");
            schDataParameterSet.SetLocation(location);
            uint color = 0U;
            argSerializer.Import_Color(ref color, "Color");
            schDataParameterSet.SetColor(color);
            TRotationBy90 orientation = TRotationBy90.eRotate0;
            argSerializer.Import_RotationBy90(ref orientation, "Orientation");
            schDataParameterSet.SetOrientation(orientation);
            // A name missing from the input leaves "Parameter Set" as the name, when the import
            // call leaves the ref unchanged.
            string name = "Parameter Set";
            argSerializer.Import_DynamicString(ref name, "Name");
            schDataParameterSet.SetName(name);
            TParameterSetStyle style = TParameterSetStyle.eNormal;
            argSerializer.Import_ParameterSetStyle(ref style, "Style");
            schDataParameterSet.SetStyle(style);
            string uniqueId = string.Empty;
            argSerializer.Import_DynamicString(ref uniqueId, "UniqueID");
            schDataParameterSet.SetUniqueId(uniqueId);
        }

        /// <summary>
        /// Templates add only a file name to the base graphical fields.
        /// </summary>
        protected override void ExportTemplate(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportGraphicalObject(argSerializer, argObject);
            ISchDataTemplate schDataTemplate = argObject as ISchDataTemplate;
            if (schDataTemplate == null)
            {
                return;
            }
            argSerializer.Export_String(schDataTemplate.GetFileName(), "FileName");
        }

        /// <summary>
        /// Reads the template file name with Import_String, matching the Export_String call in
        /// ExportTemplate.
        /// </summary>
        protected override void ImportTemplate(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportGraphicalObject(argSerializer, argObject);
            ISchDataTemplate schDataTemplate = argObject as ISchDataTemplate;
            if (schDataTemplate == null)
            {
                return;
            }
            string fileName = string.Empty;
            argSerializer.Import_String(ref fileName, "FileName");
            schDataTemplate.SetFileName(fileName);
        }

        /// <summary>
        /// Writes a blanket's frame, colours, collapsed flag, a limited line style, its vertices,
        /// the extended line style and its unique id.
        /// </summary>
        protected override void ExportBlanket(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportGraphicalObject(argSerializer, argObject);
            ISchDataBlanket schDataBlanket = argObject as ISchDataBlanket;
            if (schDataBlanket == null)
            {
                return;
            }
            argSerializer.Export_Coord(schDataBlanket.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(schDataBlanket.GetLocation().Y, "Location.Y");
            argSerializer.Export_Coord(schDataBlanket.GetCorner().X, "Corner.X");
            argSerializer.Export_Coord(schDataBlanket.GetCorner().Y, "Corner.Y");
            argSerializer.Export_Size(schDataBlanket.GetLineWidth(), "LineWidth");
            argSerializer.Export_Color(schDataBlanket.GetColor(), "Color");
            argSerializer.Export_Color(schDataBlanket.GetAreaColor(), "AreaColor");
            argSerializer.Export_Boolean(schDataBlanket.GetCollapsed(), "Collapsed");
            // Styles ordered at or after eLineStyleDashDotted are written as solid under
            // "LineStyle"; the actual style is passed in full to ExportLineStyleExt below.
            TLineStyle tLineStyle = ((schDataBlanket.GetLineStyle() < TLineStyle.eLineStyleDashDotted) ? schDataBlanket.GetLineStyle() : TLineStyle.eLineStyleSolid);
            argSerializer.Export_LineStyle(tLineStyle, "LineStyle");
            schDataBlanket.GetVertices().ExportToFile(argSerializer);
            // The extended line style is written after the vertices and receives the unclamped
            // style.
            this.ExportLineStyleExt(argSerializer, schDataBlanket.GetLineStyle());
            argSerializer.Export_DynamicString(schDataBlanket.GetUniqueId(), "UniqueID");
        }

        /// <summary>
        /// Reads the blanket and rebuilds its vertex list and line style, using the frame as a
        /// fallback shape when the input holds no vertices.
        /// </summary>
        protected override void ImportBlanket(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportGraphicalObject(argSerializer, argObject);
            ISchDataBlanket schDataBlanket = argObject as ISchDataBlanket;
            if (schDataBlanket == null)
            {
                return;
            }
            TLocation location = default(TLocation);
            argSerializer.Import_Coord(ref location.X, "Location.X");
            argSerializer.Import_Coord(ref location.Y, "Location.Y");
            schDataBlanket.SetLocation(location);
            TLocation corner = default(TLocation);
            argSerializer.Import_Coord(ref corner.X, "Corner.X");
            argSerializer.Import_Coord(ref corner.Y, "Corner.Y");
            schDataBlanket.SetCorner(corner);
            TSize lineWidth = 0;
            argSerializer.Import_Size(ref lineWidth, "LineWidth");
            schDataBlanket.SetLineWidth(lineWidth);
            uint color = 0U;
            argSerializer.Import_Color(ref color, "Color");
            schDataBlanket.SetColor(color);
            uint areaColor = 0U;
            argSerializer.Import_Color(ref areaColor, "AreaColor");
            schDataBlanket.SetAreaColor(areaColor);
            bool collapsed = false;
            argSerializer.Import_Boolean(ref collapsed, "Collapsed");
            schDataBlanket.SetCollapsed(collapsed);
            // The basic style is kept local until ImportLineStyleExt below has had a chance to
            // replace it, and only then is it applied.
            TLineStyle lineStyle = TLineStyle.eLineStyleSolid;
            argSerializer.Import_LineStyle(ref lineStyle, "LineStyle");
            string uniqueId = string.Empty;
            argSerializer.Import_DynamicString(ref uniqueId, "UniqueID");
            schDataBlanket.SetUniqueId(uniqueId);
            ISchDataVertices vertices = schDataBlanket.GetVertices();
            vertices.ImportFromFile(argSerializer, true);
            // With no imported vertices, four are inserted from the frame at positions 1 to 4:
            // location twice, then corner twice, using the location and corner read above.
            if (vertices.Count() == 0)
            {
                vertices.Insert(1, location);
                vertices.Insert(2, location);
                vertices.Insert(3, corner);
                vertices.Insert(4, corner);
            }
            // The extended style is read after the vertices and may overwrite lineStyle through
            // its ref parameter before SetLineStyle applies it.
            this.ImportLineStyleExt(argSerializer, ref lineStyle);
            schDataBlanket.SetLineStyle(lineStyle);
        }

        /// <summary>
        /// Writes the rich-text box frame, colours, solid and border flags, then its content as a
        /// binary blob under "RTFStream".
        /// </summary>
        protected override void ExportRichTextDocument(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ExportGraphicalObject(argSerializer, argObject);
            ISchDataRichTextDocument schDataRichTextDocument = argObject as ISchDataRichTextDocument;
            if (schDataRichTextDocument == null)
            {
                return;
            }
            argSerializer.Export_Coord(schDataRichTextDocument.GetLocation().X, "Location.X");
            argSerializer.Export_Coord(schDataRichTextDocument.GetLocation().Y, "Location.Y");
            argSerializer.Export_Coord(schDataRichTextDocument.GetCorner().X, "Corner.X");
            argSerializer.Export_Coord(schDataRichTextDocument.GetCorner().Y, "Corner.Y");
            argSerializer.Export_Size(schDataRichTextDocument.GetLineWidth(), "LineWidth");
            argSerializer.Export_Color(schDataRichTextDocument.GetColor(), "Color");
            argSerializer.Export_Color(schDataRichTextDocument.GetAreaColor(), "AreaColor");
            argSerializer.Export_Boolean(schDataRichTextDocument.GetIsSolid(), "IsSolid");
            argSerializer.Export_Boolean(schDataRichTextDocument.GetShowBorder(), "ShowBorder");
            // The content is fetched through ISchDataDataProvider; the explicit cast throws
            // InvalidCastException if the object does not implement that interface.
            argSerializer.Export_Binary(((ISchDataDataProvider)schDataRichTextDocument).GetData(), "RTFStream");
        }

        /// <summary>
        /// Reads the fields in the same sequence as ExportRichTextDocument writes them and hands
        /// the binary content back through ISchDataDataProvider.
        /// </summary>
        protected override void ImportRichTextDocument(ISchDataSerializer argSerializer, ISchDataObject argObject)
        {
            this.ImportGraphicalObject(argSerializer, argObject);
            ISchDataRichTextDocument schDataRichTextDocument = argObject as ISchDataRichTextDocument;
            if (schDataRichTextDocument == null)
            {
                return;
            }
            TLocation location = default(TLocation);
            argSerializer.Import_Coord(ref location.X, "Location.X");
            argSerializer.Import_Coord(ref location.Y, "Location.Y");
            schDataRichTextDocument.SetLocation(location);
            TLocation corner = default(TLocation);
            argSerializer.Import_Coord(ref corner.X, "Corner.X");
            argSerializer.Import_Coord(ref corner.Y, "Corner.Y");
            schDataRichTextDocument.SetCorner(corner);
            TSize lineWidth = 0;
            argSerializer.Import_Size(ref lineWidth, "LineWidth");
            schDataRichTextDocument.SetLineWidth(lineWidth);
            uint color = 0U;
            argSerializer.Import_Color(ref color, "Color");
            schDataRichTextDocument.SetColor(color);
            uint areaColor = 0U;
            argSerializer.Import_Color(ref areaColor, "AreaColor");
            schDataRichTextDocument.SetAreaColor(areaColor);
            // Solid defaults to true and border to false, the same starting values ImportNote uses
            // for these flags.
            bool isSolid = true;
            argSerializer.Import_Boolean(ref isSolid, "IsSolid");
            schDataRichTextDocument.SetIsSolid(isSolid);
            bool showBorder = false;
            argSerializer.Import_Boolean(ref showBorder, "ShowBorder");
            schDataRichTextDocument.SetShowBorder(showBorder);
            byte[] rtfStream;
            // The bytes come back through an out parameter and go straight to SetData; the
            // explicit cast on the next line throws InvalidCastException if the object does not
            // implement ISchDataDataProvider.
            argSerializer.Import_Binary(out rtfStream, "RTFStream");
            ((ISchDataDataProvider)schDataRichTextDocument).SetData(rtfStream);
        }
    }
}
