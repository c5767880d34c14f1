/*
 * Reads a KiCad board file into the PCBBoard document. LoadFromFile checks that the file exists
 * and that its first line starts with "(kicad_pcb", parses it with the EDIF loader, and passes the
 * "kicad_pcb" node to BuildDesign. BuildDesign walks that node's children in file order and sends
 * each one, by name, to a section loader or a primitive loader. These loaders fill shared state on
 * Board (layers, nets, net classes, PcbDefaults) and add primitives to a container. Nets, classes
 * and defaults are looked up during that same single pass, and project-file net classes are merged
 * only after it ends.
 */
using KiCadLib;
using KiCadLib.PCB;
using KiCadLib.SCH;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EDIF;
using SDKImporter.Common;
using Pt = KiCadLib.PCB.Pt;
using Arc = KiCadLib.PCB.Arc;

namespace SDKImporter.KiCad.PCB
{
    /// <summary>
    /// Board loader built on PCBDocumentLoader. IsBoard reports true, and every board-level
    /// structure is reached through the Board cast of the shared Document.
    /// </summary>
    class BoardLoader : PCBDocumentLoader
    {
        private const double ArcCalculationDelta = 0.001;

        /// <summary>
        /// Counter for the fake references given to footprints that have no Reference. The
        /// constructor sets it to 0, and each use reads the value and then increments it, so the
        /// first fake reference is "Un0" and the next is "Un1". The module and footprint branches
        /// share this one counter.
        /// </summary>
        private int UnnamedModulesCnt
        {
            get;
            set;
        }

        protected override bool IsBoard()
        {
            return true;
        }

        /// <summary>
        /// Casts the base Document on every access. A document that is not a PCBBoard makes this
        /// throw InvalidCastException, so every loader that touches Board depends on the
        /// constructor having received a board document.
        /// </summary>
        private PCBBoard Board
        {
            get
            {
                return (PCBBoard)Document;
            }
        }

        public BoardLoader(PCBDocument document) :
            base(document)
        {
            UnnamedModulesCnt = 0;
        }

        /// <summary>
        /// Turns loader progress into a 0..100 percentage before raising DoProgress. The division
        /// is done in float and then truncated by the int cast, so 250 of 1000 gives 25 and 999 of
        /// 1000 gives 99. MaxTag is pinned to 100 so that the base class reads LastProcessedTag as
        /// a percentage.
        /// </summary>
        public void LoadProggresHandler(object sender, SDKImporter.Common.ProgressEventArgs e)
        {
            LastProcessedTag = (int)((float)e.TotalProgressed / (float)e.TotalCount * 100);
            MaxTag = 100;
            DoProgress();
        }

        /// <summary>
        /// Returns false without throwing in two cases: the source file is missing, or an
        /// ImporterException occurs. A parse-stage failure shows a message box, while a build-stage
        /// failure only goes to the log. The progress handler is attached before parsing so that
        /// EDIFLoader reports through DoProgress.
        /// </summary>
        public override bool LoadFromFile()
        {
            EDIF.EDIFLoader ediLoader = new EDIF.EDIFLoader();
            ediLoader.OnProgress += LoadProggresHandler;
            EDIFNode rootNode;

            if (!File.Exists(Document.SrcFileName))
            {
                LogError(string.Format("Document {0} doesn't exists", Document.SrcFileName));
                return false;
            }

            try
            {
                // The reader is opened only to peek at the first line, with byte-order-mark
                // detection enabled so that an encoding marker does not hide the text. It is
                // disposed before the full parse opens the file again.
                using (StreamReader reader = new StreamReader(Document.SrcFileName, true))
                {
                    String firstLine = reader.ReadLine();
                    // A file that is empty (ReadLine returns null) or whose first line has
                    // anything before "(kicad_pcb", including leading whitespace, is rejected here
                    // before any parsing is done.
                    if (firstLine == null || !firstLine.StartsWith("(kicad_pcb"))
                    {
                        throw new KiCadException("'kicad_pcb' node not found in document.");
                    }
                }

                // A fresh root node receives the parsed tree. The "kicad_pcb" node is then
                // searched for among this root's children, not taken as the root itself.
                rootNode = new EDIF.EDIFNode();
                ediLoader.LoadFromFile(Document.SrcFileName, rootNode);
            }
            catch (SDKImporter.Common.ImporterException ex)
            {
                MessageBox.Show("Document loading error.\nFile : " +
                                Document.SrcFileName + "\n" + ex.Message);
                rootNode = null;
                return false;
            }

            try
            {
                EDIFNode designNode = GetNodeChildByName(rootNode, "kicad_pcb");
                if (designNode == null)
                {
                    throw new KiCadException("'kicad_pcb' node not found in document.");
                }
                // RootNode is assigned only after the "kicad_pcb" child has been found, so a
                // document without that node leaves RootNode untouched.
                RootNode = rootNode;
                BuildDesign(designNode);
            }
            catch (SDKImporter.Common.ImporterException ex)
            {
                LogError(string.Format("Document building critical error\n File : {0}\n {1}", Document.SrcFileName, ex.Message));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the board in one forward pass over the top-level nodes. Each child is loaded as
        /// soon as it is reached, so anything it looks up (a layer by name, a net by id, a net by
        /// name) must already have been created by an earlier child.
        /// </summary>
        private void BuildDesign(EDIFNode designNode)
        {
            designNode.CheckName("kicad_pcb");

            // Children are handled in file order. Unknown names only produce a warning, and
            // "target" nodes are skipped on purpose, so one odd node never stops the rest of the
            // board from loading.
            designNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("version"))
                {
                    Document.Version = child.GetValue(1);
                }
                else if (child.NameIs("host"))
                {
                    Document.Host = child.GetValue(1);
                }
                else if (child.NameIs("generator"))
                {
                    // for backward compatibility
                    Document.Host = child.GetValue(1);
                }
                else if (child.NameIs("paper"))
                {
                    Document.Paper = child.GetValue(1);
                }
                else if (child.NameIs("general"))
                {
                    LoadGeneralSection(child);
                }
                else if (child.NameIs("page"))
                {
                    LoadPageSection(child);
                }
                else if (child.NameIs("title_block"))
                {
                    LoadTitleBlockSection(child);
                }
                else if (child.NameIs("layers"))
                {
                    LoadLayersSection(child);
                }
                else if (child.NameIs("setup"))
                {
                    LoadSetupSection(child);
                }
                else if (child.NameIs("net"))
                {
                    LoadNet(child);
                }
                else if (child.NameIs("net_class"))
                {
                    LoadNetClass(child);
                }
                else if (child.NameIs("module"))
                {
                    // Footprints from a "module" node get a fake "UnN" reference when theirs is
                    // empty. They are added to the board container only if a position was loaded;
                    // a footprint without Pt is logged as an error and dropped.
                    PCBComponent module = LoadModule(child);

                    // Example: two modules with no reference become Un0 and Un1. Because the
                    // counter is shared, a module followed by a footprint also becomes Un0 and
                    // Un1.
                    if (string.IsNullOrEmpty(module.Reference))
                    {
                        module.Reference = string.Format("Un{0}", UnnamedModulesCnt++);
                        LogWarning(string.Format("Module with empty Reference found; fake reference'{0}' generated for module {1}.", module.Reference, child));
                    }

                    if (module.Pt != null)
                    {
                        Board.Container.AddPrimitive(module);
                    }
                    else
                    {
                        LogError(string.Format("Cannot import {0}.", module));
                    }
                }
                else if (child.NameIs("footprint"))
                {
                    // Same handling as the "module" branch, but the component is built by
                    // LoadFootprint, so both node spellings end up in the board container the same
                    // way.
                    PCBComponent module = LoadFootprint(child);

                    if (string.IsNullOrEmpty(module.Reference))
                    {
                        module.Reference = string.Format("Un{0}", UnnamedModulesCnt++);
                        LogWarning(string.Format("Module with empty Reference found; fake reference'{0}' generated for module {1}.", module.Reference, child));
                    }

                    if (module.Pt != null)
                    {
                        Board.Container.AddPrimitive(module);
                    }
                    else
                    {
                        LogError(string.Format("Cannot import {0}.", module));
                    }
                }
                else if (child.NameIs("gr_text"))
                {
                    // Top-level graphics are added straight to the board container. The same
                    // loaders also accept a footprint container, which is how LoadGraphicsRect
                    // tells board shapes from footprint shapes.
                    LoadGraphicsText(child, Board.Container);
                }
                else if (child.NameIs("gr_line"))
                {
                    LoadGraphicsLine(child, Board.Container);
                }
                else if (child.NameIs("gr_circle"))
                {
                    LoadGraphicsCircle(child, Board.Container);
                }
                else if (child.NameIs("gr_arc"))
                {
                    LoadGraphicsArc(child, Board.Container);
                }
                else if (child.NameIs("gr_rect"))
                {
                    LoadGraphicsRect(child, Board.Container);
                }
                else if (child.NameIs("gr_poly"))
                {
                    LoadGraphicsPolygon(child, Board.Container);
                }
                else if (child.NameIs("dimension"))
                {
                    LoadDimension(child, Board.Container);
                }
                else if (child.NameIs("segment"))
                {
                    // Copper tracks ("segment" and "arc") and vias resolve their net by numeric id
                    // from Board.Nets, so they only get a net when the matching "net" node came
                    // earlier in the file.
                    LoadSegment(child, Board.Container);
                }
                else if (child.NameIs("arc"))
                {
                    LoadArc(child, Board.Container);
                }
                else if (child.NameIs("via"))
                {
                    LoadVia(child, Board.Container);
                }
                else if (child.NameIs("zone"))
                {
                    // Zones look up their net by id when they are loaded, and they store net_name
                    // separately, so the name survives even when the id lookup fails.
                    LoadZone(child, Board.Container);
                }
                else if (child.NameIs("group"))
                {
                    LoadGroup(child, Board.Container);
                }
                else if (child.NameIs("target"))
                {
                    // ignore
                }
                else
                {
                    LogWarning(string.Format("Unknown child '{0}' of '{1}'.", child, node));
                }

                // NodeProcessed runs for every top-level child, including ignored and unknown
                // ones, so progress tracking counts every node.
                NodeProcessed(child);
            });

