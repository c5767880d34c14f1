/*
 * Reads a KiCad v6 symbol library, an S-expression text file, into a SchLibDocument. LoadFromFile
 * first checks that the file exists and that its first line that is neither blank nor '#' opens
 * with "(kicad_symbol_lib". It then parses the whole file into an EDIFNode tree, forwarding parse
 * progress as a percentage. LoadLibraryFromNode walks the library node twice: the first pass
 * indexes every top-level symbol into extendsList, and the second builds a LibSymbol from each
 * one. Because of that index, an "extends" reference resolves wherever its parent appears in the
 * file. Each symbol body is filled by LoadLibSymbolContent, which merges parent content
 * recursively and hands geometry to the per-shape loaders, and lengths go from millimetres to
 * internal units through KiInternalUnit.IntFromMm.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using KiCadLib.SCH;
using SDKImporter.Common;
using EDIF;
using KiCadStringUtil;


namespace SDKImporter.KiCad.SCH
{
    /// <summary>
    /// Holds state for one document only. extendsList is filled by the first pass of
    /// LoadLibraryFromNode, and later lookups during symbol loading depend on it, so the class is
    /// meant to load a single document per instance.
    /// </summary>
    internal class SymbolLibraryV6Loader : SExprDocumentLoader
    {
        /// <summary>
        /// Maps the second part returned by StringUtils.SplitComponentName for each top-level
        /// symbol to that symbol's node. Only the first node seen for a given key is kept, and
        /// "extends" values are looked up here.
        /// </summary>
        private readonly Dictionary<string, EDIFNode> extendsList;
        /// <summary>
        /// Symbol nodes whose content is currently being merged through an "extends" chain. It is
        /// compared by reference, so two distinct nodes with equal content never collide. An entry
        /// is added just before a parent is expanded and removed in a finally block just after.
        /// </summary>
        private readonly HashSet<EDIFNode> extendsInProgress;

        /// <summary>
        /// Hides the base Document property with a typed view. The cast throws if the base document
        /// is not a SchLibDocument, which the constructor's parameter type rules out.
        /// </summary>
        private new KiCadLib.SCH.SchLibDocument Document { get { return (KiCadLib.SCH.SchLibDocument)base.Document; } }
        /// <summary>
        /// Exposes the live dictionary rather than a copy, so outside code sees entries as soon as
        /// the first pass adds them and can change them.
        /// </summary>
        public Dictionary<string, EDIFNode> ExtendsList { get { return this.extendsList; } }

        public SymbolLibraryV6Loader(KiCadLib.SCH.SchLibDocument document) : base (document)
        {
            this.extendsList = new Dictionary<string, EDIFNode>();
            this.extendsInProgress = new HashSet<EDIFNode>(ReferenceEqualityComparer.Instance);
        }
        /// <summary>
        /// Turns the parser's counters into a 0–100 scale before reporting. For example, 250 of
        /// 1000 items processed gives LastProcessedTag 25, with MaxTag fixed at 100. The division
        /// is done in float so that integer division does not truncate every intermediate value to
        /// 0.
        /// </summary>
        public void LoadProgresHandler(object sender, ProgressEventArgs e)
        {
            this.LastProcessedTag = (int)((float)e.TotalProgressed / (float)e.TotalCount * 100f);
            this.MaxTag = 100;
            DoProgress();
        }
        /// <summary>
        /// Returns false after logging in each failure case: a missing file, a wrong header, or an
        /// ImporterException during parsing or building. Otherwise it returns whatever
        /// LoadLibraryFromNode returns.
        /// </summary>
        public override bool LoadFromFile()
        {
            EDIFLoader loader;
            EDIFNode rootLibNode;

            if (!File.Exists(this.Document.SrcFileName))
            {
                LogError("Document " + this.Document.SrcFileName + " doesn't exists");
                return false;
            }

            loader = new EDIFLoader();
            // Subscribes before parsing starts so the first progress events from LoadFromFile are
            // not missed.
            loader.OnProgress += LoadProgresHandler;

            try
            {
                // Opens a short-lived reader that only checks the header. The using block closes
                // it before EDIFLoader opens the same file again for the full parse. The true
                // argument lets a byte-order mark pick the encoding.
                using (StreamReader reader = new StreamReader(Document.SrcFileName, true))
                {
                    string? line = reader.ReadLine();
                    // Skips leading '#' comment lines and blank lines, so a file with only such
                    // lines reaches the end with line null and is rejected below.
                    while (line != null && (line.StartsWith("#") || string.IsNullOrWhiteSpace(line)))
                    {
                        line = reader.ReadLine();
                    }
                    // Only the start of the first meaningful line is tested. A file whose header
                    // is split differently, for example with leading spaces, fails here before any
                    // parsing cost is paid.
                    if (line == null || !line.StartsWith("(kicad_symbol_lib"))
                    {
                        LogError("'kicad_symbol_lib' node not found in document: " + Document.SrcFileName);
                        return false;
                    }
                }

                // Uses a fresh node as a container for the parsed top-level expressions. The
                // library expression is then looked up as one of its children, not used as the
                // root itself.
                rootLibNode = new EDIFNode(0);
                loader.LoadFromFile(Document.SrcFileName, rootLibNode);
            }
            catch (SDKImporter.Common.ImporterException ex)
            {
                LogError("Document loading error.\nFile : " + Document.SrcFileName + "\n" + ex.Message);
                rootLibNode = (EDIFNode)null;
                return false;
            }

            try
            {
                EDIFNode? kicadSymbolLibNode = GetNodeChildByName(rootLibNode, "kicad_symbol_lib", -1);
                if (kicadSymbolLibNode == null)
                {
                    LogError("'kicad_symbol_lib' node not found in document: " + Document.SrcFileName);
                }
                // Stores the whole parsed tree on the loader before the symbols are built, so it
                // is set even if building fails partway.
                RootNode = rootLibNode;
                return LoadLibraryFromNode(kicadSymbolLibNode);
            }
            catch (SDKImporter.Common.ImporterException ex)
            {
                LogError("Document load critical error\n File : " + Document.SrcFileName + "\n " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Makes two passes over the same children. The first pass only records symbol nodes by
        /// name, so that a symbol using "extends" can find a parent defined later in the file. The
        /// second pass reads the version and generator and builds one LibSymbol per symbol node.
        /// Any other child gets a warning and is otherwise ignored.
        /// </summary>
        private bool LoadLibraryFromNode(EDIFNode designNode)
        {
            designNode.CheckName("kicad_symbol_lib");

            designNode.IterateChilds(
                delegate(EDIFNode node, EDIFNode child)
                {
                    if (child.NameIs("symbol"))
                    {
                        // Takes the first value of the symbol expression, which is its quoted
                        // name. Unnamed symbols are left out of the index.
                        string? symbolName = GetNodeValue(child, 1);
                        if (!string.IsNullOrEmpty(symbolName))
                        {
                            string extendsSymbolName;
                            string libName;
                            StringUtils.SplitComponentName(symbolName, out extendsSymbolName, out libName);
                            // The split's success flag is not checked here, and the first
                            // definition under a key wins, so a later duplicate cannot redirect
                            // "extends" lookups.
                            if (!this.extendsList.ContainsKey(libName))
                                this.extendsList[libName] = child;
                        }
                    }
                }
                );

            designNode.IterateChilds(
                delegate(EDIFNode node, EDIFNode child)
                {
                    // A version node that comes after some symbols only affects symbols built
                    // after it, because CreateLibSymbol passes Document.Version into each new
                    // LibSymbol.
                    if (child.NameIs("version"))
                        Document.Version = GetNodeValue(child, 1);
                    else if (child.NameIs("generator"))
                        (Document as KiCadLib.SCH.SchLibDocument).Generator = GetNodeValue(child, 1);
                    else if (child.NameIs("symbol"))
                    {
                        // CreateLibSymbol returns null for a symbol without a name, and such
                        // symbols are silently left out of Document.Symbols.
                        LibSymbol? libSymbol = CreateLibSymbol(child);
                        if (libSymbol != null)
                            Document.Symbols.Add(libSymbol);
                    }
                    else
                    {
                        LogWarning($"Unknown child '{child}' of '{node}'.");
                    }

                    // Called for every top-level child, recognised or not, after it has been
                    // handled.
                    NodeProcessed(child);
                }
                );

            return true;
        }

        /// <summary>
        /// Builds a StrokeBase from a "stroke" node. A missing width becomes 0. A type token other
        /// than dash, dot, dash_dot or solid leaves the type at whatever StrokeBase starts with,
        /// and if several tokens appear the last recognised one wins. A null node gives null rather
        /// than an empty stroke.
        /// </summary>
        protected StrokeBase? LoadStroke(EDIFNode node)
        {
            StrokeBase? result = null;

            if (node == null)
                return null;
            else
                node.CheckName("stroke");

            result = new StrokeBase();

            node.IterateChilds(
                delegate(EDIFNode subNode, EDIFNode child)
                {
                    if (child.NameIs("width"))
                        result.Width = KiCadInternalUnitFromNodeOrDefault(child, 0);
                    else if (child.NameIs("type"))
                    {
                        child.IterateValues(
                            delegate(EDIFNode subSubNode, string? value)
                            {
                                if (value.Equals("dash"))
                                    result.Type = LineType.Dash;
                                else if (value.Equals("dot"))
                                    result.Type = LineType.Dot;
                                else if (value.Equals("dash_dot"))
                                    result.Type = LineType.DashDot;
                                else if (value.Equals("solid"))
                                    result.Type = LineType.Solid;
                            }
                        );
                    }
                    else if (child.NameIs("color"))
                        result.Color = LoadColor(child);
                    else
                    {
                        LogWarning($"Unknown child {child} of {node}.");
                    }
                }
                );

            return result;
        }

        /// <summary>
        /// Reads four values: integer red, green and blue, then alpha as a real number. For
        /// example, (color 0 0 255 0.5) gives R 0, G 0, B 255, A 0.5. Any value that does not parse
        /// becomes -1, and fewer than four values yields no color at all.
        /// </summary>
        protected Color4D? LoadColor(EDIFNode node)
        {
            Color4D? result = null;

            if (node == null)
                return null;
            else
                node.CheckName("color");

            if (node.ValueCount < 4)
                return null;

            result = new Color4D();
            result.R = GetNodeValueAsInt(node, 1) ?? -1;
            result.G = GetNodeValueAsInt(node, 2) ?? -1;
            result.B = GetNodeValueAsInt(node, 3) ?? -1;
            result.A = GetNodeValueAsCoord(node, 4) ?? -1.0;

            return result;
        }

        /// <summary>
        /// Creates the LibSymbol and fills it through LoadLibSymbolContent. The full name is kept
        /// as Name only for an SchV6Document; otherwise Name is the short name from the split.
        /// SymName is set only when SplitComponentName reports success, and for a non-SchV6Document
        /// a failed split can leave Name empty or unset.
        /// </summary>
        protected LibSymbol? CreateLibSymbol(EDIFNode node)
        {
            LibSymbol? result = null;
            string? symbolFullName;
            string? symbolName;

            node.CheckName("symbol");
            result = new LibSymbol(Document.Version, node.Tag);

            symbolFullName = GetNodeValueOrNull(node, 1);
            if (string.IsNullOrEmpty(symbolFullName))
                return null;

            // The discarded first output of the split is not needed here. The second output is the
            // same key LoadLibraryFromNode used for extendsList.
            if (StringUtils.SplitComponentName(symbolFullName, out _, out symbolName))
                result.SymName = symbolName;

            result.Name = (Document is SchV6Document) ? symbolFullName : symbolName;

            LoadLibSymbolContent(node, result);

            return result;
        }

        /// <summary>
        /// Fills an existing symbol from a symbol node and is also called on itself for each
        /// "extends" parent, writing into the same LibSymbol. Parent content is merged at the point
        /// where "extends" appears among the children. Scalar fields such as RefDes or Description
        /// that the child sets afterwards therefore overwrite the parent's, while drawings from
        /// both are added to the same list. Returns false only for a null symbol or an unnamed
        /// node.
        /// </summary>
        protected bool LoadLibSymbolContent(EDIFNode node, LibSymbol symbol)
        {
            node.CheckName("symbol");
            if (symbol == null)
                return false;

            string? symbolFullName = GetNodeValueOrNull(node, 1);
            if (string.IsNullOrEmpty(symbolFullName))
                return false;

            string? symbolName;
            // The short name computed here is the prefix that unit sub-symbols must start with.
            // When this call is running for a parent, it is the parent's name, so the parent's
            // sub-symbols resolve against their own prefix.
            StringUtils.SplitComponentName(symbolFullName, out _, out symbolName);

            // Starts from one unit and one alternate, so a symbol without numbered sub-symbols
            // still reports a single unit. The "symbol" branch below only raises these values.
            symbol.UnitCount = 1;
            symbol.NumAlternates = 1;

            node.IterateChilds(
                delegate (EDIFNode subNode, EDIFNode child)
                {
                    if (child.NameIs("pin_numbers"))
                    {
                        child.IterateValues(
                            delegate (EDIFNode subSubNode, string? value)
                            {
                                // Only the bare token "hide" has an effect. Without it the
                                // pin-number visibility keeps the value the LibSymbol already has.
                                if (value.Equals("hide"))
                                    symbol.ShowPinNumber = false;
                            }
                            );
                    }
                    else if (child.NameIs("pin_names"))
                    {
                        child.IterateValues(
                            delegate (EDIFNode subSubNode, string? value)
                            {
                                if (value.Equals("hide"))
                                    symbol.ShowPinName = false;
                            }
                            );

                        child.IterateChilds(
                            delegate (EDIFNode subSubNode, EDIFNode subChild)
                            {
                                // The pin-name offset is read in millimetres and stored in
                                // internal units, falling back to 0 when missing or not numeric.
                                if (subChild.NameIs("offset"))
                                    symbol.Offset = KiCadInternalUnitFromNodeOrDefault(subChild, 0);
                            }
                            );
                    }
                    else if (child.NameIs("power"))
                    {
                        symbol.PowerSymbol = true;
                    }
                    else if (child.NameIs("in_bom"))
                    {
                        // A missing or unreadable flag counts as true, so a library that omits
                        // in_bom or on_board keeps the symbol in the BOM and on the board.
                        symbol.IncludeInBom = KiCadBoolFromNodeOrDefault(child, true);
                    }
                    else if (child.NameIs("on_board"))
                    {
                        symbol.IncludeOnBoard = KiCadBoolFromNodeOrDefault(child, true);
                    }
                    else if (child.NameIs("extends"))
                    {
                        string extendedSymbol = GetNodeValue(child, 1);
                        if (!string.IsNullOrEmpty(extendedSymbol))
                        {
                            EDIFNode defNode;
                            // Looks the parent up under the name exactly as written in the
                            // "extends" value, so the value has to match a key stored by the first
                            // pass.
                            if (extendsList.TryGetValue(extendedSymbol, out defNode))
                            {
                                if (defNode.NameIs("symbol"))
                                {
                                    // If the parent node is already being expanded further up this
                                    // chain, the loop is reported and cut off. Without this check
                                    // a circular "extends" would recurse until the stack
                                    // overflows. The return leaves only this child's callback, and
                                    // the remaining children are still processed.
                                    if (!extendsInProgress.Add(defNode))
                                    {
                                        LogWarning($"Circular parent symbol definition {extendedSymbol} of symbol {symbol.Name}.");
                                        return;
                                    }
                                    try
                                    {
                                        LoadLibSymbolContent(defNode, symbol);
                                    }
                                    finally
                                    {
                                        // Removing the parent afterwards lets other symbols, and
                                        // later branches of the same symbol, extend it again
                                        // without being mistaken for a cycle.
                                        extendsInProgress.Remove(defNode);
                                    }
                                }
                            }
                            else
                            {
                                // An unknown parent is only a warning. The symbol keeps whatever
                                // the other children contribute.
                                LogWarning($"Cant determine parent symbol definition {extendedSymbol} of symbol {symbol.Name}.");
                                return;
                            }
                        }
                    }
                    else if (child.NameIs("property"))
                    {
                        LoadSymbolProperty(child, symbol);
                    }
                    else if (child.NameIs("symbol"))
                    {
                        int unit;
                        int convert;
                        // A nested symbol's name encodes its unit and alternate, for example
                        // "R_2_1" under "R". A name that cannot be resolved only produces a
                        // warning, and its drawings are still added with whatever numbers came
                        // back, which can be -1.
                        if (!ResolveUnitAndConvert(symbolName, GetNodeValueOrNull(child, 1), out unit, out convert))
                            LogWarning($"Improper symbol definition {child} of {node}.");

                        // The highest unit and alternate numbers seen across all sub-symbols
                        // become the symbol's counts.
                        if (unit > symbol.UnitCount)
                            symbol.UnitCount = unit;

                        if (convert > symbol.NumAlternates)
                            symbol.NumAlternates = convert;

                        child.IterateChilds(
                            delegate (EDIFNode subSubNode, EDIFNode subChild)
                            {
                                // Only these seven drawing kinds are accepted inside a unit
                                // sub-symbol, and each item is tagged with that sub-symbol's unit
                                // and alternate.
                                if (subChild.NameIn(new string[] { "arc", "bezier", "circle", "pin", "polyline", "rectangle", "text" }))
                                {
                                    SymDrawingBase? symDrawItem = LoadDrawItem(subChild);
                                    if (symDrawItem != null)
                                    {
                                        symDrawItem.UnitNumber = unit;
                                        symDrawItem.AlternateNumber = convert;
                                        if (symDrawItem is SymPin)
                                            (symDrawItem as SymPin).Owner = symbol;

                                        symbol.Drawings.Add(symDrawItem);
                                    }
                                }
                                else
                                {
                                    LogWarning($"Unknown child {child} of {node}.");
                                }
                            }
                            );
                    }
                    else if (child.NameIn(new string[] { "arc", "bezier", "circle", "pin", "polyline", "rectangle", "text" }))
                    {
                        // Drawings placed directly in the symbol, outside any unit sub-symbol, are
                        // assigned to unit 1 and alternate 1.
                        SymDrawingBase? symDrawItem = LoadDrawItem(child);
                        if (symDrawItem != null)
                        {
                            symDrawItem.UnitNumber = 1;
                            symDrawItem.AlternateNumber = 1;
                            if (symDrawItem is SymPin)
                                (symDrawItem as SymPin).Owner = symbol;

                            symbol.Drawings.Add(symDrawItem);
                        }
                    }
                    else
                    {
                        LogWarning($"Unknown child {child} of {node}.");
                    }
                }
            );

            return true;
        }

        /// <summary>
        /// Splits the suffix that follows the reference name into unit and convert. With reference
        /// "R" and name "R_2_1": the length check passes (5-1=4), ss is "2_1", and unit becomes 2
        /// and convert 1. If ss has no underscore, both stay -1 and the result is false. A
        /// non-numeric part parses to 0, because TryParse writes 0 on failure, and 0 still passes
        /// the final check.
        /// </summary>
        protected bool ResolveUnitAndConvert(string referenceName, string symbolName, out int unit, out int convert)
        {
            unit = -1;
            convert = -1;

            // The suffix must be at least four characters, enough for a separator plus "u_c" with
            // single digits. The name must also begin with the reference name.
            if (string.IsNullOrEmpty(symbolName) || string.IsNullOrEmpty(referenceName) || !symbolName.StartsWith(referenceName) || symbolName.Length - referenceName.Length < 4)
                return false;

            // The +1 skips the single separator character between the reference name and the unit
            // number.
            string ss = symbolName.Substring(referenceName.Length + 1);

            int separatorIdx = ss.IndexOf('_');
            if (separatorIdx != -1)
            {
                int.TryParse(ss.Substring(0, separatorIdx), out unit);
                int.TryParse(ss.Substring(separatorIdx + 1, ss.Length - separatorIdx - 1), out convert);
            }

            return (convert >= 0) && (unit >= 0);
        }

        /// <summary>
        /// Chooses the loader by node name. Any other name returns null, which the callers treat as
        /// "nothing to add".
        /// </summary>
        protected SymDrawingBase? LoadDrawItem(EDIFNode node)
        {
            SymDrawingBase? result = null;

            if (node.NameIs("rectangle"))
            {
                result = LoadRectangle(node);
            }
            else if (node.NameIs("arc"))
            {
                result = LoadArc(node);
            }
            else if (node.NameIs("pin"))
            {
                result = LoadPin(node);
            }
            else if (node.NameIs("text"))
            {
                result = LoadSymbolText(node);
            }
            else if (node.NameIs("polyline"))
            {
                result = LoadPolygon(node);
            }
            else if (node.NameIs("circle"))
            {
                result = LoadCircle(node);
            }
            else if (node.NameIs("bezier"))
            {
                result = LoadBezier(node);
            }

            return result;
        }

        /// <summary>
        /// Reads the corners from start and end. The stroke's width and line type are copied into
        /// PenSize and LineType, so the generic drawing properties agree with the stroke. When the
        /// stroke cannot be read, those properties keep their defaults.
        /// </summary>
        protected SymDrawingBase? LoadRectangle(EDIFNode node)
        {
            SymRectangle? result = null;

            if (node == null)
                return null;
            else
                node.CheckName("rectangle");

            result = new SymRectangle();

            node.IterateChilds(
                delegate (EDIFNode subNode, EDIFNode child)
                {
                    if (child.NameIs("start"))
                        result.P1 = KiCadPointFromNode(child);
                    else if (child.NameIs("end"))
                        result.P2 = KiCadPointFromNode(child);
                    else if (child.NameIs("stroke"))
                    {
                        result.Stroke = LoadStroke(child);
                        if (result.Stroke != null)
                        {
                            result.PenSize = result.Stroke.Width;
                            result.LineType = result.Stroke.Type;
                        }
                    }
                    else if (child.NameIs("fill"))
                        result.Fill = LoadFillType(child);
                    else
                    {
                        LogWarning($"Unknown child {child} of {node}.");
                    }
                }
                );

            return result;
        }

        /// <summary>
        /// The first value is the displayed string. Its location and its font and justification
        /// come from the at and effects children, and both are applied to the embedded Text object.
        /// </summary>
        protected SymDrawingBase? LoadSymbolText(EDIFNode node)
        {
            SymText? result = null;

            if (node == null)
                return null;
            else
                node.CheckName("text");

            if (node.ValueCount < 1)
                return null;

            result = new SymText(Document.Version);
            result.Text.Value = GetNodeValueOrNull(node, 1);

            node.IterateChilds(
                delegate (EDIFNode subNode, EDIFNode child)
                {
                    if (child.NameIs("at"))
                        LoadTextLocation(child, result.Text);
                    else if (child.NameIs("effects"))
                        LoadTextEffects(child, result.Text);
                    else
                    {
                        LogWarning($"Unknown child {child} of {node}.");
                    }
                }
                );

            return result;
        }

        /// <summary>
        /// The vertex count is kept equal to the number of parsed points, with 0 when the point
        /// list is missing. The stroke is mirrored into PenSize and LineType as for the other
        /// shapes.
        /// </summary>
        protected SymDrawingBase? LoadPolygon(EDIFNode node)
        {
            SymPolygon? result = null;

            if (node == null)
                return null;
            else
                node.CheckName("polyline");

            result = new SymPolygon();

            node.IterateChilds(
                delegate (EDIFNode subNode, EDIFNode child)
                {
                    if (child.NameIs("pts"))
                    {
                        result.Vertex = LoadPointList(child);
                        result.NumVertex = (result.Vertex != null) ? result.Vertex.Count : 0;
                    }
                    else if (child.NameIs("stroke"))
                    {
                        result.Stroke = LoadStroke(child);
                        if (result.Stroke != null)
                        {
                            result.PenSize = result.Stroke.Width;
                            result.LineType = result.Stroke.Type;
                        }
                    }
                    else if (child.NameIs("fill"))
                        result.Fill = LoadFillType(child);
                    else
                    {
                        LogWarning($"Unknown child {child} of {node}.");
                    }
                }
                );


            return result;
        }

        /// <summary>
        /// Accepts two forms: a three-point arc given by start, mid and end, and a radius block
        /// with a centre, a length and start and end angles. Whichever children are present are
        /// filled in.
        /// </summary>
        protected SymDrawingBase? LoadArc(EDIFNode node)
        {
            SymArc? result = null;

            if (node == null)
                return null;
            else
                node.CheckName("arc");

            result = new SymArc();

            node.IterateChilds(
                delegate (EDIFNode subNode, EDIFNode child)
                {
                    if (child.NameIs("start"))
                        result.Start = KiCadPointFromNode(child);
                    else if (child.NameIs("end"))
                        result.End = KiCadPointFromNode(child);
                    else if (child.NameIs("mid"))
                        result.Middle = KiCadPointFromNode(child);
                    else if (child.NameIs("radius"))
                    {
                        child.IterateChilds(
                            delegate (EDIFNode subSubNode, EDIFNode subChild)
                            {
                                if (subChild.NameIs("at"))
                                    result.Position = KiCadPointFromNode(subChild);
                                else if (subChild.NameIs("length"))
                                    result.Radius = KiCadInternalUnitFromNodeOrDefault(subChild, 0);
                                else if (subChild.NameIs("angles"))
                                {
                                    // Both angles are read only when the angles node has at least
                                    // two values, and an unparseable angle becomes 0.0. With a
                                    // single value the angles keep their defaults.
                                    if (subChild.ValueCount > 1)
                                    {
                                        result.ArcStart = GetNodeValueAsCoord(subChild, 1) ?? 0.0;
                                        result.ArcEnd = GetNodeValueAsCoord(subChild, 2) ?? 0.0;
                                    }

                                }
                                else
                                {
                                    LogWarning($"Unknown child {subChild} of {subNode}.");
                                }
                            }
                            );
                    }
                    else if (child.NameIs("stroke"))
                    {
                        result.Stroke = LoadStroke(child);
                        if (result.Stroke != null)
                        {
                            result.PenSize = result.Stroke.Width;
                            result.LineType = result.Stroke.Type;
                        }
                    }
                    else if (child.NameIs("fill"))
                        result.Fill = LoadFillType(child);
                    else
                    {
                        LogWarning($"Unknown child {child} of {node}.");
                    }
                }
                );

            return result;
        }

        /// <summary>
        /// Reads the centre as a point and the radius as a length converted to internal units. A
        /// missing radius gives 0.
        /// </summary>
        protected SymDrawingBase? LoadCircle(EDIFNode node)
        {
            SymCircle? result = null;


            if (node == null)
                return null;
            else
                node.CheckName("circle");

            result = new SymCircle();

            node.IterateChilds(
                delegate (EDIFNode subNode, EDIFNode child)
                {
                    if (child.NameIs("center"))
                        result.Position = KiCadPointFromNode(child);
                    else if (child.NameIs("radius"))
                        result.Radius = KiCadInternalUnitFromNodeOrDefault(child, 0);
                    else if (child.NameIs("stroke"))
                    {
                        result.Stroke = LoadStroke(child);
                        if (result.Stroke != null)
                        {
                            result.PenSize = result.Stroke.Width;
                            result.LineType = result.Stroke.Type;
                        }
                    }
                    else if (child.NameIs("fill"))
                        result.Fill = LoadFillType(child);
                    else
                    {
                        LogWarning($"Unknown child {child} of {node}.");
                    }
                }
                );

            return result;
        }

        /// <summary>
        /// Same layout as a polyline: control points come from pts, and NumVertex follows their
        /// count.
        /// </summary>
        protected SymDrawingBase? LoadBezier(EDIFNode node)
        {
            SymBezier? result = null;

            if (node == null)
                return null;
            else
                node.CheckName("bezier");

            result = new SymBezier();

            node.IterateChilds(
                delegate (EDIFNode subNode, EDIFNode child)
                {
                    if (child.NameIs("pts"))
                    {
                        result.Vertex = LoadPointList(child);
                        result.NumVertex = (result.Vertex is not null) ? result.Vertex.Count : 0;
                    }
                    else if (child.NameIs("stroke"))
                    {
                        result.Stroke = LoadStroke(child);
                        if (result.Stroke != null)
                        {
                            result.PenSize = result.Stroke.Width;
                            result.LineType = result.Stroke.Type;
                        }
                    }
                    else if (child.NameIs("fill"))
                        result.Fill = LoadFillType(child);
                    else
                    {
                        LogWarning($"Unknown child {child} of {node}.");
                    }
                }
                );

            return result;
        }

        /// <summary>
        /// Needs at least two values: the electrical type token and the graphic shape token, in
        /// that order, each converted by SymPin helpers. The Owner passed to the constructor is
        /// null here; the symbol loader sets it once it knows which symbol holds the pin.
        /// </summary>
        protected SymDrawingBase? LoadPin(EDIFNode node)
        {
            SymPin? result = null;

            if (node == null)
                return null;
            else
                node.CheckName("pin");

            if (node.ValueCount < 2)
                return null;

            result = new SymPin(null);

            result.Type = SymPin.PinTypeFromV6Token(GetNodeValueOrNull(node, 1));
            result.Shape = SymPin.PinShapeFromV6Token(GetNodeValueOrNull(node, 2));

            node.IterateChilds(
                delegate (EDIFNode subNode, EDIFNode child)
                {
                    if (child.NameIs("at"))
                    {
                        result.Pos = KiCadPointFromNode(child);
                        // The third value of "at" is the angle, read as an integer and defaulting
                        // to 0, and is converted to a pin orientation. The first two values give
                        // the position.
                        result.Orientation = SymPin.PinOrientFromV6IntToken(GetNodeValueAsInt(child, 3) ?? 0);
                    }
                    else if (child.NameIs("length"))
                        result.Length = KiCadInternalUnitFromNodeOrDefault(child, 0);
                    else if (child.NameIs("name"))
                    {
                        result.Name = GetNodeValue(child, 1);
                        // Font effects are parsed into a temporary text object only so that the
                        // font height can be copied into the pin's name size. The rest of those
                        // effects is discarded.
                        SchTextBase? nameText = LoadPinNameOrNumberTextEffects(child);
                        if (nameText != null)
                            result.SizeName = nameText.Height;
                    }
                    else if (child.NameIs("number"))
                    {
                        result.PinNumber = GetNodeValue(child, 1);
                        SchTextBase? numberText = LoadPinNameOrNumberTextEffects(child);
                        if (numberText != null)
                            result.SizeNum = numberText.Height;
                    }
                    else
                    {
                        LogWarning($"Unknown child {child} of {node}.");
                    }
                }
                );

            // A bare "hide" token directly on the pin expression makes the whole pin invisible.
            node.IterateValues(
                delegate (EDIFNode subSubNode, string? value)
                {
                    if (value.Equals("hide"))
                        result.Visible = false;
                }
                );

            return result;
        }

        /// <summary>
        /// Accepts only name or number nodes and returns a text object holding just the parsed
        /// effects, such as font size and justification. Position is not read.
        /// </summary>
        protected SchTextBase? LoadPinNameOrNumberTextEffects(EDIFNode node)
        {
            SchTextBase? result = null;

            if (node == null)
                return null;
            else
                node.CheckName(new string[] { "name", "number" });

            result = new SchTextBase(Document.Version);

            node.IterateChilds(
                delegate (EDIFNode subNode, EDIFNode child)
                {
                    if (child.NameIs("effects"))
                        LoadTextEffects(child, result);
                    else
                    {
                        LogWarning($"Unknown child {child} of {node}.");
                    }
                }
            );

            return result;
        }

        /// <summary>
        /// Returns FillType.None when the node is null or has no type. Among the type tokens, the
        /// last recognised one wins: background maps to BackgroundColor and outline to PenColor. A
        /// color child is accepted without a warning and is not read.
        /// </summary>
        protected FillType LoadFillType(EDIFNode node)
        {
            FillType result = FillType.None;

            if (node == null)
                return FillType.None;
            else
                node.CheckName("fill");

            node.IterateChilds(
                delegate (EDIFNode subNode, EDIFNode child)
                {
                    if (child.NameIs("type"))
                    {
                        child.IterateValues(
                            delegate (EDIFNode subSubNode, string? value)
                            {
                                if (value.Equals("background"))
                                    result = FillType.BackgroundColor;
                                else if (value.Equals("outline"))
                                    result = FillType.PenColor;
                                else if (value.Equals("none"))
                                    result = FillType.None;
                            }
                        );
                    }
                    else if (!child.NameIs("color"))
                    {
                        LogWarning($"Unknown child {child} of {node}.");
                    }
                }
                );

            return result;
        }

        /// <summary>
        /// Collects one point for each xy child. An xy with fewer than two values yields null from
        /// KiCadPointFromNode and is left out, so the list may hold fewer points than there are xy
        /// children.
        /// </summary>
        protected PtList? LoadPointList(EDIFNode node)
        {
            PtList? result = null;

            node.CheckName("pts");

            result = new PtList();

            node.IterateChilds(
                delegate (EDIFNode subNode, EDIFNode child)
                {
                    if (child.NameIs("xy"))
                    {
                        if (KiCadPointFromNode(child) != null)
                            result.Add(KiCadPointFromNode(child));
                    }
                    else
                    {
                        LogWarning($"Unknown child {child} of {node}.");
                    }
                }
                );

            return result;
        }

        /// <summary>
        /// Special property names fill the symbol's metadata: keywords, description, and the
        /// footprint filters split on single spaces. Two spaces in a row produce an empty entry.
        /// The property is then also stored by its id, even when it was one of the special names.
        /// ki_locked marks the symbol locked whatever its value.
        /// </summary>
        protected void LoadSymbolProperty(EDIFNode node, LibSymbol symbol)
        {
            SymField? prop;

            if ((node == null) || (symbol == null))
                return;
            else
                node.CheckName("property");

            if (node.ValueCount < 2)
                return;

            prop = LoadProperty(node);

            if (prop == null)
                return;

            if (prop.UserName == "ki_keywords")
                symbol.Keywords = prop.Value;
            else if (prop.UserName == "ki_description")
                symbol.Description = prop.Value;
            else if (prop.UserName == "ki_fp_filters")
                symbol.Footprints = prop.Value.Split(' ').ToList();
            else if (prop.UserName == "ki_locked")
                symbol.Locked = true;

            // Ids 0 to 3 fill the fixed fields: reference, value, footprint and documentation
            // link. Any other id, including a property with no id child, is appended to
            // UserFields.
            if (prop.Number == 0)
                symbol.RefDes = prop;
            else if (prop.Number == 1)
                symbol.Value = prop;
            else if (prop.Number == 2)
                symbol.PcbFootprint = prop;
            else if (prop.Number == 3)
                symbol.UserDocLink = prop;
            else
                symbol.UserFields.Add(prop);
        }

        /// <summary>
        /// The first two values are the property's name and text. The id, position and effects
        /// children are then applied. Number stays unset when there is no id child.
        /// </summary>
        protected SymField? LoadProperty(EDIFNode node)
        {
            SymField? result = null;

            node.CheckName("property");

            if (node.ValueCount < 2)
                return null;

            result = new SymField(Document.Version);

            result.UserName = GetNodeValue(node, 1);
            result.Value = GetNodeValue(node, 2);

            node.IterateChilds(
                delegate (EDIFNode subNode, EDIFNode child)
                {
                    if (child.NameIs("id"))
                        result.Number = GetNodeValueAsInt(child, 1);
                    else if (child.NameIs("at"))
                        LoadTextLocation(child, result);
                    else if (child.NameIs("effects"))
                        LoadTextEffects(child, result);
                    else
                    {
                        LogWarning($"Unknown child {child} of {node}.");
                    }
                }
            );

            return result;
        }

        /// <summary>
        /// Sets the position from the first two values and the orientation from the third, an angle
        /// in degrees that defaults to 0. The angle is converted with Convert.ToInt32, so 90.0
        /// becomes 90, and halves round to the nearest even number.
        /// </summary>
        protected void LoadTextLocation(EDIFNode node, SchTextBase text)
        {
            node.CheckName("at");

            if ((node == null) || (text == null))
                return;

            text.Pos = KiCadPointFromNode(node);
            text.SetOrientFromV6Token(Convert.ToInt32(GetNodeValueAsCoord(node, 3) ?? 0.0));
        }

        /// <summary>
        /// Applies font, justification and visibility to an existing text object, overwriting only
        /// the fields that appear. "hide" hides the text whether it comes as a bare value or as a
        /// child node.
        /// </summary>
        protected void LoadTextEffects(EDIFNode node, SchTextBase text)
        {
            node.CheckName("effects");

            if (text == null)
                return;

            node.IterateValues(
                delegate (EDIFNode subSubNode, string? value)
                {
                    if (value.Equals("hide"))
                        text.Hide = true;
                }
            );

            node.IterateChilds(
                delegate (EDIFNode subNode, EDIFNode child)
                {
                    if (child.NameIs("font"))
                    {
                        child.IterateChilds(
                            delegate (EDIFNode subSubNode, EDIFNode subChild)
                            {
                                // The size node carries height first and width second, in
                                // millimetres. Each is converted separately and falls back to 0
                                // when missing.
                                if (subChild.NameIs("size"))
                                {
                                    text.Height = KiCadInternalUnitFromNodeOrDefault(subChild, 0);
                                    text.Width = KiCadInternalUnitFromNodeOrDefault(subChild, 0, 2);
                                }
                                else if (subChild.NameIs("thickness"))
                                    text.Thickness = KiCadInternalUnitFromNodeOrDefault(subChild, 0);
                                else if (subChild.NameIs("bold"))
                                    text.Bold = true;
                                else if (subChild.NameIs("italic"))
                                    text.Italic = true;
                                else
                                {
                                    LogWarning($"Unknown child {subChild} of {subNode}.");
                                }
                            }
                        );
                    }
                    else if (child.NameIs("justify"))
                    {
                        child.IterateValues(
                            delegate (EDIFNode subSubNode, string? value)
                            {
                                // A token spelled "justify" is passed over without a warning. Each
                                // of the other tokens changes one alignment or the mirror flag, so
                                // "left bottom" sets both the horizontal and the vertical
                                // alignment.
                                if (!value.Equals("justify"))
                                {
                                    if (value.Equals("left"))
                                         text.HorizAlign = SchTextBase.HorizontalAlign.Left;
                                    else if (value.Equals("right"))
                                        text.HorizAlign = SchTextBase.HorizontalAlign.Right;
                                    else if (value.Equals("top"))
                                        text.VertAlign = SchTextBase.VerticalAlign.Top;
                                    else if (value.Equals("bottom"))
                                        text.VertAlign = SchTextBase.VerticalAlign.Bottom;
                                    else if (value.Equals("mirror"))
                                        text.Mirrored = true;
                                    else
                                    {
                                        LogWarning($"Unknown value {value} of {child}.");
                                    }
                                }
                            }
                        );
                    }
                    else if (child.NameIs("hide"))
                        text.Hide = true;
                    else
                    {
                        LogWarning($"Unknown child {child} of {node}.");
                    }
                }
            );
        }

        /// <summary>
        /// Reads the value at position idx (the first value by default) as millimetres and converts
        /// it with KiInternalUnit.IntFromMm. A null node, a missing value or a non-numeric value
        /// returns the given default instead.
        /// </summary>
        protected int KiCadInternalUnitFromNodeOrDefault(EDIFNode node, int @default = 0, int idx = 1)
        {
            if (node == null)
                return @default;

            double? mmVal = GetNodeValueAsCoord(node, idx);

            if (!mmVal.HasValue)
                return @default;

            return KiInternalUnit.IntFromMm(mmVal.Value);
        }

        /// <summary>
        /// Returns the default when the node is null or the value at idx is missing or not readable
        /// as a boolean.
        /// </summary>
        protected bool KiCadBoolFromNodeOrDefault(EDIFNode node, bool @default, int idx = 1)
        {
            if (node == null)
                return @default;

            bool? val = GetNodeValueAsBool(node, idx);

            if (!val.HasValue)
                return @default;

            return val.Value;
        }

        /// <summary>
        /// Needs at least two values, read as x and y in millimetres and converted to internal
        /// units. A non-numeric coordinate becomes 0 rather than failing. Further values, such as
        /// an angle at position 3, are ignored here and read by the callers that need them.
        /// </summary>
        protected Pt? KiCadPointFromNode(EDIFNode node)
        {
            if ((node == null) || (node.ValueCount < 2))
                return null;

            int x = KiCadInternalUnitFromNodeOrDefault(node, idx: 1);
            int y = KiCadInternalUnitFromNodeOrDefault(node, idx: 2);

            return new Pt(x, y);
        }
    }
}
