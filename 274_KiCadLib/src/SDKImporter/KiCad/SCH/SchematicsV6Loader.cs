/*
 * Reads KiCad v6 schematic files, which are S-expression text parsed by EDIFLoader into EDIFNode
 * trees, into a KiCadSchematic held by the document. LoadFromFile starts from the top file.
 * DoLoadSheet creates a SchSheet, LoadSheetFromFile checks the header and parses the file, and
 * ProcessToplevelChild hands each top-level node to a loader that fills the sheet's collections.
 * After each sheet loads, ProcessSheetLoaded registers it and recursively loads the files named by
 * its sheet symbols, relative to that sheet's directory. Library symbols go into Document.Symbols,
 * and page numbers from instance data go into the schematic-wide Pages dictionary.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using KiCadStringUtil;
using SDKImporter.Common;
using SDKImporter.DocumentBuilder;
using KiCadLib.SCH;
using KiCadLib.SCH.Base;
using EDIF;

namespace SDKImporter.KiCad.SCH;

internal class SchematicsV6Loader : SymbolLibraryV6Loader
{
    /// <summary>
    /// Hides the base property so code here sees the v6 schematic type; the constructor only takes
    /// a SchV6Document and hands it to the base.
    /// </summary>
    private new SchV6Document Document => (SchV6Document)base.Document;

    public SchematicsV6Loader(SchV6Document document) : base(document) { }

    /// <summary>
    /// Replaces any earlier schematic with a fresh one, then loads the top sheet with no parent;
    /// its sub-sheets load recursively inside that call.
    /// </summary>
    public override bool LoadFromFile()
    {
        SchSheet topSheet;

        if (!File.Exists(Document.SrcFileName))
        {
            LogError($"Document {Document.SrcFileName} doesn't exists");
            return false;
        }

        // Must exist before DoLoadSheet, because every loaded sheet and its components are added
        // to this object during the recursive load.
        Document.Schematic = new KiCadSchematic();
        topSheet = DoLoadSheet(Document.SrcFileName, Document.Schematic);
        if (topSheet != null)
        {
            Document.Schematic.MainSheet = topSheet;
            // The document version comes only from the top sheet's version token; sub-sheet
            // versions never change it.
            Document.Version = topSheet.Version;
        }

        // False is returned when the top sheet failed; that failure is also logged, and
        // MainSheet and Version stay unset.
        return topSheet != null;
    }

    /// <summary>
    /// Loads a list of subsheets
    /// </summary>
    /// <param name="schematic"></param>
    /// <param name="sheet"></param>
    /// <param name="topFilename"></param>
    private void LoadSubSheets(KiCadSchematic schematic, SchSheet sheet, string topFilename)
    {
        // SubSheets stays null for a sheet with no sheet symbols, because LoadSchSheetSymbol
        // creates the list only when it meets the first one.
        if (schematic == null || sheet?.SubSheets == null || String.IsNullOrEmpty(topFilename))
            return;

        // Sub-sheet names are resolved against the parent file's directory; a bare name such as
        // "top.kicad_sch" gives an empty directory, and then no sub-sheets are loaded.
        var dir = Path.GetDirectoryName(topFilename);
        if (String.IsNullOrEmpty(dir))
            return;

        // Filename is the sheet symbol's Sheetfile property; specs without one, or with an empty
        // value, are skipped.
        var subSheetFilenames = sheet.SubSheets
            .Select(spec => spec?.Filename?.Value)
            .Where(val => !string.IsNullOrEmpty(val));

        foreach (var filenameValue in subSheetFilenames)
        {
            // Compares only the file-name part against sheets already registered, so a file
            // referenced by several sheet symbols loads once. Because ProcessSheetLoaded registers
            // a sheet before loading its children, a cycle such as a referencing b and b
            // referencing a stops at the second visit to a.
            var alreadyLoaded = schematic.Sheets.Any(x => x?.Filename == Path.GetFileName(filenameValue));
            if (alreadyLoaded)
                continue;

            // Path.Combine returns filenameValue unchanged when it is already an absolute path.
            var subSheetFullPath = Path.Combine(dir, filenameValue);

            LogEvent($"Loading sub-sheet: {filenameValue} of {sheet.Filename}.");
            // A failed sub-sheet is logged and skipped; the remaining sub-sheets still load, and
            // the top-level result is not affected.
            var sucLoad = DoLoadSheet(subSheetFullPath, schematic, sheet);
            LogEvent(sucLoad == null
                ? $"Error while loading sub-sheet: {filenameValue} of {sheet.Filename}."
                : $"Successfully load sub-sheet: {filenameValue} of {sheet.Filename}.");
        }
    }

    /// <summary>
    /// Process load of a sheet
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="schematic"></param>
    /// <param name="sheet"></param>
    /// <param name="parent"></param>
    private void ProcessSheetLoaded(string filename, KiCadSchematic schematic, SchSheet sheet, SchSheet parent)
    {
        // Registration must come before LoadSubSheets, since the duplicate check there relies on
        // this sheet already being in Sheets.
        sheet.ParentSheet = parent;
        schematic.Sheets.Add(sheet);
        // AllComponents collects the components of every sheet in load order, depth first: a
        // sheet's own components come before those of its sub-sheets.
        schematic.AllComponents.AddRange(sheet.Components);
        LoadSubSheets(schematic, sheet, filename);
    }

    /// <summary>
    /// Process loading a KiCad scheamtic sheet
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="schematic"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    private SchSheet DoLoadSheet(string filename, KiCadSchematic schematic, SchSheet parent = null)
    {
        // Each file, top or sub-sheet, gets its own log section, so its messages are grouped under
        // its path.
        Document.AddLogSection("Loading Schematic - " + filename);
        // Filename holds only the name, used by the duplicate check in LoadSubSheets; FilePath
        // keeps the path as given.
        var sheet = new SchSheet(schematic)
        {
            Filename = Path.GetFileName(filename),
            FilePath = filename
        };

        // Load the sheet
        if (!LoadSheetFromFile(filename, sheet))
        {
            // A sheet that fails to load is never registered, and callers get null; the message
            // names the parent when this is a sub-sheet.
            Document.LogError(parent != null
                ? $"Can't read KiCad schematc '{parent.Filename}' sub-sheet file '{filename}'"
                : $"Can't read KiCad schematc sheet file '{filename}'");
            return null;
        }

        ProcessSheetLoaded(filename, schematic, sheet, parent);
        return sheet;
    }

    /// <summary>
    /// Works in two phases: a quick header check on the raw text, then a full parse into a node
    /// tree that is walked into the sheet. Each failure is logged and returns false.
    /// </summary>
    private bool LoadSheetFromFile(string filename, SchSheet sheet)
    {
        if (!File.Exists(filename))
        {
            LogError($"Document {filename} doesn't exists");
            return false;
        }

        // Load EDIF
        var loader = new EDIFLoader();
        // Progress events from the parser are forwarded to the loader's progress handler.
        loader.OnProgress += LoadProgresHandler;

        EDIFNode designNode;
        try
        {
            // Check if we have correct EDIF file
            using (var sr = new StreamReader(filename, true))
            {
                var firstLine = sr.ReadLine();
                // Skips leading blank lines and lines starting with '#'. The first remaining line
                // must begin with "(kicad_sch" exactly, since StartsWith does not trim, so "
                // (kicad_sch ..." is rejected.
                while (firstLine != null && (firstLine.StartsWith("#") || string.IsNullOrWhiteSpace(firstLine)))
                {
                    firstLine = sr.ReadLine();
                }

                if (firstLine == null || !firstLine.StartsWith("(kicad_sch"))
                {
                    LogError($"'kicad_sch' node not found in document: {filename}");
                    return false;
                }
            }

            // Load document to node tree
            designNode = new EDIFNode();
            loader.LoadFromFile(filename, designNode);
        }
        catch (ImporterException ex)
        {
            LogError($"Document loading error.\nFile : {filename}\n{ex.Message}");
            designNode = null;
            return false;
        }

        try
        {
            // Looks for the kicad_sch node among the children of the parsed root.
            var kicadSchNode = GetNodeChildByName(designNode, "kicad_sch");
            if (kicadSchNode == null)
            {
                LogError($"'kicad_sch' node not found in document: {filename}");
            }

            // Set before walking the sheet, so it refers to this file's tree while its nodes are
            // processed. Sub-sheets load only after this method returns, so after a full load it
            // holds the tree of the last file read.
            RootNode = designNode;
            return LoadSheetFromNode(kicadSchNode, sheet);
        }
        catch (ImporterException ex)
        {
            LogError($"Document load critical error\n File : {filename}\n {ex.Message}");
            return false;
        }
    }

    /// <summary>
    /// Dispatches one top-level node by name to its loader. Unknown names are logged, and every
    /// child, known or not, is marked processed at the end.
    /// </summary>
    private void ProcessToplevelChild(SchSheet sheet, EDIFNode node, EDIFNode child)
    {
        if (child.NameIs("version"))
        {
            sheet.Version = child.GetValue(1);
        }
        else if (child.NameIs("host"))
        {
            sheet.Host = child.GetValue(1);
        }
        else if (child.NameIs("generator"))
        {
            LoadGenerator(child, sheet);
        }
        else if (child.NameIs("page"))
        {
            LoadPage(child, sheet);
        }
        else if (child.NameIs("paper"))
        {
            LoadPaper(child, sheet);
        }
        else if (child.NameIs("title_block"))
        {
            LoadTitleBlock(child, sheet);
        }
        else if (child.NameIs("lib_symbols"))
        {
            // Library symbols are not per sheet: they go to Document.Symbols, shared by all
            // sheets.
            LoadLibSymbols(child);
        }
        else if (child.NameIs("junction"))
        {
            LoadJunction(child, sheet);
        }
        else if (child.NameIn("no_connect"))
        {
            LoadNoConnect(child, sheet);
        }
        else if (child.NameIn("wire", "bus", "polyline"))
        {
            LoadWire(child, sheet);
        }
        else if (child.NameIn("bus_entry"))
        {
            LoadBusEntry(child, sheet);
        }
        else if (child.NameIn("text", "label", "global_label", "hierarchical_label"))
        {
            LoadSchText(child, sheet);
        }
        else if (child.NameIn("symbol"))
        {
            LoadSchSymbol(child, sheet);
        }
        else if (child.NameIn("sheet"))
        {
            LoadSchSheetSymbol(child, sheet);
        }
        else if (child.NameIn("symbol_instances"))
        {
            LoadSchSymbolInstances(child, sheet);
        }
        else if (child.NameIn("image"))
        {
            LoadSchImage(child, sheet);
        }
        else if (child.NameIn("rectangle"))
        {
            LoadSchRectangle(child, sheet);
        }
        else if (child.NameIn("sheet_instances"))
        {
            // Page numbers from top-level sheet_instances go into the schematic-wide Pages map,
            // not into this sheet.
            LoadSheetInstances(child, sheet.ParentSchematic.Pages);
        }
        else if (child.NameIn("uuid"))
        {
            sheet.Uuid = GetNodeValue(child, 1);
        }
        else
        {
            LogUnknownChild(child, node);
        }

        NodeProcessed(child);
    }

    /// <summary>
    /// Load sheet with his parents kiCad_sch node
    /// </summary>
    /// <param name="designNode">The node to load</param>
    /// <param name="sheet">Sheet id is sheet was loaded</param>
    /// <returns>True if it success to load parent</returns>
    private bool LoadSheetFromNode(EDIFNode designNode, SchSheet sheet)
    {
        // Expects the kicad_sch node found by LoadSheetFromFile.
        designNode.CheckName("kicad_sch");

        designNode.IterateChilds((node, child) => { ProcessToplevelChild(sheet, node, child); });

        // Returns true whenever iteration completes; this method has no false path of its own.
        return true;
    }

    /// <summary>
    /// Builds a junction from its position and uuid. Diameter and color are accepted but discarded;
    /// other children are logged.
    /// </summary>
    private void LoadJunction(EDIFNode node, SchSheet sheet)
    {
        if (sheet == null)
            return;
        node.CheckName("junction");
        var junc = new SchJunction();
        node.IterateChilds((subNode, child) =>
        {
            if (child.NameIs("at"))
            {
                junc.Pos = KiCadPointFromNode(child);
                return;
            }

            if (child.NameIs("diameter") || child.NameIs("color"))
                return;
            if (child.NameIs("uuid"))
            {
                junc.Uuid = GetNodeValue(child, 1);
                return;
            }

            LogUnknownChild(child, node);
        });
        sheet.Items.Add(junc);
    }

    /// <summary>
    /// Only the position is kept; uuid is accepted and ignored, so no-connect items carry no uuid.
    /// </summary>
    private void LoadNoConnect(EDIFNode node, SchSheet sheet)
    {
        if (sheet == null)
            return;
        node.CheckName("no_connect");
        var nc = new SchNoConnect();
        node.IterateChilds((subNode, child) =>
        {
            if (child.NameIs("at"))
            {
                nc.Pos = KiCadPointFromNode(child);
                return;
            }

            if (child.NameIs("uuid")) return;
            LogUnknownChild(child, node);
        });
        sheet.Items.Add(nc);
    }

    /// <summary>
    /// The label kind (plain text, local, global or hierarchical label) is set from the node's
    /// token before LoadTextBase fills in value, position and effects.
    /// </summary>
    private void LoadSchText(EDIFNode node, SchSheet sheet)
    {
        if (node == null || sheet == null)
            return;
        node.CheckName("text", "label", "global_label", "hierarchical_label");
        var text = new SchText(sheet.Version);
        text.SetTextTypeFromV6Token(node.Name);
        LoadTextBase(node, text);
        sheet.Items.Add(text);
    }

    /// <summary>
    /// Builds a placed component from a symbol node and adds it to both the sheet's Components and
    /// its Items. lib_name always sets the part specifier, while lib_id sets it only when nothing
    /// is set yet, so lib_name wins in either order. A lib_id met after lib_name, and the dnp flag,
    /// are dropped without a log entry.
    /// </summary>
    private void LoadSchSymbol(EDIFNode node, SchSheet sheet)
    {
        if (node == null || sheet == null)
            return;
        node.CheckName("symbol");
        var comp = new SchCmpInstance(sheet.Version);
        node.IterateChilds((subNode, child) =>
        {
            if (child.NameIs("lib_name"))
            {
                comp.Symbol = new SchPartSpecifier(GetNodeValue(child, 1));
                return;
            }

            if (child.NameIs("lib_id"))
            {
                if (comp.Symbol == null)
                {
                    comp.Symbol = new SchPartSpecifier(GetNodeValue(child, 1));
                    return;
                }
            }
            else if (child.NameIs("at"))
            {
                comp.Position = KiCadPointFromNode(child);
                // Rotation is the third value of "(at x y angle)" and defaults to 0 when missing.
                comp.Rotation = Convert.ToInt32(GetNodeValueAsCoord(child, 3) ?? 0);
                return;
            }
            else if (child.NameIs("mirror"))
            {
                if (GetNodeValue(child, 1) == "x")
                {
                    comp.Mirror = true;
                    return;
                }

                if (GetNodeValue(child, 1) == "y")
                {
                    comp.Mirror = true;
                    // Y-mirroring is stored as a mirror flag plus a half turn: rotation 90 becomes
                    // 270, and 270 becomes (270 + 180) % 360 = 90. This needs "at" to come first,
                    // because a later "at" overwrites Rotation. Mirror values other than x or y
                    // are ignored.
                    comp.Rotation = (comp.Rotation + 180) % 360;
                    return;
                }
            }
            else if (child.NameIs("unit"))
            {
                // A missing or unparsable unit or convert value becomes 0.
                comp.UnitNumber = GetNodeValueAsInt(child, 1) ?? 0;
                return;
            }
            else if (child.NameIs("convert"))
            {
                comp.AlternateNumber = GetNodeValueAsInt(child, 1) ?? 0;
                return;
            }
            else if (child.NameIs("in_bom"))
            {
                // in_bom and on_board default to true when the node gives no readable boolean.
                comp.IncludeInBom = KiCadBoolFromNodeOrDefault(child, true);
                return;
            }
            else if (child.NameIs("on_board"))
            {
                comp.IncludeOnBoard = KiCadBoolFromNodeOrDefault(child, true);
                return;
            }
            else if (child.NameIs("uuid"))
            {
                comp.Uuid = GetNodeValue(child, 1);
                return;
            }
            else if (child.NameIs("property"))
            {
                LoadSchSymbolProperty(child, comp);
                return;
            }
            else if (child.NameIs("pin"))
            {
                // Pins with fewer than two values yield null and are dropped without a log entry.
                var compPin = LoadSchSymbolInstancePin(child);
                if (compPin != null)
                {
                    comp.Pins.Add(compPin);
                    return;
                }
            }
            else if (child.NameIs("fields_autoplaced"))
            {
                comp.FieldsAutoplaced = true;
                return;
            }
            else if (child.NameIs("instances"))
            {
                // Per-project instance paths become alternate references; see LoadSymbolInstances
                // for how they can replace a '?' reference.
                LoadSymbolInstances(child, comp);
                return;
            }
            else if (child.NameIs("dnp"))
            {
            }
            else
            {
                LogUnknownChild(child, node);
            }
        });
        // Components are kept in two lists: Components feeds AllComponents in ProcessSheetLoaded,
        // and Items holds all drawable sheet content.
        sheet.Components.Add(comp);
        sheet.Items.Add(comp);
    }

    /// <summary>
    /// Turns a sheet symbol into a SchSheetSpec with position, size, stroke, fill, name, file name
    /// and pins; LoadSubSheets later uses its Filename to find the sub-sheet file.
    /// </summary>
    private void LoadSchSheetSymbol(EDIFNode node, SchSheet sheet)
    {
        if (node == null || sheet == null)
            return;
        node.CheckName("sheet");
        var subSheetSpec = new SchSheetSpec();
        node.IterateChilds((subNode, child) =>
        {
            if (child.NameIs("at"))
            {
                subSheetSpec.Position = KiCadPointFromNode(child);
                return;
            }

            if (child.NameIs("size"))
            {
                subSheetSpec.Size = KiCadPointFromNode(child);
                return;
            }

            if (child.NameIs("stroke"))
            {
                subSheetSpec.Stroke = LoadStroke(child);
                return;
            }

            if (child.NameIs("fill"))
            {
                subSheetSpec.Fill = LoadFillType(child);
                return;
            }

            if (child.NameIs("uuid"))
            {
                // The sheet symbol's uuid is kept as Timestamp and used as the page key by the
                // instances branch, but only if uuid appears before instances. Otherwise Timestamp
                // is still null and LoadSheetInstances falls back to each path's own value.
                subSheetSpec.Timestamp = GetNodeValue(child, 1);
                return;
            }

            if (child.NameIs("property"))
            {
                var fld = LoadProperty(child);
                if (fld != null)
                {
                    // A property counts as the sheet name by number 0 or user name "Sheetname",
                    // and as the file by number 1 or "Sheetfile". Any other property is dropped
                    // without a log entry.
                    if (fld.Number == 0 || fld.UserName == "Sheetname")
                    {
                        subSheetSpec.Name = fld;
                        return;
                    }

                    if (fld.Number == 1 || fld.UserName == "Sheetfile")
                    {
                        subSheetSpec.Filename = fld;
                        return;
                    }
                }
            }
            else if (child.NameIs("pin"))
            {
                var entry = LoadSchSheetSymbolPin(child);
                if (entry != null)
                {
                    subSheetSpec.SheetEntries.Add(entry);
                    return;
                }
            }
            else if (child.NameIs("instances"))
            {
                LoadSheetInstances(child, sheet.ParentSchematic.Pages, subSheetSpec.Timestamp);
                return;
            }
            else if (child.NameIs("fields_autoplaced"))
            {
            }
            else
            {
                 LogUnknownChild(child, node);
            }
        });

        // Created on the first sheet symbol, so sheets without any keep a null SubSheets, which
        // LoadSubSheets checks.
        if (sheet.SubSheets == null)
        {
            sheet.SubSheets = [];
        }

        sheet.SubSheets.Add(subSheetSpec);
    }

    /// <summary>
    /// Builds a sheet entry from "(pin name shape ...)": value 1 is the entry text and value 2 its
    /// electrical shape token. Position and text effects come from child nodes.
    /// </summary>
    private SchSheetEntry LoadSchSheetSymbolPin(EDIFNode node)
    {
        if (node == null)
            return null;
        node.CheckName("pin");
        var pin = new SchSheetEntry(Document.Version)
        {
            Value = GetNodeValue(node, 1)
        };
        pin.SetShapeFromV6Token(GetNodeValue(node ,2));
        node.IterateChilds((subNode, child) =>
        {
            if (child.NameIs("at"))
            {
                LoadTextLocation(child, pin);
                return;
            }

            if (child.NameIs("effects"))
            {
                LoadTextEffects(child, pin);
                return;
            }
            LogUnknownChild(child, node);
        });

        return pin;
    }

    /// <summary>
    /// Converts one "(path ... (reference ...))" child of an instances project into an alternate
    /// reference. Path segments after the first are reversed and followed by the component uuid:
    /// segments root, s1, s2 give "s2/s1/" plus the uuid. If the symbol's uuid node came after
    /// instances, Uuid is still null and the path ends with "/".
    /// </summary>
    private SchAlternateRef LoadAlternateRef(EDIFNode node, SchCmpInstance comp)
    {
        if (!node.NameIs("path"))
            return null;

        var altRef = new SchAlternateRef();
        var path = GetNodeValue(node, 1).Split(FormatConsts.PathSeparatorArr, StringSplitOptions.RemoveEmptyEntries);
        altRef.Path = string.Join("/", path.Skip(1).Reverse()) + "/" + comp.Uuid;
        
        for (var i = 0; i < node.ChildCount; i++)
        {
            var reference = node.Childs[i];
            if (!reference.NameIs("reference"))
                continue;
            // Only the first reference child is used.
            altRef.Ref = GetNodeValue(reference, 1);
            break;
        }

        // References that fail the IsValid check are discarded, and the caller skips them.
        if (!altRef.IsValid)
            return null;
        return altRef;
    }

    /// <summary>
    /// Reads only the first child, and only when it is a project node. Each of the project's
    /// children is tried as a path, and those that don't parse are skipped.
    /// </summary>
    private void LoadSymbolInstances(EDIFNode node, SchCmpInstance comp)
    {
        if (node.ChildCount == 0)
            return;
        var project = node.Childs[0];
        if (!project.NameIs("project"))
            return;
        // ignore empty project node
        if (project.ChildCount < 1)
            return;

        for (var i = 0; i < project.ChildCount; i++)
        {
            var altRef = LoadAlternateRef(project.Childs[i], comp);
            if (altRef == null)
                continue;
            comp.AltRefs.Add(altRef);
            // Replaces the reference only while it still contains '?'. With "R?" and paths giving
            // R1 then R2, the field becomes "R1", and R2 is only recorded as an alternate. This
            // requires the Reference property to come before instances in the symbol node.
            if (comp.ReferenceField?.Value.Contains('?') ?? false)
                comp.ReferenceField.Value = altRef.Ref;
        }
    }

    /// <summary>
    /// Properties with fewer than two values are ignored. The rest are routed by number or by user
    /// name, tested in this order: a field numbered 1 but named "Reference" still becomes the
    /// reference field, because the first test accepts it by name. Anything unmatched goes to
    /// UserFields.
    /// </summary>
    private void LoadSchSymbolProperty(EDIFNode node, SchCmpInstance comp)
    {
        if (node == null || comp == null) return;

        node.CheckName("property");
        if (node.ValueCount < 2)
            return;
        var fld = LoadProperty(node);

        if (fld == null)
            return;

        // The field takes the component's KiCad version, so it is handled consistently with its
        // owner.
        fld.KicadVersion = comp.KicadVersion;
        if (fld.Number == 0 || fld.UserName == "Reference")
        {
            comp.ReferenceField = fld;
        }
        else if (fld.Number == 1 || fld.UserName == "Value")
        {
            comp.ValueField = fld;
        }
        else if (fld.Number == 2 || fld.UserName == "Footprint")
        {
            comp.PcbFootprintField = fld;
        }
        else if (fld.Number == 3 || fld.UserName == "Datasheet")
        {
            comp.UserDocLinkField = fld;
        }
        else
        {
            comp.UserFields.Add(fld);
        }
    }

    /// <summary>
    /// Returns null when the pin has no number value; only the uuid child is read.
    /// </summary>
    private SchCmpInstancePin LoadSchSymbolInstancePin(EDIFNode node)
    {
        if (node == null)
            return null;

        node.CheckName("pin");
        if (node.ValueCount < 2)
            return null;
        
        var pin = new SchCmpInstancePin(GetNodeValue(node,1));

        node.IterateChilds((subNode, child) =>
        {
            if (child.NameIs("uuid"))
            {
                pin.Uuid = GetNodeValue(child, 1);
                return;
            }
            LogUnknownChild(child, node);
        });
        return pin;
    }

    /// <summary>
    /// Each path entry becomes a sheet-level instance record; other children are logged.
    /// LoadSchSymbolInstance returns null only for a null node, so every path is added.
    /// </summary>
    private void LoadSchSymbolInstances(EDIFNode node, SchSheet sheet)
    {
        node.CheckName("symbol_instances");
        node.IterateChilds((subNode, child) =>
        {
            if (child.NameIs("path"))
            {
                var schInstance = LoadSchSymbolInstance(child);
                if (schInstance != null)
                {
                    sheet.Instances.Add(schInstance);
                    return;
                }
            }
            else
            {
                LogUnknownChild(child, node);
            }
        });
    }

    /// <summary>
    /// Value 1 is the instance path; reference, unit, value and footprint come from children, and
    /// anything else is logged.
    /// </summary>
    private SchInstance LoadSchSymbolInstance(EDIFNode node)
    {
        if (node == null)
            return null;
        node.CheckName("path");
        var schInstance = new SchInstance
        {
            Path = GetNodeValue(node, 1)
        };

        node.IterateChilds((subNode, child) =>
        {
            if (child.NameIs("reference"))
            {
                schInstance.Reference = GetNodeValue(child, 1);
                return;
            }
            if (child.NameIs("unit")) 
            {
                schInstance.Unit = GetNodeValueAsInt(child, 1);
                return;
            }
            if (child.NameIs("value")) 
            {
                schInstance.Value = GetNodeValue(child, 1);
                return;
            }
            if (child.NameIs("footprint")) 
            {
                schInstance.Footprint = GetNodeValue(child, 1);
                return;
            }
            LogUnknownChild(child, node);
        });
        return schInstance;
    }

    private void LoadSchImage(EDIFNode node, SchSheet sheet)
    {
        if (node == null || sheet == null)
            return;

        node.CheckName("image");
        var bitmap = new SchBitmap();
        node.IterateChilds((subNode, child) =>
        {
            if (child.NameIs("at"))
            {
                bitmap.Position = KiCadPointFromNode(child);
                return;
            }
            if (child.NameIs("scale"))
            {
                // A scale with no readable value defaults to 1.
                bitmap.Scale = GetNodeValueAsCoord(child, 1) ?? 1d;
                return;
            }
            // Image data may be split across several values, which are concatenated from index 1
            // before decoding. Convert.FromBase64String throws FormatException on text that isn't
            // valid base64.
            if (child.NameIs("data"))
            {
                var base64 = String.Empty;
                for (var i = 1; i < child.ValueCount; i++)
                {
                    base64 += GetNodeValue(child, i);
                }
                var data = Convert.FromBase64String(base64);

                for (var i = 0; i < data.Length; i++)
                {
                    bitmap.Data.Add(data[i]);
                }
                return;
            }
            LogUnknownChild(child, node);
        });
        sheet.Bitmaps.Add(bitmap);
    }

    private void LoadSchRectangle(EDIFNode node, SchSheet sheet)
    {
        if (node == null || sheet == null)
            return;

        node.CheckName("rectangle");
        var rect = new SchRectangle();
        node.IterateChilds((subNode, child) =>
        {
            if (child.NameIs("start"))
            {
                rect.TopLeft = KiCadPointFromNode(child);
                return;
            }
            if (child.NameIs("end"))
            {
                rect.BottomRight = KiCadPointFromNode(child);
                return;
            }
            if (child.NameIs("stroke"))
            {
                rect.Stroke = LoadStroke(child);
                return;
            }
            if (child.NameIs("fill"))
            {
                rect.Fill = LoadFillType(child);
                return;
            }
            if (child.NameIn("uuid"))
            {
                sheet.Uuid = GetNodeValue(child, 1);
                return;
            }
            LogUnknownChild(child, node);
        });
        sheet.Items.Add(rect);
    }

    /// <summary>
    /// Maps the paper name to a page size. The sheet is set to portrait if any value of the node
    /// equals "portrait", and to landscape otherwise.
    /// </summary>
    private void LoadPaper(EDIFNode node, SchSheet sheet)
    {
        if (sheet == null || node == null)
            return;
        node.CheckName("paper");
        var paperName =GetNodeValue(node, 1);
        sheet.PaperName = paperName;
        var portrait = false;
       
        // Scans all values rather than a fixed index, so "portrait" is found after either a named
        // size or custom dimensions.
        node.IterateValues((subNode, value) =>
        {
            if (value.Equals("portrait"))
            {
                portrait = true;
            } 
        });
    
        switch (paperName)
        {
            case "A5":
                sheet.Size = PageSize.PageSizeA5;
                break;
            case "A4":
                sheet.Size = PageSize.PageSizeA4;
                break;
            case "A3":
                sheet.Size = PageSize.PageSizeA3;
                break;
            case "A2":
                sheet.Size = PageSize.PageSizeA2;
                break;
            case "A1":
                sheet.Size = PageSize.PageSizeA1;
                break;
            case "A0":
                sheet.Size = PageSize.PageSizeA0;
                break;
            case "A":
                sheet.Size = PageSize.PageSizeA;
                break;
            case "B":
                sheet.Size = PageSize.PageSizeB;
                break;
            case "C":
                sheet.Size = PageSize.PageSizeC;
                break;
            case "D":
                sheet.Size = PageSize.PageSizeD;
                break;
            case "E":
                sheet.Size = PageSize.PageSizeE;
                break;
            case "GERBER":
                sheet.Size = PageSize.PageSizeGERBER;
                break;
            case "USLetter":
                sheet.Size = PageSize.PageSizeUSLetter;
                break;
            case "USLegal":
                sheet.Size = PageSize.PageSizeUSLegal;
                break;
            case "USLedger":
                sheet.Size = PageSize.PageSizeUSLedger;
                break;
            case "Custom":
            case "custom":
            case "User":
            case "user":
            {
                // Custom sizes need width and height after the name: "(paper "User" 200 100)" has
                // four values and gives a 200 x 100 mm page. "(paper "User")" has only two, so
                // Size is left as it was. With only a width, h is null and the generic custom size
                // is used.
                if (node.ValueCount <= 2) break;

                var w = GetNodeValueAsCoord(node, 2);
                var h = GetNodeValueAsCoord(node, 3);
                if (w != null && h != null)
                {
                    sheet.Size = new PageSize(KiInternalUnit.DblFromMm(w.Value), KiInternalUnit.DblFromMm(h.Value),
                        paperName);
                }
                else
                {
                    sheet.Size = PageSize.PageSizeCustom;
                }

                break;
            }
            // Any unrecognised paper name falls back to the generic custom size.
            default:
                sheet.Size = PageSize.PageSizeCustom;
                break;
        }

        // Size can still be null only when a custom name came without dimensions and nothing set
        // it earlier; then orientation is skipped.
        if (sheet.Size != null)
        {
            if (portrait)
            {
                sheet.Size.SetPortrait();
            }
            else
            {
                sheet.Size.SetLandscape();
            }
        }
    }

    private void LoadTitleBlock(EDIFNode node, SchSheet sheet)
    {
        if (sheet == null || node == null)
            return;
        node.CheckName("title_block");

        node.IterateChilds((subNode, child) =>
        {
            if (child.NameIs("title"))
            {
                sheet.Title = GetNodeValue(child, 1);
                return;
            }

            if (child.NameIs("date"))
            {
                sheet.Date = GetNodeValue(child, 1);
                return;
            }

            if (child.NameIs("rev"))
            {
                sheet.Rev = GetNodeValue(child, 1);
                return;
            }

            if (child.NameIs("company"))
            {
                sheet.Company = GetNodeValue(child, 1);
                return;
            }

            // Comment entries have the form "(comment N text)", so the text is value 2; empty
            // comments are skipped, and comments are kept in file order.
            if (child.NameIs("comment"))
            {
                var comment = GetNodeValue(child, 2);
                if (!string.IsNullOrEmpty(comment))
                {
                    sheet.Comment.Add(comment);
                    return;
                }
                return;
            }

            LogUnknownChild(child, node);
        });
    }

    /// <summary>
    /// The generator name is used as Host only when no host token has set it. Because the host
    /// token assigns unconditionally, host wins in either order.
    /// </summary>
    private void LoadGenerator(EDIFNode node, SchSheet sheet)
    {
        if (sheet == null || node == null)
            return;
        node.CheckName("generator");
        if (string.IsNullOrEmpty(sheet.Host))
            sheet.Host = GetNodeValue(node, 1);
    }

    /// <summary>
    /// Sheet number and count are read only when present; a present but unparsable value becomes 1.
    /// </summary>
    private void LoadPage(EDIFNode node, SchSheet sheet)
    {
        if (sheet == null || node == null)
            return;
        node.CheckName("page");
        if (node.ValueCount > 1)
            sheet.SheetNumber = GetNodeValueAsInt(node, 1) ?? 1;
        if (node.ValueCount > 2)
            sheet.SheetCount = GetNodeValueAsInt(node, 2) ?? 1;
    }

    /// <summary>
    /// Wires, buses and graphic polylines all become SchLine; polylines are typed as notes and not
    /// as electrical lines.
    /// </summary>
    private void LoadWire(EDIFNode node, SchSheet sheet)
    {
        if (sheet == null)
            return;
        node.CheckName("wire", "bus", "polyline");
        var wire = new SchLine();
        switch (node.Name)
        {
            case "wire":
                wire.Type = SchLine.WireType.WIRE;
                break;
            case "bus":
                wire.Type = SchLine.WireType.BUS;
                break;
            case "polyline":
                wire.Type = SchLine.WireType.NOTES;
                break;
        }

        node.IterateChilds((subNode, child) =>
        {
            if (child.NameIs("pts"))
            {
                wire.Points = LoadPointList(child);
                return;
            }

            if (child.NameIs("stroke"))
            {
                wire.Stroke = LoadStroke(child);
                return;
            }

            if (child.NameIs("uuid"))
            {
                wire.Uuid = GetNodeValue(child, 1);
                return;
            }

             LogUnknownChild(child, node);
        });

        sheet.Items.Add(wire);
    }

    /// <summary>
    /// A bus entry becomes a two-point wire from its position to position plus size: at (100, 50)
    /// with size (25, -25) gives points (100, 50) and (125, 25). An entry whose size is zero in
    /// both axes is dropped.
    /// </summary>
    private void LoadBusEntry(EDIFNode node, SchSheet sheet)
    {
        if (sheet == null)
            return;
        node.CheckName("bus_entry");
        var wire = new SchLine();
        wire.Type = SchLine.WireType.WIRE;
        Pt from = new Pt(0, 0);
        Pt size = new Pt(0, 0);
        node.IterateChilds((subNode, child) =>
        {
            if (child.NameIs("at"))
            {
                from = KiCadPointFromNode(child);
                return;
            }

            if (child.NameIs("size"))
            {
                size = KiCadPointFromNode(child);
                return;
            }

            if (child.NameIs("stroke"))
            {
                wire.Stroke = LoadStroke(child);
                return;
            }

            if (child.NameIs("uuid"))
            {
                wire.Uuid = GetNodeValue(child, 1);
                return;
            }
            LogUnknownChild(child, node);
        }
        );

        if (size.X == 0 && size.Y == 0)
        {
            return;
        }

        wire.Points.Add(from);
        wire.Points.Add(new Pt(from.X + size.X, from.Y + size.Y));

        sheet.Items.Add(wire);
    }

    /// <summary>
    /// Two passes: the first fills the inherited ExtendsList, with the first entry kept when names
    /// repeat, before the second pass calls CreateLibSymbol for any symbol. Built symbols go to
    /// Document.Symbols; symbols that fail to build are dropped without a log entry.
    /// </summary>
    private void LoadLibSymbols(EDIFNode node)
    {
        node.CheckName("lib_symbols");

        node.IterateChilds((subNode, child) =>
        {
            if (child.NameIs("symbol"))
            {
                var extendsName = GetNodeValueOrNull(node, 1);
                if (!string.IsNullOrEmpty(extendsName))
                {
                    StringUtils.SplitComponentName(extendsName, out var lib, out var cmp);
                    if (!ExtendsList.ContainsKey(cmp))
                    {
                        ExtendsList.Add(cmp, node);
                    }
                }
            }
        });

        node.IterateChilds((subNode, child) =>
        {
            if (child.NameIs("symbol"))
            {
                var sym = CreateLibSymbol(child);
                if (sym != null)
                {
                    Document.Symbols.Add(sym);
                    return;
                }
            }
            else
            {
                LogUnknownChild(child, node);
            }
        });
    }

    /// <summary>
    /// Value 1 is the text itself. Position, effects, label shape, uuid and the autoplaced flag
    /// come from children. Properties are kept only when they have more than two values; shorter
    /// ones are skipped without logging.
    /// </summary>
    private void LoadTextBase(EDIFNode node, SchTextBase text)
    {
        if (text == null || node == null)
            return;

        node.CheckName("text", "label", "global_label", "hierarchical_label");
        text.Value = GetNodeValue(node, 1);

        node.IterateChilds((subNode, child) =>
        {
            if (child.NameIs("at"))
            {
                LoadTextLocation(child, text);
                return;
            }

            if (child.NameIs("effects"))
            {
                LoadTextEffects(child, text);
                return;
            }


            if (child.NameIs("shape"))
            {
                text.SetShapeFromV6Token(GetNodeValue(child, 1));
                return;
            }

            if (child.NameIs("uuid"))
            {
                text.Uuid = GetNodeValue(child, 1);
                return;
            }

            if (child.NameIs("fields_autoplaced"))
            {
                text.FieldsAutoplaced = true;
                return;
            }

            if (child.NameIs("property"))
            {
                if (child.ValueCount > 2)
                {
                    var fld = LoadProperty(child);
                    if (fld != null)
                    {
                        text.Properties.Add(fld);
                        return;
                    }
                }
                return;
            } 

             LogUnknownChild(child, node);
        });
    }

    /// <summary>
    /// Handles two layouts. A top-level sheet_instances node lists path entries directly. A sheet
    /// symbol's instances node wraps them in a project, and only the first project is read. Each
    /// path with a page child writes a page value into pages, keyed by the last segment of the uuid
    /// argument, or of the path value when no uuid is given.
    /// </summary>
    private void LoadSheetInstances(EDIFNode node, Dictionary<string, string> pages, string uuid = null)
    {
        if (node == null || !node.NameIn("sheet_instances", "instances"))
        {
            return;
        }

        node = node.NameIs("sheet_instances")
            ? node
            : node.FindChildrenByName("project").FirstOrDefault();

        if (node == null)
        {
            return;
        }

        var paths = node.FindChildrenByName("path");
        foreach (var path in paths)
        {
            var sheetUuid = uuid ?? GetNodeValue(path, 1);
            var page = path.FindChildrenByName("page").FirstOrDefault();
            if (page != null && !string.IsNullOrEmpty(sheetUuid))
            {
                // Keeps only the last path segment: "/s1/s2" gives "s2". The root path "/" gives
                // an empty key and is skipped. Later entries with the same key overwrite earlier
                // ones.
                sheetUuid = Path.GetFileName(sheetUuid);
                if (!string.IsNullOrEmpty(sheetUuid))
                {
                    pages[sheetUuid] = GetNodeValue(page, 1);
                }
            }
        }
    }
}