            // Runs after the whole pass, so all in-file nets and net classes already exist.
            // Project-file classes therefore only fill gaps: the pattern and default assignments
            // skip nets that already have a class.
            LoadNetClassesFromProV6Document();

            // Old file versions still load completely. This only logs the support message
            // afterwards and records it as an error.
            if (IsVersion2or3())
            {
                string desc = "KiCad Pcb file version '" + Document.Version + "' is not officially supported, import results can be unexpected.";
                ImporterUtils.WriteSupportMessage(Document.SrcFileName, false, 1, Document.Version, "4.0", desc);
                LogError(desc);
            }
        }

        /// <summary>
        /// Reads the "general" summary. Thickness is stored as a coordinate and the counts are
        /// stored as integers on Document; links, no_connects and area are ignored on purpose, and
        /// any other child gives a warning.
        /// </summary>
        protected void LoadGeneralSection(EDIFNode generalSection)
        {
            generalSection.CheckName("general");

            generalSection.IterateChilds((node, child) =>
            {
                if (child.NameIs("links"))
                {
                    // ignore
                }
                else if (child.NameIs("no_connects"))
                {
                    // ignore
                }
                else if (child.NameIs("area"))
                {
                    // ignore
                }
                else if (child.NameIs("thickness"))
                {
                    Document.Thickness = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("drawings"))
                {
                    Document.DrawingsCnt = GetNodeValueAsInt(child, 1);
                }
                else if (child.NameIs("tracks"))
                {
                    Document.TracksCnt = GetNodeValueAsInt(child, 1);
                }
                else if (child.NameIs("zones"))
                {
                    Document.ZonesCnt = GetNodeValueAsInt(child, 1);
                }
                else if (child.NameIs("modules"))
                {
                    Document.ModulesCnt = GetNodeValueAsInt(child, 1);
                }
                else if (child.NameIs("nets"))
                {
                    Document.NetsCnt = GetNodeValueAsInt(child, 1);
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });
        }

        protected void LoadPageSection(EDIFNode pageSection)
        {
            pageSection.CheckName("page");
        }

        protected void LoadTitleBlockSection(EDIFNode pageSection)
        {
            pageSection.CheckName("title_block");
        }

        /// <summary>
        /// Each layer entry carries its number as value 0 (the entry's own name) and its name and
        /// type as values 1 and 2. For example, an entry whose values are 0, a name and a type
        /// becomes BuildLayer(0, name, type). Entries with fewer than three values are skipped
        /// without a warning.
        /// </summary>
        protected void LoadLayersSection(EDIFNode layersSection)
        {
            layersSection.CheckName("layers");

            layersSection.IterateChilds((node, child) =>
            {
                if (child.ValueCount >= 3)
                {
                    BuildLayer(GetNodeValueAsInt(child, 0), child.GetValue(1), child.GetValue(2));
                }
            });
        }

        /// <summary>
        /// Fills Board.PcbDefaults from the setup section. These values are read later as
        /// fallbacks, for example by LoadVia when a via has no size or drill of its own. Setup
        /// children that appear after the vias in the file would not reach them, because each via
        /// is built as soon as it is read.
        /// </summary>
        protected void LoadSetupSection(EDIFNode setupSection)
        {
            setupSection.CheckName("setup");

            setupSection.IterateChilds((node, child) =>
            {
                if (child.NameIs("stackup"))
                {
                    // ignore
                }
                else if (child.NameIs("last_trace_width"))
                {
                    Board.PcbDefaults.LastTraceWidth = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("user_trace_width"))
                {
                    // ignore
                }
                else if (child.NameIs("trace_clearance"))
                {
                    Board.PcbDefaults.TraceClearence = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("zone_clearance"))
                {
                    Board.PcbDefaults.ZoneClearance = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("zone_45_only"))
                {
                    Board.PcbDefaults.Zone45Only = GetNodeValueAsBool(child, 1);
                }
                else if (child.NameIs("trace_min"))
                {
                    Board.PcbDefaults.TraceMin = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("via_size"))
                {
                    Board.PcbDefaults.ViaSize = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("via_drill"))
                {
                    Board.PcbDefaults.ViaDrill = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("via_min_size"))
                {
                    Board.PcbDefaults.ViaMinSize = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("via_min_drill"))
                {
                    Board.PcbDefaults.ViaMinDrill = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("user_via"))
                {
                    // ignore
                }
                else if (child.NameIs("uvia_size"))
                {
                    Board.PcbDefaults.UviaSize = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("uvia_drill"))
                {
                    Board.PcbDefaults.UviaDrill = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("uvias_allowed"))
                {
                    Board.PcbDefaults.UviasAllowed = GetNodeValueAsBool(child, 1);
                }
                else if (child.NameIs("uvia_min_size"))
                {
                    Board.PcbDefaults.UviaMinSize = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("uvia_min_drill"))
                {
                    Board.PcbDefaults.UviaMinDrill = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("via_min_drill"))
                {
                    Board.PcbDefaults.ViaMinDrill = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("edge_width"))
                {
                    Board.PcbDefaults.EdgeWidth = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("segment_width"))
                {
                    Board.PcbDefaults.SegmentWidth = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("pcb_text_width"))
                {
                    Board.PcbDefaults.PcbTextWidth = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("pcb_text_size"))
                {
                    Board.PcbDefaults.PcbTextSize = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("mod_edge_width"))
                {
                    Board.PcbDefaults.ModEdgeWidth = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("mod_text_size"))
                {
                    Board.PcbDefaults.ModTextSize = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("mod_text_width"))
                {
                    Board.PcbDefaults.ModTextWidth = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("pad_size"))
                {
                    // Needs both an X and a Y value. A pad_size with fewer than three values
                    // leaves both defaults unchanged instead of setting only one of them.
                    if (child.ValueCount >= 3)
                    {
                        Board.PcbDefaults.PadSizeX = GetNodeValueAsCoord(child, 1);
                        Board.PcbDefaults.PadSizeY = GetNodeValueAsCoord(child, 2);
                    }
                }
                else if (child.NameIs("pad_drill"))
                {
                    Board.PcbDefaults.PadDrill = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("pad_to_mask_clearance"))
                {
                    Board.PcbDefaults.PadToMaskClearance = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("pad_to_paste_clearance"))
                {
                    Board.PcbDefaults.PadToPasteClearance = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("solder_mask_min_width"))
                {
                    Board.PcbDefaults.SolderMaskMinWidth = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("grid_origin"))
                {
                    // The grid origin is stored as a Pt built from the node's coordinate values,
                    // the same way positions are built elsewhere.
                    Board.PcbDefaults.GridOrgin = ConstructPtFromNode(child);
                }
                else if (child.NameIs("aux_axis_origin"))
                {
                    // ignore
                }
                else if (child.NameIs("visible_elements"))
                {
                    // ignore
                }
                else if (child.NameIs("pcbplotparams"))
                {
                    // ignore
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });
        }

        /// <summary>
        /// A net node must have exactly three values: the name, the numeric id and the net name.
        /// For example, a node with id 3 and name "GND" is registered as Nets.Add("GND", 3). Any
        /// other value count, or a null id or name, logs an error and adds nothing.
        /// </summary>
        private void LoadNet(EDIFNode netNode)
        {
            netNode.CheckName("net");

            // validate
            if (netNode.ValueCount != 3)
            {
                LogError("Cannot build net.");
                return;
            }

            int? netId = GetNodeValueAsInt(netNode, 1);
            string netName = GetNodeValue(netNode, 2);
            if (netName == null || netId == null)
            {
                LogError("Cannot build net because name not found.");
                return;
            }

            Board.Nets.Add(netName, netId.Value);
        }

        /// <summary>
        /// Handles a net_class written in the board file. Value 1 is the class name used to
        /// register it, and value 2 is its caption. Its add_net children link nets by name, so only
        /// nets whose "net" node came earlier in the file are found; names that are not found are
        /// skipped without a warning.
        /// </summary>
        private void LoadNetClass(EDIFNode netClassNode)
        {
            netClassNode.CheckName("net_class");

            // validate
            if (netClassNode.ValueCount < 3)
            {
                LogWarning(string.Format("Incorrect netclass  definition: {0} .", netClassNode));
                return;
            }

            PCBNetClass netClass = Board.NetClasses.Add(GetNodeValue(netClassNode, 1));
            netClass.Caption = GetNodeValue(netClassNode, 2);

            netClassNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("clearance"))
                {
                    netClass.Clearence = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("trace_width"))
                {
                    netClass.TraceWidth = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("via_dia"))
                {
                    netClass.ViaDia = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("via_drill"))
                {
                    netClass.ViaDrill = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("uvia_dia"))
                {
                    netClass.UviaDia = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("uvia_drill"))
                {
                    netClass.UviaDrill = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("diff_pair_width"))
                {
                    netClass.DiffPairWidth = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("diff_pair_gap"))
                {
                    netClass.DiffPairGap = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("add_net"))
                {
                    PCBNet net = Board.Nets.FindNetByName(GetNodeValue(child, 1));
                    if (net != null)
                    {
                        // The link is recorded in both directions, so the class lists the net id
                        // and the net points back at the class. Both ProV6 assignment steps later
                        // test net.NetClass to decide whether a net is still unassigned.
                        netClass.NetIds.Add(net.Id);
                        net.NetClass = netClass;
                    }
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });
        }

        /// <summary>
        /// Builds a Text from a gr_text node, or from the text inside a dimension. The Text object
        /// is always returned, but a PCBText primitive is added only when the layer resolves and a
        /// container is given; passing a null container keeps the text out of any container.
        /// </summary>
        private Text LoadGraphicsText(EDIFNode textNode, PCBContainer container)
        {
            textNode.CheckName("gr_text");
            PCBBoardLayer layer = null;
            string layerName = string.Empty;
            Text text = new Text();

            string t = GetNodeValue(textNode, 1);
            // Turns the two-character escape "\n" in the file into a real newline, so a stored
            // "A\nB" becomes two lines of text.
            text.String = t.Replace("\\n", "\n");

            textNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("at"))
                {
                    text.Pt = ConstructPtFromNode(child);
                    // An "at" node holds x and y at values 1 and 2. A fourth value, at index 3, is
                    // taken as the rotation, so a node with values x, y and 90 gives a TextAngle
                    // of 90.
                    if (child.ValueCount > 3)
                    {
                        //Angle maybe
                        text.TextAngle = GetNodeValueAsCoord(child, 3);
                    }
                }
                else if (child.NameIs("layer"))
                {
                    layerName = GetNodeChildValue(textNode, "layer", 1);
                }
                else if (child.NameIs("effects"))
                {
                    ConstructTextEffectsFromNode(child, text);
                }
                else if (child.NameIs("tstamp"))
                {
                    // ignore
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            if (layerName != null)
            {
                layer = (PCBBoardLayer)Board.Layers.GetByName(layerName);
            }

            // A text whose layer is not found is not logged here. It is just left out of the
            // container, while the caller still gets the Text back.
            if (layer != null)
            {
                PCBText pcbText = new PCBText(layer, textNode.Tag);
                pcbText.Text = text;
                if (container != null)
                {
                    container.AddPrimitive(pcbText);
                }
            }

            return text;
        }

        /// <summary>
        /// Builds a board line from start and end points. If TryFindAndExpandLineByPoint returns an
        /// existing line, that line is returned and no new primitive is added; otherwise a new
        /// two-vertex PCBLine is added to the container.
        /// </summary>
        protected PCBLine LoadGraphicsLine(EDIFNode linenode, PCBContainer container)
        {
            linenode.CheckName("gr_line");
            PCBBoardLayer boardLayer = null;
            Pt startPt = null;
            Pt endPt = null;
            double? width = null;

            linenode.IterateChilds((node, child) =>
            {
                if (child.NameIs("layer"))
                {
                    boardLayer = (PCBBoardLayer)Board.Layers.GetByName(GetNodeValue(child, 1));
                }
                else if (child.NameIs("width"))
                {
                    width = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("start"))
                {
                    startPt = ConstructPtFromNode(child);
                }
                else if (child.NameIs("end"))
                {
                    endPt = ConstructPtFromNode(child);
                }
                else if (child.NameIs("tstamp"))
                {
                    // ignore
                }
                else if (child.NameIs("angle"))
                {
                    // ignore
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            // A missing layer is logged as an error and missing endpoints as a warning. In both
            // cases the method returns null and adds nothing.
            if (boardLayer == null)
            {
                LogError(string.Format("Cannot build line from node '{0}' because layer is undefined.", linenode));
                return null;
            }

            if (startPt == null || endPt == null)
            {
                LogWarning(string.Format("Cannot construct point from node: {0}", linenode));
                return null;
            }

            // The line width is stored on each endpoint rather than on the line object, so both
            // vertices carry the same width.
            if (width != null)
            {
                startPt.Width = width;
                endPt.Width = width;
            }

            PCBLine line = TryFindAndExpandLineByPoint(startPt, endPt, boardLayer, container);
            if (line == null)
            {
                line = new PCBLine(boardLayer, linenode.Tag);
                line.Line.Vertices.Add(startPt);
                line.Line.Vertices.Add(endPt);
                container.AddPrimitive(line);
            }

            return line;
        }

        protected PCBCircle LoadGraphicsCircle(EDIFNode node, PCBContainer container)
        {
            node.CheckName("gr_circle");
            return LoadCircle(node, container);
        }

        /// <summary>
        /// The layer is read from the first "layer" child before any geometry is built, so an arc
        /// on an unknown layer is rejected without calling CreateArc.
        /// </summary>
        protected PCBLine LoadGraphicsArc(EDIFNode arcNode, PCBContainer container)
        {
            arcNode.CheckName("gr_arc");
            PCBBoardLayer boardLayer = (PCBBoardLayer)Board.Layers.GetByName(GetNodeValue(arcNode.FindChildrenByName("layer").FirstOrDefault(), 1));
            if (boardLayer == null)
            {
                LogError(string.Format("Cannot build line from node '{0}' because layer is undefined.", arcNode));
                return null;
            }

            Arc arc = CreateArc(arcNode);
            if (arc == null)
            {
                LogError(string.Format("Cannot build arc from node '{0}'.", arcNode));
                return null;
            }

            // As with straight lines, an existing line returned by TryFindAndExpandLineByArc is
            // reused; only when it returns null is a new single-arc PCBLine created and added.
            PCBLine line = TryFindAndExpandLineByArc(arc, boardLayer, container);
            if (line == null)
            {
                line = new PCBLine(boardLayer, arcNode.Tag);
                line.Line.Vertices.Add(arc);
                container.AddPrimitive(line);
            }

            return line;
        }

        /// <summary>
        /// Builds a rectangle as a closed five-vertex outline from its two corner points. A fill
        /// value of exactly "solid" sets Fill; any other fill value leaves it false.
        /// </summary>
        protected PCBRect LoadGraphicsRect(EDIFNode rectNode, PCBContainer container)
        {
            rectNode.CheckName("gr_rect");
            PCBBoardLayer boardLayer = null;
            Pt startPoint = null;
            Pt endPoint = null;
            double? width = null;
            string timeStamp = string.Empty;
            bool fill = false;

            rectNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("layer"))
                {
                    boardLayer = (PCBBoardLayer)Document.Layers.GetByName(GetNodeValue(child, 1));
                }
                else if (child.NameIs("width"))
                {
                    width = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("start"))
                {
                    startPoint = ConstructPtFromNode(child);
                }
                else if (child.NameIs("end"))
                {
                    endPoint = ConstructPtFromNode(child);
                }
                else if (child.NameIs("tstamp"))
                {
                    timeStamp = GetNodeValue(child, 1);
                }
                else if (child.NameIs("fill"))
                {
                    if (GetNodeValue(child, 1).Equals("solid"))
                    {
                        fill = true;
                    }
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            if (boardLayer == null)
            {
                LogError(string.Format("Cannot build rect from node '{0}' because layer is undefined.", rectNode));
                return null;
            }

            if (startPoint == null || endPoint == null)
            {
                LogWarning(string.Format("Cannot construct rect from node: {0}", rectNode));
                return null;
            }

            // Example: start (0,0) and end (10,5) give the vertices (0,0), (0,5), (10,5), (10,0)
            // and back to (0,0). Every vertex carries the same width, which may be null.
            PCBRect rect = new PCBRect(boardLayer, rectNode.Tag);
            rect.TimeStamp = timeStamp;
            rect.Fill = fill;
            Pt pt;

            // Top left
            pt = new Pt(startPoint.X, startPoint.Y);
            pt.Width = width;
            rect.Line.Vertices.Add(pt);

            // Bottom left
            pt = new Pt(startPoint.X, endPoint.Y);
            pt.Width = width;
            rect.Line.Vertices.Add(pt);

            // Bottom right
            pt = new Pt(endPoint.X, endPoint.Y);
            pt.Width = width;
            rect.Line.Vertices.Add(pt);

            // Top right
            pt = new Pt(endPoint.X, startPoint.Y);
            pt.Width = width;
            rect.Line.Vertices.Add(pt);

            // Closed by returning to Top left
            pt = new Pt(startPoint.X, startPoint.Y);
            pt.Width = width;
            rect.Line.Vertices.Add(pt);

            // This branch is taken only when the container is a footprint and the layer is the
            // non-conductive edge-cuts layer. Such a rectangle goes to the document container
            // instead of the footprint.
            if (container as PCBComponent is PCBComponent module
                && boardLayer is PCBNonConductiveLayer board_layer
                && board_layer.LayerType == NonConductiveLayerType.EDGE_CUTS)
            {
                // Edge cuts drawn inside a footprint are placed on the board container instead,
                // rotated and moved to the footprint's position.
                Document.Container.AddPrimitive(rect);
                // Rotation about the origin is done before the move, because the points are still
                // in footprint-local coordinates. Example: with no angle set, the local point
                // (1,2) on a footprint at (10,20) ends up at (11,22).
                if (rect.Line is Line)
                {
                    if (module.Angle is double moduleRotation)
                    {
                        rect.Line.RotateAboutPoint(new Pt(0, 0), moduleRotation);
                    }

                    if (module.Pt is Pt modulePosition)
                    {
                        rect.Line.MoveBy(modulePosition.X, modulePosition.Y);
                    }
                }
                return rect;
            }

            container.AddPrimitive(rect);

            return rect;
        }

        /// <summary>
        /// The dimension starts with no layer, which is filled in if a layer child is found. It is
        /// added to the container whether or not that layer resolved, unlike lines and rects, which
        /// are rejected without a layer.
        /// </summary>
        protected void LoadDimension(EDIFNode dimensionNode, PCBContainer container)
        {
            dimensionNode.CheckName("dimension");

            PCBDimension dimension = new PCBDimension(null, dimensionNode.Tag);

            dimensionNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("layer"))
                {
                    dimension.Layer = (PCBBoardLayer)Board.Layers.GetByName(GetNodeValue(child, 1));
                }
                else if (child.NameIs("width"))
                {
                    dimension.Width = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("gr_text"))
                {
                    // The nested text is loaded with a null container, so it is kept only on the
                    // dimension and never added as a separate board text.
                    dimension.Text = LoadGraphicsText(child, null);
                }
                else if (child.NameIs("feature1"))
                {
                    dimension.Feature1 = CreateLineFromPoints(child);
                }
                else if (child.NameIs("feature2"))
                {
                    dimension.Feature2 = CreateLineFromPoints(child);
                }
                else if (child.NameIs("crossbar"))
                {
                    dimension.Crossbar = CreateLineFromPoints(child);
                }
                else if (child.NameIs("arrow1a"))
                {
                    dimension.Arrow1a = CreateLineFromPoints(child);
                }
                else if (child.NameIs("arrow1b"))
                {
                    dimension.Arrow1b = CreateLineFromPoints(child);
                }
                else if (child.NameIs("arrow2a"))
                {
                    dimension.Arrow2a = CreateLineFromPoints(child);
                }
                else if (child.NameIs("arrow2b"))
                {
                    dimension.Arrow2b = CreateLineFromPoints(child);
                }
                else if (child.NameIs("type"))
                {
                    dimension.Type = GetNodeValue(child, 1);
                }
                else if (child.NameIs("height"))
                {
                    dimension.Height = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("tstamp"))
                {
                    dimension.TimeStamp = GetNodeValue(child, 1);
                }
                else if (child.NameIs("pts"))
                {
                    // The "pts" list replaces any earlier Pts line, so when several "pts" children
                    // appear, only the last one is kept.
                    dimension.Pts = new Line();
                    FillPointListFromNode(child, dimension.Pts.Vertices);
                }
                else if (child.NameIs("format"))
                {
                    dimension.Format = CreateDimensionFormat(child);
                }
                else if (child.NameIs("style"))
                {
                    dimension.Style = CreateDimensionStyle(child);
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }
            });

            container.AddPrimitive(dimension);
        }

        /// <summary>
        /// Collects the points of every "pts" child into one Line. A node without such children
        /// returns an empty Line instead of null, so dimension parts are never null once their node
        /// was present.
        /// </summary>
        protected Line CreateLineFromPoints(EDIFNode pointListNode)
        {
            Line line = new Line();

            pointListNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("pts"))
                {
                    FillPointListFromNode(child, line.Vertices);
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            return line;
        }

        /// <summary>
        /// Units and units_format are raw integers cast straight to the enum types, and a cast like
        /// this does not check the range. If GetNodeValueAsInt returns null, .Value throws
        /// InvalidOperationException.
        /// </summary>
        protected PcbDimensionFormat CreateDimensionFormat(EDIFNode formatNode)
        {
            formatNode.CheckName("format");

            PcbDimensionFormat format = new PcbDimensionFormat();

            formatNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("units"))
                {
                    format.Units = (PcbDimensionFormat.UnitsType)GetNodeValueAsInt(child, 1).Value;
                }
                else if (child.NameIs("prefix"))
                {
                    format.Prefix = GetNodeValue(child, 1);
                }
                else if (child.NameIs("suffix"))
                {
                    format.Suffix = GetNodeValue(child, 1);
                }
                else if (child.NameIs("units_format"))
                {
                    format.Format = (PcbDimensionFormat.UnitFormatType)GetNodeValueAsInt(child, 1).Value;
                }
                else if (child.NameIs("precision"))
                {
                    format.Precision = GetNodeValueAsInt(child, 1);
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }
            });

            return format;
        }

        protected PcbDimensionStyle CreateDimensionStyle(EDIFNode styleNode)
        {
            styleNode.CheckName("style");

            PcbDimensionStyle style = new PcbDimensionStyle();

            styleNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("thickness"))
                {
                    style.Thickness = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("arrow_length"))
                {
                    style.ArrowLength = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("text_position_mode"))
                {
                    style.TextPositionMode = GetNodeValueAsInt(child, 1);
                }
                else if (child.NameIs("extension_height"))
                {
                    style.ExtensionHeight = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("extension_offset"))
                {
                    style.ExtensionOffset = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("keep_text_aligned"))
                {
                    // keep_text_aligned is a flag: its presence alone sets true, and any values on
                    // it are ignored.
                    style.KeepTextAligned = true;
                }
                else
                {
                    LogWarning($"Unknown child {child} of {node}.");
                }
            });

            return style;
        }

        /// <summary>
        /// Builds a straight copper track. It needs a layer and both endpoints. The net is resolved
        /// by id from nets already loaded, and a segment without a net is still added, with only a
        /// warning logged.
        /// </summary>
        protected PCBLine LoadSegment(EDIFNode segmentNode, PCBContainer container)
        {
            segmentNode.CheckName("segment");
            PCBBoardLayer boardLayer = null;
            Pt startPt = null;
            Pt endPt = null;
            double? width = null;
            PCBNet net = null;

            segmentNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("layer"))
                {
                    boardLayer = (PCBBoardLayer)Board.Layers.GetByName(GetNodeValue(child, 1));
                }
                else if (child.NameIs("width"))
                {
                    width = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("start"))
                {
                    startPt = ConstructPtFromNode(child);
                }
                else if (child.NameIs("end"))
                {
                    endPt = ConstructPtFromNode(child);
                }
                else if (child.NameIs("net"))
                {
                    int? netId = GetNodeValueAsInt(child, 1);
                    if (netId != null)
                    {
                        net = Board.Nets.FindNetById(netId.Value);
                    }
                }
                else if (child.NameIs("status"))
                {
                    // ignore
                }
                else if (child.NameIs("tstamp"))
                {
                    // ignore
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            if (boardLayer == null)
            {
                LogError(string.Format("Cannot construct segment from node '{0}' because layer is undefined.", segmentNode));
                return null;
            }

            if (startPt == null || endPt == null)
            {
                LogWarning(string.Format("Cannot construct segment from node: {0}", segmentNode));
                return null;
            }

            if (width != null)
            {
                startPt.Width = width;
                endPt.Width = width;
            }

            PCBLine line = new PCBLine(boardLayer, segmentNode.Tag);
            line.Line.Vertices.Add(startPt);
            line.Line.Vertices.Add(endPt);
            // The primitive is added before its net is set. The net is then assigned on the same
            // object, so the container holds it with NetName and Net filled in.
            container.AddPrimitive(line);
            if (net != null)
            {
                line.NetName = net.Name;
                line.Net = net;
            }
            else
            {
                LogWarning(string.Format("Cannot assign net for segment from node: {0}", segmentNode));
            }

            return line;
        }

        /// <summary>
        /// Builds a copper arc track from its start, mid and end points. All three must be present,
        /// since ArcUtils builds the arc through them; the width is copied to every point before
        /// that call.
        /// </summary>
        protected PCBArc LoadArc(EDIFNode segmentNode, PCBContainer container)
        {
            segmentNode.CheckName("arc");
            PCBBoardLayer boardLayer = null;
            Pt startPt = null;
            Pt endPt = null;
            Pt midPt = null;
            double? width = null;
            PCBNet net = null;

            segmentNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("layer"))
                {
                    boardLayer = (PCBBoardLayer)Board.Layers.GetByName(GetNodeValue(child, 1));
                }
                else if (child.NameIs("width"))
                {
                    width = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("start"))
                {
                    startPt = ConstructPtFromNode(child);
                }
                else if (child.NameIs("end"))
                {
                    endPt = ConstructPtFromNode(child);
                }
                else if (child.NameIs("mid"))
                {
                    midPt = ConstructPtFromNode(child);
                }
                else if (child.NameIs("net"))
                {
                    int? netId = GetNodeValueAsInt(child, 1);
                    if (netId != null)
                    {
                        net = Board.Nets.FindNetById(netId.Value);
                    }
                }
                else if (child.NameIs("tstamp"))
                {
                    // ignore
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            if (boardLayer == null)
            {
                LogError(string.Format("Cannot construct arc segment from node '{0}' because layer is undefined.", segmentNode));
                return null;
            }

            if (startPt == null || endPt == null || midPt == null)
            {
                LogWarning(string.Format("Cannot construct arc segment from node: {0}", segmentNode));
                return null;
            }

            if (width != null)
            {
                startPt.Width = width;
                midPt.Width = width;
                endPt.Width = width;
            }

            PCBArc arcSegment = new PCBArc(boardLayer, segmentNode.Tag);
            arcSegment.Arc = ArcUtils.CreateArcFromStartMidEndPoints(startPt, midPt, endPt);
            container.AddPrimitive(arcSegment);
            if (net != null)
            {
                arcSegment.NetName = net.Name;
                arcSegment.Net = net;
            }
            else
            {
                LogWarning(string.Format("Cannot assign net for segment from node: {0}", segmentNode));
            }

            return arcSegment;
        }

        /// <summary>
        /// Builds a via from its position, size, drill and layer pair. A size or drill that is
        /// missing is taken first from the net's class and then from Board.PcbDefaults, in that
        /// order.
        /// </summary>
        protected PCBVia LoadVia(EDIFNode viaNode, PCBContainer container)
        {
            viaNode.CheckName("via");
            Pt point = null;
            double? size = null;
            double? drillSize = null;
            PCBConductiveLayer fromLayer = null;
            PCBConductiveLayer toLayer = null;
            PCBNet net = null;
            string timeStamp = string.Empty;
            bool isFree = false;

            viaNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("at"))
                {
                    point = ConstructPtFromNode(child);
                    // This return only ends the callback for the current child. LoadVia keeps
                    // going with point still null, and the via is rejected by the check below.
                    if (point == null)
                    {
                        LogWarning(string.Format("Cannot construct point from node: {0}", node));
                        return;
                    }
                }
                else if (child.NameIs("size"))
                {
                    size = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("drill"))
                {
                    drillSize = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("layers"))
                {
                    if (child.ValueCount >= 3)
                    {
                        fromLayer = Board.Layers.GetByName(GetNodeValue(child, 1)) as PCBConductiveLayer;
                        toLayer = Board.Layers.GetByName(GetNodeValue(child, 2)) as PCBConductiveLayer;
                    }
                }
                else if (child.NameIs("net"))
                {
                    int? netId = GetNodeValueAsInt(child, 1);
                    if (netId != null)
                    {
                        net = Board.Nets.FindNetById(netId.Value);
                    }
                }
                else if (child.NameIs("tstamp"))
                {
                    timeStamp = GetNodeValue(child, 1);
                }
                else if (child.NameIs("free"))
                {
                    isFree = true;
                }
                else if (child.NameIs("status"))
                {
                    // ignore
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            // Example: a via without a size, whose net class has a ViaDia of 0.8, gets 0.8; if the
            // net has no class or the class has no ViaDia, the setup via_size is used. At this
            // point only classes from in-file net_class nodes are attached to nets, since
            // project-file classes are merged after the pass.
            if (size == null && net?.NetClass?.ViaDia is not null)
            {
                size = net.NetClass.ViaDia;
            }

            if (size == null && Board.PcbDefaults.ViaSize != null)
            {
                size = Board.PcbDefaults.ViaSize;
            }

            if (drillSize == null && net?.NetClass?.ViaDrill is not null)
            {
                drillSize = net?.NetClass.ViaDrill;
            }

            if (drillSize == null && Board.PcbDefaults.ViaDrill != null)
            {
                drillSize = Board.PcbDefaults.ViaDrill;
            }

            // A via needs a size, a drill, a position and a conductive starting layer. The "as"
            // casts turn a non-conductive layer name into null, which rejects the via. The second
            // layer is optional and only controls whether FromTo is set.
            if (size == null || drillSize == null || point == null || fromLayer == null)
            {
                LogError("Cannot import Via.");
                return null;
            }

            PCBVia via = new PCBVia(fromLayer, viaNode.Tag);
            via.Net = net;
            Donut geometry = new Donut();
            geometry.Pt = point;
            geometry.In = drillSize;
            geometry.Out = size;
            via.Geometry = geometry;
            via.TimeStamp = timeStamp;
            via.IsFree = isFree;

            if (fromLayer != null && toLayer != null)
            {
                ConductiveLayerPair layerPair = new ConductiveLayerPair(Board.Layers);
                layerPair.FromLayer = fromLayer;
                layerPair.ToLayer = toLayer;
                via.FromTo = layerPair;
            }

            container.AddPrimitive(via);

            return via;
        }

        private PCBGrPolygone LoadGraphicsPolygon(EDIFNode graphicsPolyNode, PCBContainer container)
        {
            graphicsPolyNode.CheckName("gr_poly");
            return LoadPolygon(graphicsPolyNode, container);
        }

        /// <summary>
        /// Builds a copper or keepout zone. A zone accepts a single "layer" or a "layers" list and
        /// is rejected only when both are missing. Net, hatch, pad-connection, fill and keepout
        /// settings are read into the zone, and the outline and fill polygons are loaded as
        /// Surfaces.
        /// </summary>
        private PCBZone LoadZone(EDIFNode zoneNode, PCBContainer container)
        {
            zoneNode.CheckName("zone");
            PCBZone zone = new PCBZone(null, zoneNode.Tag);

            zoneNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("layer"))
                {
                    zone.Layer = (PCBBoardLayer)Board.Layers.GetByName(GetNodeValue(child, 1));
                }
                else if (child.NameIs("net_name"))
                {
                    zone.NetName = GetNodeValue(child, 1);
                }
                else if (child.NameIs("layers"))
                {
                    LoadZoneLayerList(child, zone.Layers);
                }
                else if (child.NameIs("net"))
                {
                    int? netId = GetNodeValueAsInt(child, 1);
                    if (netId != null)
                    {
                        zone.Net = Board.Nets.FindNetById(netId.Value);
                    }
                }
                else if (child.NameIs("tstamp"))
                {
                    zone.TimeStamp = GetNodeValue(child, 1);
                }
                else if (child.NameIs("name"))
                {
                    zone.Name = GetNodeValue(child, 1);
                }
                else if (child.NameIs("priority"))
                {
                    zone.Priority = GetNodeValueAsInt(child, 1);
                }
                else if (child.NameIs("hatch"))
                {
                    // The hatch mode is value 1. The hatch size at value 2 is read only when the
                    // node has more than two values, so a hatch node with just a mode keeps the
                    // zone's current HatchSize.
                    zone.HatchMode = StrToZoneHatchMode(GetNodeValue(child, 1));
                    if (child.ValueCount > 2)
                    {
                        zone.HatchSize = GetNodeValueAsCoord(child, 2);
                    }
                }
                else if (child.NameIs("connect_pads"))
                {
                    if (child.ValueCount > 1)
                    {
                        zone.ConnectPadsMode = StrToZoneConnectPadsMode(GetNodeValue(child, 1));
                    }
                    // The clearance is nested inside connect_pads. When that child is missing, the
                    // null-conditional comparison is false, so Clearance is left unset and nothing
                    // throws.
                    EDIFNode clearanceNode = GetNodeChildByName(child, "clearance");
                    if (clearanceNode?.ValueCount > 1)
                    {
                        zone.Clearance = GetNodeValueAsCoord(clearanceNode, 1);
                    }
                }
                else if (child.NameIs("min_thickness"))
                {
                    zone.MinThickness = GetNodeValueAsCoord(child, 1);
                }
                else if (child.NameIs("filled_areas_thickness"))
                {
                    zone.FilledAreasThickness = GetNodeValueAsBool(child, 1);
                }
                else if (child.NameIs("fill"))
                {
                    // A bare "fill" node with no value does not touch Fill, but its nested
                    // settings such as mode, thermal gap and smoothing are still read.
                    if (child.ValueCount > 1)
                    {
                        zone.Fill = GetNodeValueAsBool(child, 1);
                    }

                    child.IterateChilds((fillNode, fillChild) =>
                    {
                        if (fillChild.NameIs("mode"))
                        {
                            zone.FillMode = GetNodeValue(fillChild, 1);
                        }
                        else if (fillChild.NameIs("arc_segments"))
                        {
                            zone.ArcSegments = GetNodeValueAsInt(fillChild, 1);
                        }
                        else if (fillChild.NameIs("thermal_gap"))
                        {
                            zone.ThermalGap = GetNodeValueAsCoord(fillChild, 1);
                        }
                        else if (fillChild.NameIs("thermal_bridge_width"))
                        {
                            zone.ThermalBridgeWidth = GetNodeValueAsCoord(fillChild, 1);
                        }
                        else if (fillChild.NameIs("smoothing"))
                        {
                            zone.SmoothingMode = StrToZoneSmoothingMode(GetNodeValue(fillChild, 1));
                        }
                        else if (fillChild.NameIs("radius"))
                        {
                            zone.Radius = GetNodeValueAsCoord(fillChild, 1);
                        }
                        else
                        {
                            LogWarning(string.Format("Unknown child {0} of {1}.", fillChild, fillNode));
                        }
                    });
                }
                else if (child.NameIs("keepout"))
                {
                    // Any keepout node marks the zone as a keepout, even when it has no children.
                    // Each allowance (tracks, vias, copper pour) is read from its own child.
                    zone.Keepout = true;
                    child.IterateChilds((keepoutNode, keepoutChild) =>
                    {
                        if (keepoutChild.NameIs("tracks"))
                        {
                            zone.TracksAllowed = GetNodeValueAsBool(keepoutChild, 1);
                        }
                        else if (keepoutChild.NameIs("vias"))
                        {
                            zone.ViasAllowed = GetNodeValueAsBool(keepoutChild, 1);
                        }
                        else if (keepoutChild.NameIs("copperpour"))
                        {
                            zone.CopperpourAllowed = GetNodeValueAsBool(keepoutChild, 1);
                        }
                        else
                        {
                            LogWarning(string.Format("Unknown child {0} of {1}.", keepoutChild, keepoutNode));
                        }
                    });
                }
                else if (child.NameIs("polygon"))
                {
                    // Only the first "polygon" becomes the zone outline; later polygon nodes are
                    // skipped without a warning. Every filled_polygon, by contrast, is added to
                    // FilledPolygons.
                    if (zone.Surface == null)
                    {
                        zone.Surface = LoadPolygonFromNode(child);
                    }
                }
                else if (child.NameIs("filled_polygon"))
                {
                    Surface surface = LoadFilledPolygonFromNode(child);
                    if (surface != null)
                    {
                        zone.FilledPolygons.Add(surface);
                    }
                }
                else if (child.NameIs("fill_segments"))
                {
                    // ignore
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            // The message says "segment", but it is logged when a zone has neither a single layer
            // nor any entry in its layer list. The zone is then not added to the container.
            if (zone.Layer == null && (zone.Layers == null || !zone.Layers.Any()))
            {
                LogError(string.Format("Cannot construct segment from node '{0}' because layer is undefined.", zoneNode));
                return null;
            }

            container.AddPrimitive(zone);

            return zone;
        }

        private PCBZone LoadGroup(EDIFNode zoneNode, PCBContainer container)
        {
            zoneNode.CheckName("group");

            return null;
        }

        /// <summary>
        /// Reads the zone outline. The points of every "pts" child go into one Shape, so several
        /// lists are joined one after another.
        /// </summary>
        private Surface LoadPolygonFromNode(EDIFNode polygonNode)
        {
            polygonNode.CheckName("polygon");
            Surface surface = new Surface();

            polygonNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("pts"))
                {
                    FillPointListFromNode(child, surface.Shape.Vertices);
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            return surface;
        }

        /// <summary>
        /// Like LoadPolygonFromNode, but each filled polygon may carry its own layer. This lets a
        /// zone on several layers keep a fill region for each layer.
        /// </summary>
        private Surface LoadFilledPolygonFromNode(EDIFNode polygonNode)
        {
            polygonNode.CheckName("filled_polygon");
            Surface surface = new Surface();

            polygonNode.IterateChilds((node, child) =>
            {
                if (child.NameIs("layer"))
                {
                    surface.Layer = (PCBBoardLayer)Board.Layers.GetByName(GetNodeValue(child, 1));
                }
                else if (child.NameIs("pts"))
                {
                    FillPointListFromNode(child, surface.Shape.Vertices);
                }
                else
                {
                    LogWarning(string.Format("Unknown child {0} of {1}.", child, node));
                }
            });

            return surface;
        }

        /// <summary>
        /// Merges net classes from the project document once the board pass is done. Without a
        /// project document, it only warns when the board file defined no net classes either. With
        /// one, it adds the project classes, then applies name patterns, then gives every remaining
        /// net the "Default" class.
        /// </summary>
        private void LoadNetClassesFromProV6Document()
        {
            ProV6Document proDoc = Board.ProDocument;

            if (proDoc == null)
            {
                if (!Board.NetClasses.Any())
                {
                    LogWarning("Cannot find KiCad project (*.kicad_pro) file for " +
                        Path.GetFileName(Board.SrcFileName) + ". Net Class information cannot be loaded.");
                }
            }
            else
            {
                foreach (PCBNetClass netClass in proDoc.NetClasses.Values)
                {
                    LoadNetClass(proDoc, netClass);
                }

                foreach (NetClassPattern netClassPattern in proDoc.NetClassPatterns)
                {
                    LoadNetClassPattern(netClassPattern);
                }

                SetUnassignedNetsToDefaultNetClass(proDoc);
            }
        }

        private void LoadNetClass(ProV6Document proDoc, PCBNetClass netClass)
        {
            Board.NetClasses.TryAdd(netClass.Name, netClass);
        }

        /// <summary>
        /// A pattern assigns its class only to a net that exists and has no class yet. Nets already
        /// linked through an in-file add_net, or by an earlier pattern, keep their first class.
        /// </summary>
        private void LoadNetClassPattern(NetClassPattern netClassPattern)
        {
            PCBNetClass netClass = netClassPattern.NetClass;

            PCBNet net = Board.Nets.FindNetByName(netClassPattern.NetName);
            if (net != null && net.NetClass == null)
            {
                netClass.NetIds.Add(net.Id);
                net.NetClass = netClass;
            }
        }

        /// <summary>
        /// Runs last, so it only catches nets that neither in-file add_net nodes nor patterns
        /// assigned. If the project has no class named "Default", those nets are left without a
        /// class.
        /// </summary>
        private void SetUnassignedNetsToDefaultNetClass(ProV6Document proDoc)
        {
            PCBNetClass defaultNetClass = proDoc.NetClasses.FindNetClassByName("Default");

            if (defaultNetClass != null)
            {
                foreach (PCBNet net in Board.Nets.Values)
                {
                    if (net.NetClass == null)
                    {
                        defaultNetClass.NetIds.Add(net.Id);
                        net.NetClass = defaultNetClass;
                    }
                }
            }
        }
    }
}
