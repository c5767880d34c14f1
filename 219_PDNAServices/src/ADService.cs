/*
 * Connects the analyzer to the host's PCB, schematic and workspace API. It reads nets and
 * components from a board into NetObject and ComponentObject models, renames nets, components and
 * pads whose names need changing, finds projects and documents, generates ODB++ output and
 * highlights primitives. Most board queries share one pattern: create a board or group iterator,
 * add object-set, all-layers and process-all filters, walk FirstPCBObject/NextPCBObject, and
 * destroy the iterator in a finally block. GetComponentList is the main data path; it joins board
 * components to schematic parts by unique id and fills pins, locations and guessed resistances.
 * Messages go to the workspace messages panel, and each step returns quietly when the client,
 * workspace or manager is absent.
 */
using DXP;
using EDP;
using PCB;
using PDNA.Common;
using PDNA.DataModel;
using SCH;
using RT_ClientServerInterface;
using RT_PCB;
using RT_Workspace;
using Rt_Schematic;
using TObjectId = RT_PCB.TObjectId;
using TObjectSet = PCB.TObjectSet;
using TObjectCreationMode = RT_PCB.TObjectCreationMode;
using THighlightMethodSet = EDP.THighlightMethodSet;
using StringUtils = PDNA.Common.StringUtils;
using Utils = DXP.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNA.Services
{
    /// <summary>
    /// Serves both the IADService and ILogService roles. The only instance state is
    /// guessedResistance; everything else is read from the host's global client and PCB server on
    /// each call.
    /// </summary>
    internal class ADService 
        : IADService
        , ILogService
    {
        /// <summary>
        /// Adds one entry to the workspace messages panel under a fixed source label. It returns
        /// without output when there is no client, no workspace or no messages manager. The integer
        /// value of messageClass indexes both arrays below. A class whose value is 2, for example,
        /// gets "[Warning]" and the third icon number. A value outside 0..4 would throw when the
        /// arrays are indexed.
        /// </summary>
        static private void OutputMessageInternal(string documentString, MessageClass messageClass, string message)
        {
            IClient client = DXP.GlobalVars.Client;
            if (client == null)
                return;

            IWorkspace wsp = IClientHelper.GetDXPWorkspace(client) as IWorkspace;
            if (wsp == null)
                return;

            IDXPMessagesManager msgMan = wsp.DM_MessagesManager();
            if (msgMan == null)
                return;

            string source = "PDN Analyzer";

            // Parallel arrays: position i in each array describes the same message class, so the
            // enum's order and these five entries must stay aligned.
            string[] sMessageIcon = { "[Error]", "[Fatal Error]", "[Warning]", "[Hint]", "[Info]" };
            int[] nMessageIcon = { 74, 74, 73, 72, 72 };

            wsp.DM_MessagesManager().AddMessage(sMessageIcon[Convert.ToInt32(messageClass)], message, source, documentString, "", "", nMessageIcon[Convert.ToInt32(messageClass)], false, "", "");
        }

        /// <summary>
        /// Returns every primitive of the one object kind objectId whose unique id equals uniqueID,
        /// in iterator order. Duplicates are all kept rather than stopping at the first match. A
        /// null board gives an empty list.
        /// </summary>
        private static IEnumerable<IPCB_Primitive> GetPrimitiveByUniqueID(IPCB_Board ownerBoard, TObjectId objectId, string uniqueID)
        {
            List<IPCB_Primitive> result = new List<IPCB_Primitive>();
            if (ownerBoard == null)
                return result;

            var boardIterator = IPCB_BoardHelper.BoardIterator_Create(ownerBoard);
            try
            {
                // The object-set filter limits the walk to the single requested kind. The
                // all-layers set and eProcessAll make it cover every layer of the board.
                var primSet = new TObjectSet();
                primSet.Add(objectId);
                IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(boardIterator, primSet);

                IPCB_AbstractIteratorHelper.AddFilter_LayerSet(boardIterator, PCBConstant.V6AllLayersSet);
                IPCB_BoardIteratorHelper.AddFilter_Method(boardIterator, TIterationMethod.eProcessAll);
                IPCB_Primitive primitive = IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator);
                while (primitive != null)
                {
                    if (primitive.GetState_UniqueId() == uniqueID)
                    {
                        result.Add(primitive);
                    }
                    primitive = IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator);
                }
            }
            finally
            {
                // Runs even when iteration throws, so the board never keeps an iterator created
                // here.
                IPCB_BoardHelper.BoardIterator_Destroy(ownerBoard, ref boardIterator);
            }

            return result;
        }
        /// <summary>
        /// Resolves a ComponentObject back to its board component by designator text. With no match
        /// it logs an error and returns null. With exactly one it returns that one. With several it
        /// logs a warning and prefers the component whose unique id equals
        /// componentObject.UniqueID; if none has that id, it logs a second warning and returns the
        /// first. Example: two "R1" components with ids A and B and a UniqueID of B gives the
        /// second component.
        /// </summary>
        private static IPCB_Component GetMatchedPcbComponent(IPCB_Board ownerBoard, ComponentObject componentObject)
        {
            if (componentObject == null)
                return null;

            var pcbObjs = GetPcbComponentByDesignator(ownerBoard, componentObject.Designator);
            if (pcbObjs == null || pcbObjs.Count() == 0)
            {
                OutputMessageInternal(ownerBoard.GetState_FileName(), MessageClass.eMessage_Error, "Can not found component " + componentObject.Designator);
                return null;
            }
            // Count() enumerates the returned list again; the sequence is a materialised List, so
            // the repeated counts and ElementAt see the same items.
            if (pcbObjs.Count() == 1)
            {
                return pcbObjs.ElementAt(0);
            }

            OutputMessageInternal(ownerBoard.GetState_FileName(), MessageClass.eMessage_Warning, "Duplicated component found " + componentObject.Designator);
            foreach (var comp in pcbObjs)
            {
                if (comp.GetState_UniqueId() == componentObject.UniqueID)
                    return comp;
            }

            OutputMessageInternal(ownerBoard.GetState_FileName(), MessageClass.eMessage_Warning, "First found component is used " + componentObject.Designator);
            return pcbObjs.ElementAt(0);
        }

        /// <summary>
        /// Same three-way resolution as GetMatchedPcbComponent, but keyed by the pad's pin
        /// descriptor string, with the tie broken by the pad's unique id.
        /// </summary>
        private static IPCB_Pad GetMatchedPcbPad(IPCB_Board ownerBoard, PinObject pinObj)
        {
            if (pinObj == null)
                return null;

            var pcbObjs = GetPadByDescriptor(ownerBoard, pinObj.Descriptor);

            if (pcbObjs == null || pcbObjs.Count() == 0)
            {
                OutputMessageInternal(ownerBoard.GetState_FileName(), MessageClass.eMessage_Error, "Can not found pin " + pinObj.Descriptor);
                return null;
            }
            if (pcbObjs.Count() == 1)
            {
                return pcbObjs.ElementAt(0);
            }

            OutputMessageInternal(ownerBoard.GetState_FileName(), MessageClass.eMessage_Warning, "Duplicated pin found " + pinObj.Designator);
            foreach (var comp in pcbObjs)
            {
                if (comp.GetState_UniqueId() == pinObj.UniqueID)
                    return comp;
            }

            OutputMessageInternal(ownerBoard.GetState_FileName(), MessageClass.eMessage_Warning, "First found pin is used " + pinObj.Designator);
            return pcbObjs.ElementAt(0);
        }

        /// <summary>
        /// Collects pads whose pin descriptor string equals descriptor. The comparison uses string
        /// ==, which is ordinal and case-sensitive. Unlike the other lookups, this method has no
        /// null-board check, so callers must pass a board.
        /// </summary>
        private static IEnumerable<IPCB_Pad> GetPadByDescriptor(IPCB_Board ownerBoard, string descriptor)
        {
            List<IPCB_Pad> result = new List<IPCB_Pad>();
            var boardIterator = IPCB_BoardHelper.BoardIterator_Create(ownerBoard);
            try
            {
                // Only pad objects pass the filter, so the cast below is expected to succeed for
                // each primitive.
                IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(boardIterator, new TObjectSet(new[] { TObjectId.ePadObject }));
                IPCB_AbstractIteratorHelper.AddFilter_LayerSet(boardIterator, PCBConstant.V6AllLayersSet);
                IPCB_BoardIteratorHelper.AddFilter_Method(boardIterator, TIterationMethod.eProcessAll);
                IPCB_Primitive primitive = IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator);
                while (primitive != null)
                {
                    {
                        var pad = primitive as IPCB_Pad;
                        var descr = pad.GetState_PinDescriptorString();
                        if (pad != null && descr == descriptor)
                        {
                            result.Add(pad);
                        }
                    }
                    primitive = IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator);
                }
            }
            finally
            {
                IPCB_BoardHelper.BoardIterator_Destroy(ownerBoard, ref boardIterator);
            }

            return result;
        }

        /// <summary>
        /// Writes one line per object of kind objId on the board to fileName. Components are
        /// written as "comp &lt;descriptor&gt; &lt;unique id&gt;" and pads as "pad &lt;pin
        /// descriptor&gt; &lt;unique id&gt;". Other kinds are iterated but write nothing. A null
        /// board returns before the file is touched.
        /// </summary>
        static public void SaveObjsToFile(IPCB_Board ownerBoard, TObjectId objId, string fileName)
        {
            if (ownerBoard == null)
                return;

            // The StreamWriter path constructor creates the file or truncates an existing one, so
            // each call replaces the earlier dump.
            System.IO.TextWriter text_file = new System.IO.StreamWriter(fileName);
            {
                var boardIterator = IPCB_BoardHelper.BoardIterator_Create(ownerBoard);
                try
                {
                    var primSet = new TObjectSet();
                    primSet.Add(objId);
                    IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(boardIterator, primSet);
                    IPCB_AbstractIteratorHelper.AddFilter_LayerSet(boardIterator, PCBConstant.V6AllLayersSet);
                    IPCB_BoardIteratorHelper.AddFilter_Method(boardIterator, TIterationMethod.eProcessAll);
                    IPCB_Primitive primitive = IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator);
                    while (primitive != null)
                    {
                        if (objId == TObjectId.eComponentObject)
                        {
                            var comp = primitive as IPCB_Component;
                            string line = string.Format("comp {0} {1}", comp.GetState_DescriptorString(), comp.GetState_UniqueId());
                            text_file.WriteLine(line);
                        }
                        else if (objId == TObjectId.ePadObject)
                        {
                            var pad = primitive as IPCB_Pad;
                            string line = string.Format("pad {0} {1}", pad.GetState_PinDescriptorString(), pad.GetState_UniqueId());
                            text_file.WriteLine(line);
                        }
                        primitive = IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator);
                    }
                }
                finally
                {
                    // Both the writer and the iterator are released here, including when a cast or
                    // write throws part way through.
                    text_file.Close();
                    IPCB_BoardHelper.BoardIterator_Destroy(ownerBoard, ref boardIterator);
                }
            }
        }

        /// <summary>
        /// Linear scan that returns the first net whose name equals netName exactly. It returns
        /// null for a null board or when no net matches.
        /// </summary>
        static private IPCB_Net GetPcbNetByName(IPCB_Board ownerBoard, string netName)
        {
            if (ownerBoard != null)
            {
                IPCB_BoardIterator boardIterator = IPCB_BoardHelper.BoardIterator_Create(ownerBoard);
                try
                {
                    IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(boardIterator, new TObjectSet(new[] { TObjectId.eNetObject }));
                    IPCB_AbstractIteratorHelper.AddFilter_LayerSet(boardIterator, PCBConstant.V6AllLayersSet);
                    IPCB_BoardIteratorHelper.AddFilter_Method(boardIterator, TIterationMethod.eProcessAll);
                    IPCB_Primitive primitive = IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator);
                    while (primitive != null)
                    {
                        {
                            var net = primitive as IPCB_Net;
                            if (net.GetState_Name() == netName)
                            {
                                // Returning from inside the try still runs the finally block, so
                                // the iterator is destroyed on the early exit as well.
                                return net;
                            }
                        }
                        primitive = IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator);
                    }
                }
                finally
                {
                    IPCB_BoardHelper.BoardIterator_Destroy(ownerBoard, ref boardIterator);
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on the text of the component's name object (its designator) rather than on a
        /// descriptor string. All matches are returned so that callers can detect duplicate
        /// designators.
        /// </summary>
        static private IEnumerable<IPCB_Component> GetPcbComponentByDesignator(IPCB_Board ownerBoard, string designator)
        {
            List<IPCB_Component> result = new List<IPCB_Component>();

            if (ownerBoard != null)
            {
                IPCB_BoardIterator boardIterator = IPCB_BoardHelper.BoardIterator_Create(ownerBoard);
                try
                {
                    IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(boardIterator, new TObjectSet(new[] { TObjectId.eComponentObject }));
                    IPCB_AbstractIteratorHelper.AddFilter_LayerSet(boardIterator, PCBConstant.V6AllLayersSet);
                    IPCB_BoardIteratorHelper.AddFilter_Method(boardIterator, TIterationMethod.eProcessAll);
                    IPCB_Primitive primitive = IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator);
                    while (primitive != null)
                    {
                        {
                            // The pattern match skips any primitive that is not a component, so
                            // the name lookup below never runs on another kind.
                            if (primitive is IPCB_Component comp)
                            {
                                if (IPCB_ComponentHelper.GetState_Name(comp).GetState_Text() == designator)
                                {
                                    result.Add(comp);
                                }
                            }
                        }
                        primitive = IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator);
                    }
                }
                finally
                {
                    IPCB_BoardHelper.BoardIterator_Destroy(ownerBoard, ref boardIterator);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a new pad through the PCB server's object factory. It copies the source position
        /// shifted by xoffset and yoffset, plus the rotation, name, hole rotation, size, type,
        /// width, drill type and layer. It then copies the stack shape and X/Y sizes for each layer
        /// yielded by the source's definition layer iterator. Nothing here places the pad on a
        /// board; the caller receives a free object.
        /// </summary>
        static public IPCB_Pad DuplicatePad(IPCB_Pad sourcePad, int xoffset, int yoffset)
        {
            var newPad = IPCB_ServerInterfaceHelper.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.ePadObject, TDimensionKind.eNoDimension, TObjectCreationMode.eCreate_Default) as IPCB_Pad;

            newPad.SetState_XLocation(sourcePad.GetState_XLocation() + xoffset);
            newPad.SetState_YLocation(sourcePad.GetState_YLocation() + yoffset);
            newPad.SetState_Rotation(sourcePad.GetState_Rotation());
            newPad.SetState_Name(sourcePad.GetState_Name());
            newPad.SetState_HoleRotation(sourcePad.GetState_HoleRotation());
            newPad.SetState_HoleSize(sourcePad.GetState_HoleSize());
            IPCB_PadHelper.SetState_HoleType(newPad, IPCB_PadHelper.GetState_HoleType(sourcePad));
            IPCB_PadHelper.SetState_DrillType(newPad, IPCB_PadHelper.GetState_DrillType(sourcePad));
            newPad.SetState_HoleWidth(sourcePad.GetState_HoleWidth());
            IPCB_PrimitiveHelper.SetState_Layer(newPad, IPCB_PrimitiveHelper.GetState_Layer(sourcePad));

            IPCB_LayerIterator spLayerIterator = IPCB_PadHelper.DefinitionLayerIterator(sourcePad);
            // First() both positions the iterator and reports whether any layer exists. A source
            // with no definition layers therefore skips the per-layer copy entirely; otherwise the
            // loop runs once per layer until Next() fails.
            if (spLayerIterator.First())
            {
                do
                {
                    IPCB_PadHelper.SetState_StackShapeOnLayer(newPad, IPCB_LayerIteratorHelper.Layer(spLayerIterator), IPCB_PadHelper.GetState_StackShapeOnLayer(sourcePad, IPCB_LayerIteratorHelper.Layer(spLayerIterator)));
                    newPad.SetState_XStackSizeOnLayer(IPCB_LayerIteratorHelper.Layer(spLayerIterator), sourcePad.GetState_XStackSizeOnLayer(IPCB_LayerIteratorHelper.Layer(spLayerIterator)));
                    newPad.SetState_YStackSizeOnLayer(IPCB_LayerIteratorHelper.Layer(spLayerIterator), sourcePad.GetState_YStackSizeOnLayer(IPCB_LayerIteratorHelper.Layer(spLayerIterator)));
                }
                while (spLayerIterator.Next());
            }

            return newPad;
        }

        /// <summary>
        /// Maps a duplicate count n to an offset on square rings around the origin. Each ring has
        /// eight slots: right, up, left, down, then the four diagonals starting at up-right. The
        /// ring distance is 1000 times (level + 1). Examples: n=1 gives (1000,0); n=2 gives
        /// (0,1000); n=5 gives (1000,1000); n=9 starts ring 2 at (2000,0); n=16 gives (2000,-2000).
        /// When n &lt;= 0, both offsets stay 0.
        /// </summary>
        static private void GetOffsetByDuplicateCount(int n, out int xoffset, out int yoffset)
        {
            xoffset = 0;
            yoffset = 0;

            if (n <= 0) return;
            int offset = 1000;
            // level is the zero-based ring number: counts 1..8 give level 0, counts 9..16 give
            // level 1, and so on.
            int level = (n - 1) / 8;

            switch ((n - 1) % 8)
            {
                case 0:
                    xoffset = offset * (level + 1); yoffset = 0; return;
                case 1:
                    xoffset = 0; yoffset = offset * (level + 1); return;
                case 2:
                    xoffset = -offset * (level + 1); yoffset = 0; return;
                case 3:
                    xoffset = 0; yoffset = -offset * (level + 1); return;
                case 4:
                    xoffset = offset * (level + 1); yoffset = offset * (level + 1); return;
                case 5:
                    xoffset = -offset * (level + 1); yoffset = offset * (level + 1); return;
                case 6:
                    xoffset = -offset * (level + 1); yoffset = -offset * (level + 1); return;
                case 7:
                    xoffset = offset * (level + 1); yoffset = -offset * (level + 1); return;
                // For n >= 1, (n - 1) % 8 is always in 0..7, so this branch is never reached; it
                // would leave the zero offsets set above.
                default:
                    return;
            }
        }

        #region IADService Members
        /// <summary>
        /// Renames each net and component whose name has characters rejected by
        /// StringUtils.HasInvalidChars. The new name is the cleaned name plus the object's unique
        /// id. Component comments are cleaned in place without a suffix and are not recorded.
        /// Returns a map from old name to new name. Nets and components share this one map, so a
        /// later object with an already-mapped old name, net or component, receives the first
        /// object's new name instead of one built from its own id.
        /// </summary>
        public Dictionary<string, string> CorrectInvalidCharsInBoard(IPCB_Board ownerBoard)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (ownerBoard == null)
                return result;

            var boardIterator = IPCB_BoardHelper.BoardIterator_Create(ownerBoard);
            try
            {
                IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(boardIterator, new TObjectSet(new[]
                    { TObjectId.eComponentObject, TObjectId.eNetObject }));
                IPCB_AbstractIteratorHelper.AddFilter_LayerSet(boardIterator, PCBConstant.V6AllLayersSet);
                IPCB_BoardIteratorHelper.AddFilter_Method(boardIterator, TIterationMethod.eProcessAll);
                IPCB_Primitive primitive = IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator);
                while (primitive != null)
                {
                    // The filter yields two kinds, so the object id chooses the branch before the
                    // type pattern confirms the cast.
                    if (IPCB_PrimitiveHelper.GetState_ObjectID(primitive) == TObjectId.eNetObject)
                    {
                        if (primitive is IPCB_Net net)
                        {
                            string netName = net.GetState_Name();
                            if (StringUtils.HasInvalidChars(netName))
                            {
                                string newName = netName;
                                if (result.ContainsKey(netName))
                                {
                                    newName = result[netName];
                                }
                                else
                                {
                                    // Appending the unique id keeps two different invalid names
                                    // apart even if ReplaceInvalidChars cleans them to the same
                                    // text, provided their unique ids differ.
                                    newName = StringUtils.ReplaceInvalidChars(netName) + net.GetState_UniqueId();
                                    result.Add(netName, newName);
                                }
                                net.SetState_Name(newName);
                            }
                        }
                    }
                    else if (IPCB_PrimitiveHelper.GetState_ObjectID(primitive) == TObjectId.eComponentObject)
                    {
                        if (primitive is IPCB_Component comp)
                        {
                            string name = IPCB_ComponentHelper.GetState_Name(comp).GetState_Text();
                            if (StringUtils.HasInvalidChars(name))
                            {
                                string newName = name;
                                if (result.ContainsKey(name))
                                {
                                    newName = result[name];
                                }
                                else
                                {
                                    newName = StringUtils.ReplaceInvalidChars(name) + comp.GetState_UniqueId();
                                    result.Add(name, newName);
                                }

                                // The name object is fetched again and its text is set, so the
                                // component's displayed designator changes on the board itself.
                                IPCB_ComponentHelper.GetState_Name(comp).SetState_Text(newName);
                            }

                            // The comment is checked for every component, whether or not its name
                            // was renamed above.
                            string comment = IPCB_ComponentHelper.GetState_Comment(comp).GetState_Text();
                            if (StringUtils.HasInvalidChars(comment))
                            {
                                string newComment = StringUtils.ReplaceInvalidChars(comment);
                                IPCB_ComponentHelper.GetState_Comment(comp).SetState_Text(newComment);
                            }

                        }
                    }
                    primitive = IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator);
                }
            }
            finally
            {
                IPCB_BoardHelper.BoardIterator_Destroy(ownerBoard, ref boardIterator);
            }

            return result;
        }
        /// <summary>
        /// Renames pads inside one component that share a pad name. It gathers the component's pads
        /// through a group iterator with no filters, groups them by name, and renames every pad in
        /// each group of two or more, including the first, to its unique id followed by a 1-based
        /// index. Example: two pads named "1" with ids U1 and U2 become "U11" and "U22". Each new
        /// name is recorded in result under the pad's unique id.
        /// </summary>
        public void CorrectDuplicatePinNumberInComponent(IPCB_Component component, Dictionary<string, string> result)
        {
            var groupIterator = IPCB_GroupHelper.GroupIterator_Create(component);
            try
            {
                // Pads are collected first and renamed only after the walk ends, so names change
                // over a finished list rather than during iteration.
                List<IPCB_Pad> pads = new List<IPCB_Pad>();

                IPCB_Primitive primitive = IPCB_AbstractIteratorHelper.FirstPCBObject(groupIterator);
                while (primitive != null)
                {
                    if (IPCB_PrimitiveHelper.GetState_ObjectID(primitive) == TObjectId.ePadObject)
                    {
                        if (primitive is IPCB_Pad pad)
                            pads.Add(pad);
                    }
                    primitive = IPCB_AbstractIteratorHelper.NextPCBObject(groupIterator);
                }

                // GroupBy keeps the pads' first-seen order inside each group, and the index
                // restarts at 1 for every duplicate group. Select(g => g) passes the groups
                // through unchanged.
                foreach (var dup in pads.GroupBy(pad => pad.GetState_Name()).Where(g => g.Count()>1).Select(g => g))
                {
                    int index = 1;
                    foreach (var pad in dup)
                    {
                        var uid = pad.GetState_UniqueId();
                        var oldDescr = pad.GetState_PinDescriptorString();
                        var newName = uid + index.ToString();
                        pad.SetState_Name(newName);
                        // The descriptor is read again after the rename, so the trace shows the
                        // old and the new pin descriptor side by side.
                        System.Diagnostics.Trace.TraceInformation("Pin {0} is renamed to {1}", oldDescr, pad.GetState_PinDescriptorString());
                        // The first pad seen with a given unique id wins the map entry. A later
                        // pad with the same id is still renamed but only traced as a warning.
                        if (!result.ContainsKey(uid))
                        {
                            result.Add(uid, newName);
                        }
                        else
                        {
                            System.Diagnostics.Trace.TraceWarning("Pin {0} has duplicate uniqueid {1}", oldDescr, uid);
                        }

                        index++;
                    }
                }
            }
            finally
            {
                IPCB_GroupHelper.GroupIterator_Destroy(component, ref groupIterator);
            }
        }
        /// <summary>
        /// Applies CorrectDuplicatePinNumberInComponent to every component on the board and shares
        /// one result dictionary across all of them. Its keys are therefore pad unique ids across
        /// the whole board. A null board returns an empty map.
        /// </summary>
        public Dictionary<string, string> CorrectDuplicatePinNumberInBoard(IPCB_Board ownerBoard)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (ownerBoard == null)
                return result;

            var boardIterator = IPCB_BoardHelper.BoardIterator_Create(ownerBoard);
            try
            {
                IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(boardIterator, new TObjectSet(new[]
                    { TObjectId.eComponentObject }));
                IPCB_AbstractIteratorHelper.AddFilter_LayerSet(boardIterator, PCBConstant.V6AllLayersSet);
                IPCB_BoardIteratorHelper.AddFilter_Method(boardIterator, TIterationMethod.eProcessAll);
                IPCB_Primitive primitive = IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator);
                while (primitive != null)
                {
                    if (IPCB_PrimitiveHelper.GetState_ObjectID(primitive) == TObjectId.eComponentObject)
                    {
                        if (primitive is IPCB_Component comp)
                        {
                            CorrectDuplicatePinNumberInComponent(comp, result);
                        }
                    }
                    primitive = IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator);
                }
            }
            finally
            {
                IPCB_BoardHelper.BoardIterator_Destroy(ownerBoard, ref boardIterator);
            }

            return result;
        }
        /// <summary>
        /// Returns the host's extensions special folder, or "" when there is no client or no client
        /// API.
        /// </summary>
        public string GetExtensionsFolder()
        {
            if (DXP.GlobalVars.Client == null)
                return "";

            var clientAPINterface = IClientHelper.GetClientAPI(DXP.GlobalVars.Client);
            if (clientAPINterface == null)
                return "";

            return clientAPINterface.SpecialFolder_MelnotroExtensions();
        }
        /// <summary>
        /// Returns the board that is current in the PCB server, or null when no PCB server is
        /// available.
        /// </summary>
        public IPCB_Board GetCurrentBoard()
        {
            var serverInterface = PCB.GlobalVars.PCBServer;
            if (serverInterface == null)
                return null;

            return IPCB_ServerInterfaceHelper.GetCurrentPCBBoard(serverInterface);

        }
        /// <summary>
        /// Returns true when any polygon or net-class object on the net's board reports this same
        /// net. Interfaces cannot overload ==, so the check is reference equality. The whole board
        /// is scanned on every call, so the cost for each net grows with the number of polygons and
        /// net classes.
        /// </summary>
        private bool IsNetConnectedToPolygonOrPlanes(IPCB_Net net)
        {
            IPCB_Board board = IPCB_PrimitiveHelper.GetState_Board(net);
            IPCB_BoardIterator boardIterator = IPCB_BoardHelper.BoardIterator_Create(board);
            try
            {
                IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(boardIterator, new TObjectSet(new[] { TObjectId.ePolyObject, TObjectId.eNetClassObject }));
                IPCB_AbstractIteratorHelper.AddFilter_LayerSet(boardIterator, PCBConstant.V6AllLayersSet);
                IPCB_BoardIteratorHelper.AddFilter_Method(boardIterator, TIterationMethod.eProcessAll);
                IPCB_Primitive primitive = IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator);
                while (primitive != null)
                {
                    {
                        if (IPCB_PrimitiveHelper.GetState_Net(primitive) == net)
                            return true;
                    }
                    primitive = IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator);
                }
            }
            finally
            {
                IPCB_BoardHelper.BoardIterator_Destroy(board, ref boardIterator);
            }

            return false;
        }

        /// <summary>
        /// Fills the polygon/plane flag, then counts the pads in the net's group as Connections.
        /// Connections is reset to 0 first so a reused NetObject does not accumulate. Example: a
        /// net holding three pads plus tracks and vias gets Connections = 3, because only pad
        /// objects are counted.
        /// </summary>
        private void SetState_FromNet(NetObject netObject, IPCB_Net net)
        {
            netObject.ConnectWithPolyAndPlanes = IsNetConnectedToPolygonOrPlanes(net);
            netObject.Connections = 0;

            // A group iterator on the net walks only primitives that belong to that net, so no
            // board-wide filter is needed.
            IPCB_GroupIterator groupIterator = IPCB_GroupHelper.GroupIterator_Create(net);
            try
            {
                IPCB_Primitive primitive = IPCB_AbstractIteratorHelper.FirstPCBObject(groupIterator);
                while (primitive != null)
                {
                    {
                        if (IPCB_PrimitiveHelper.GetState_ObjectID(primitive) == TObjectId.ePadObject)
                        {
                            netObject.Connections = netObject.Connections + 1;
                        }
                    }
                    primitive = IPCB_AbstractIteratorHelper.NextPCBObject(groupIterator);
                }
            }
            finally
            {
                IPCB_GroupHelper.GroupIterator_Destroy(net, ref groupIterator);
            }
        }
        /// <summary>
        /// Returns one NetObject per board net, in iteration order. Each is built from the net's
        /// unique id and name and then completed by SetState_FromNet. A null board gives an empty
        /// list.
        /// </summary>
        public List<NetObject> GetNetList(IPCB_Board pcbBoard, IdGenereator idGenerator)
        {
            List<NetObject> result = new List<NetObject>();
            if (pcbBoard != null)
            {
                var boardIterator = IPCB_BoardHelper.BoardIterator_Create(pcbBoard);
                try
                {
                    IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(boardIterator, new TObjectSet(new[] { TObjectId.eNetObject }));
                    IPCB_AbstractIteratorHelper.AddFilter_LayerSet(boardIterator, PCBConstant.V6AllLayersSet);
                    IPCB_BoardIteratorHelper.AddFilter_Method(boardIterator, TIterationMethod.eProcessAll);
                    IPCB_Primitive primitive = IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator);
                    while (primitive != null)
                    {
                        {
                            var net = primitive as IPCB_Net;

                            NetObject netObj = new NetObject(net.GetState_UniqueId(), net.GetState_Name());
                            SetState_FromNet(netObj, net);

                            result.Add(netObj);
                        }
                        primitive = IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator);
                    }
                }
                finally
                {
                    IPCB_BoardHelper.BoardIterator_Destroy(pcbBoard, ref boardIterator);
                }
            }
            return result;
        }

        /// <summary>
        /// Walks the matched component pairs and returns the source side of the first pair whose
        /// target's physical designator equals componentDesignator. It returns null when the
        /// mapping is null or no pair matches.
        /// </summary>
        private IComponent GetSchComponentFromId(IComponentMappings compMapping, string componentDesignator)
        {
            if (compMapping == null)
                return null;

            for (int i = 0; i < compMapping.DM_MatchedComponentCount(); i++)
            {
                var srcComp = IComponentMappingsHelper.DM_MatchedSourceComponent(compMapping, i);
                var tgtComp = IComponentMappingsHelper.DM_MatchedTargetComponent(compMapping, i);

                if (tgtComp.DM_PhysicalDesignator() == componentDesignator)
                {
                    return srcComp;
                }
            }
            return null;
        }

        /// <summary>
        /// Output slot for GuessResistanceValue. It is written at the end of each call that gets
        /// past the early returns, and is read by SetState_FromPcbComponent only right after a call
        /// that returned true.
        /// </summary>
        private double guessedResistance;

        /// <summary>
        /// Turns a component value text into a resistance. It keeps the text before the first space
        /// and requires at least one digit. It then normalises 'k' to 'K' and both separators to
        /// the current decimal separator, parses a number with a unit, and treats digits left after
        /// the unit as a fraction scaled by that unit (M or m gives 1e6, K gives 1e3). If the unit
        /// parse of "4K7" yields 4000 and consumes "4K", the remainder "7" becomes "0.7" and adds
        /// 700, giving 4700.
        /// </summary>
        private bool GuessResistanceValue(string text)
        {
            double resValue = 0.0;
            if (string.IsNullOrEmpty(text))
                return false;

            bool firstOk = false;

            var token = text.Trim();
            // Split always returns at least one element, so token becomes the text before the
            // first space.
            var splitted = text.Split(' ');
            if (splitted.Count() > 0)
            {
                token = splitted[0];
            }

            // Values such as "DNP" return false here and leave guessedResistance unchanged from
            // the previous call.
            if (string.IsNullOrEmpty(token) || !token.Any(c => char.IsDigit(c)))
                return false;

            double doubleValue;
            string parsedText = "";

            string leftOfUnit = "";

            // Only 'k' is upper-cased. 'm' is left alone, and the check below treats both 'M' and
            // 'm' as the mega multiplier.
            token = token.Replace('k', 'K');
            // Both separators are mapped to the current one, so "4.7K" and "4,7K" parse the same
            // way under either culture setting.
            if (StringUtils.GetCurrentDecimalSeperator() == ".")
            {
                token = token.Replace(',', '.');
            }
            else
            {
                token = token.Replace('.', ',');
            }

            // On success, parsedText is the part the helper consumed. Removing it from the token
            // leaves whatever followed, such as digits written after the unit letter.
            if (StringUtils.TryParseDoubleUnitString(token, out doubleValue, out parsedText))
            {
                resValue = doubleValue;
                firstOk = true;

                if (parsedText.Length > 0)
                {
                    var idx = token.IndexOf(parsedText);
                    if (idx >= 0)
                    {
                        leftOfUnit = token.Remove(idx, parsedText.Length);
                    }
                }
            }
            else
            {
                // The result of this fallback parse is not checked and firstOk is set regardless.
                // Every token that reached this point therefore makes the method return true, with
                // whatever value the parse produced.
                StringUtils.TryParseDoubleString(token, out doubleValue, out parsedText);

                resValue = doubleValue;
                if (parsedText.Length > 0)
                {
                    var idx = token.IndexOf(parsedText);
                    if (idx >= 0)
                    {
                        leftOfUnit = token.Remove(idx, parsedText.Length);
                    }
                }
                firstOk = true;
            }


            // A remainder led by a non-digit, such as a unit letter, loses that character. It is
            // then prefixed with "0" and the separator, so "7" becomes "0.7" before it is scaled.
            if (!string.IsNullOrWhiteSpace(leftOfUnit))
            {
                if (!char.IsDigit(leftOfUnit[0]))
                {
                    leftOfUnit = leftOfUnit.Remove(0, 1);
                }

                leftOfUnit = "0" + StringUtils.GetCurrentDecimalSeperator() + leftOfUnit;

                double fraction;
                string unit;
                if (StringUtils.TryParseDoubleString(leftOfUnit, out fraction, out unit))
                {
                    // The unit test looks at the whole token, not only at the remainder, so a mega
                    // or kilo letter anywhere in the token chooses the multiplier.
                    if (token.Contains('M') || token.Contains('m'))
                    {
                        resValue += fraction * 1000000;
                    }
                    else if (token.Contains('K') || token.Contains('k'))
                    {
                        resValue += fraction * 1000;
                    }
                    else
                    {
                        resValue += fraction;
                    }
                    firstOk = true;

                }

            }

            // The computed resValue is kept in guessedResistance; the return value is the success
            // flag.
            guessedResistance = resValue;
            return firstOk;
        }


        /// <summary>
        /// Completes a ComponentObject from its board component. When Resistance is still exactly
        /// 0.0 and the designator starts with R or r, it tries to guess the resistance from the
        /// value text. It then builds a PinObject for each pad that is in a net and records the
        /// component's X/Y location. Pads without a net are skipped, so Pins lists only connected
        /// pads. Pins is replaced, not appended to.
        /// </summary>
        private void SetState_FromPcbComponent(ComponentObject compObj, IPCB_Component component, IdGenereator idGenerator)
        {
            if (compObj.Resistance == 0.0)
            {
                if (compObj.Designator.StartsWith("R") || compObj.Designator.StartsWith("r"))
                {
                    if (GuessResistanceValue(compObj.Value))
                        compObj.Resistance = guessedResistance;
                }
            }

            List<PinObject> pins = new List<PinObject>();

            IPCB_GroupIterator groupIterator = IPCB_GroupHelper.GroupIterator_Create(component);
            try
            {
                IPCB_Primitive primitive = IPCB_AbstractIteratorHelper.FirstPCBObject(groupIterator);
                while (primitive != null)
                {
                    {
                        if (IPCB_PrimitiveHelper.GetState_ObjectID(primitive) == TObjectId.ePadObject)
                        {
                            if (primitive.GetState_InNet())
                            {
                                var net = IPCB_PrimitiveHelper.GetState_Net(primitive);
                                if (net != null)
                                {
                                    var pad = primitive as IPCB_Pad;
                                    pins.Add(new PinObject(compObj, pad.GetState_Name(), net.GetState_Name(), pad.GetState_PinDescriptorString(),
                                        pad.GetState_UniqueId(), pad.GetState_XLocation(), pad.GetState_YLocation()));
                                }
                            }
                        }
                    }
                    primitive = IPCB_AbstractIteratorHelper.NextPCBObject(groupIterator);
                }
            }
            finally
            {
                IPCB_GroupHelper.GroupIterator_Destroy(component, ref groupIterator);
            }
            compObj.Pins = pins;
            compObj.X = component.GetState_XLocation();
            compObj.Y = component.GetState_YLocation();
        }

        /// <summary>
        /// The footprint id is the component's pattern, followed by "_" and the source library
        /// reference when the source unique id is not null. Example: pattern "0603" with library
        /// reference "RES" gives "0603_RES". A null pattern counts as "", which can give "_RES".
        /// </summary>
        private string GetFootprintId(IPCB_Component component)
        {
            string footprint = component.GetState_Pattern() ?? string.Empty;

            if (component.GetState_SourceUniqueId() != null)
            {
                string sourceId = component.GetState_SourceLibReference();
                return footprint + '_' + sourceId;
            }

            return footprint;
        }

        /// <summary>
        /// Reads board components, links them to their schematic parts through the source unique
        /// id, and groups designators by footprint id. A null board gives an empty list.
        /// </summary>
        public List<ComponentObject> GetComponentList(IPCB_Board pcbBoard, IdGenereator idGenerator)
        {
            if (pcbBoard == null)
                return new List<ComponentObject>();
            Dictionary<string, IComponent> schComponents = new Dictionary<string, IComponent>();
            // The project is found from the board's file name, and the component mappings come
            // from that project for this board.
            var curProj = GetProjectByDocumentName(pcbBoard.GetState_FileName());
            var compMapping = IProjectHelper.DM_ComponentMappings(curProj, pcbBoard.GetState_FileName());
            foreach (var schComp in ADHelper.GetSchematicDocuments(curProj).SelectMany(document => ADHelper.GetDocumentComponents(document)))
            {
                // Schematic components are keyed by unique id name. Assigning through the indexer
                // means a repeated id keeps the last component seen.
                schComponents[schComp.DM_UniqueIdName_IComponent()] = schComp;
            }
            IUnifiedDataModel dataModel = IProjectHelper.DM_DataModel(curProj);

            List<ComponentObject> result = new List<ComponentObject>();
            Dictionary<string, List<string>> footprintToDesignators = new Dictionary<string, List<string>>();

            if (pcbBoard != null)
            {
                var boardIterator = IPCB_BoardHelper.BoardIterator_Create(pcbBoard);
                try
                {
                    IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(boardIterator, new TObjectSet(new[] { TObjectId.eComponentObject }));
                    IPCB_AbstractIteratorHelper.AddFilter_LayerSet(boardIterator, PCBConstant.V6AllLayersSet);
                    IPCB_BoardIteratorHelper.AddFilter_Method(boardIterator, TIterationMethod.eProcessAll);
                    IPCB_Primitive primitive = IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator);
                    while (primitive != null)
                    {
                        {
                            if (primitive is IPCB_Component comp)
                            {
                                var parameterText = IPCB_ComponentHelper.GetState_Name(comp).GetState_Text();
                                var commentText = IPCB_ComponentHelper.GetState_Comment(comp).GetState_Text();
                                // Components whose name text is null or empty are skipped entirely
                                // and do not appear in the result.
                                if (!string.IsNullOrEmpty(parameterText))
                                {
                                    if (string.IsNullOrEmpty(commentText))
                                        commentText = ""; // not null
                                    ComponentObject compObj = new ComponentObject(comp.GetState_UniqueId(), parameterText,
                                            comp.GetState_SourceDescription(), commentText);

                                    compObj.FootprintID = GetFootprintId(comp);
                                    if (!string.IsNullOrEmpty(compObj.FootprintID))
                                    {
                                        if (!footprintToDesignators.ContainsKey(compObj.FootprintID))
                                            footprintToDesignators[compObj.FootprintID] = new List<string>();
                                        footprintToDesignators[compObj.FootprintID].Add(compObj.Designator);

                                    }
                                    // Pins must be filled here before SetState_FromSchComponent
                                    // runs, because that method renames these pins.
                                    SetState_FromPcbComponent(compObj, comp, idGenerator);


                                    // The source unique id is path-like, and Path.GetFileName
                                    // keeps the text after the last separator. For example, "X\\Y"
                                    // gives "Y", which is looked up in the schematic map. A null
                                    // source id gives null and is skipped.
                                    var uniqId = System.IO.Path.GetFileName(comp.GetState_SourceUniqueId());
                                    if (!string.IsNullOrEmpty(uniqId) && schComponents.TryGetValue(uniqId, out var relSchComp))
                                    {
                                        ISch_Component schComponent = ADHelper.GetSchematicComponent(relSchComp, dataModel);
                                        if (schComponent != null)
                                        {
                                            SetState_FromSchComponent(compObj, schComponent);
                                        }
                                    }

                                    result.Add(compObj);
                                }
                            }
                        }
                        primitive = IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator);
                    }



                    // After the walk, one hint is written per component with a positive
                    // resistance. It shows the value text and the parsed number, such as "4K7 ==>
                    // 4700".
                    foreach (var compObj in result)
                    {
                        if (compObj.Resistance > 0.0)
                        {
                            string msg = string.Format("{0} ==> {1}", compObj.Value, compObj.Resistance);
                            OutputMessage(System.IO.Path.GetFileName(pcbBoard.GetState_FileName()), MessageClass.eMessage_Hint, msg);
                        }
                    }
                }
                finally
                {
                    IPCB_BoardHelper.BoardIterator_Destroy(pcbBoard, ref boardIterator);
                }
            }
            return result;
        }

        /// <summary>
        /// Sets each board pin's Name to the name of the schematic pin whose designator equals the
        /// pin's Designator. The first such schematic pin wins, and pins with no schematic match
        /// keep their current name.
        /// </summary>
        private void SetState_FromSchComponent(ComponentObject component, ISch_Component schComponent)
        {
            var pins = ADHelper.GetComponentPins(schComponent);

            foreach (PinObject pcbPin in component.Pins)
            {
                ISch_Pin schPin = pins.FirstOrDefault(x => x.GetState_Designator() == pcbPin.Designator);
                if (schPin != null)
                {
                    pcbPin.Name = schPin.GetState_Name();
                }
            }
        }

        /// <summary>
        /// Returns null when there is no client or the workspace is not an IWorkspace.
        /// </summary>
        private IWorkspace GetWorkSpace()
        {
            IClient client = DXP.GlobalVars.Client;
            if (client == null)
                return null;

            IWorkspace wsp = IClientHelper.GetDXPWorkspace(client) as IWorkspace;
            return wsp;
        }



        /// <summary>
        /// Returns the workspace's focused project, or null when there is no client or no
        /// workspace.
        /// </summary>
        public IProject GetCurrentProject()
        {
            IClient client = DXP.GlobalVars.Client;
            if (client == null)
                return null;

            IWorkspace wsp = IClientHelper.GetDXPWorkspace(client) as IWorkspace;


            if (wsp == null)
                return null;

            var project = wsp.DM_FocusedProject();
            return project;
        }

        /// <summary>
        /// Passes the document kind and path straight to the host client.
        /// </summary>
        public IServerDocument OpenDocument(string kind, string path)
        {
            return IClientHelper.OpenDocument(DXP.GlobalVars.Client, kind, path);
        }

        public void CloseDocument(IServerDocument serverDocument)
        {
            DXP.GlobalVars.Client.CloseDocument(serverDocument);
        }

        /// <summary>
        /// Builds the view configuration file path by appending a fixed relative path to the
        /// application data folder. It returns "" when there is no client or no client API.
        /// </summary>
        public string GetViewConfigFile()
        {
            IClient client = DXP.GlobalVars.Client;
            if (client == null)
                return "";

            var clientAPInterface = IClientHelper.GetClientAPI(client);
            if (clientAPInterface == null)
                return "";

            var appDataFolder = clientAPInterface.SpecialFolder_MelnotroApplicationData();

            return appDataFolder + "\\ViewConfigurations\\RegisteredViewConfigurations.ini";
        }


        /// <summary>
        /// Brings up the messages view; does nothing when there is no client or no workspace.
        /// </summary>
        public void ShowMessagePanel()
        {
            IClient client = DXP.GlobalVars.Client;
            if (client == null)
                return;

            IWorkspace wsp = IClientHelper.GetDXPWorkspace(client) as IWorkspace;
            if (wsp == null)
                return;

            wsp.DM_ShowMessageView();
        }

        /// <summary>
        /// Public route into the same messages panel path. GetComponentList calls it with only the
        /// board's file name as the document string.
        /// </summary>
        public void OutputMessage(string documentString, MessageClass messageClass, string message)
        {
            OutputMessageInternal(documentString, messageClass, message);
        }

        public IServerDocument GetDocumentByPath(string path)
        {
            return IClientHelper.GetDocumentByPath(DXP.GlobalVars.Client, path);
        }

        /// <summary>
        /// Sends the command to the module of the current view; does nothing when no view is open.
        /// </summary>
        public void RunADCommand(string command, string args)
        {
            IServerDocumentView currentView = IClientHelper.GetCurrentView(DXP.GlobalVars.Client);
            if (currentView != null)
            {
                Utils.MessageRouterSendCommandToModule(command, args, currentView);
            }
        }

        /// <summary>
        /// True only when a workspace exists and the project is the same object as its
        /// free-documents project.
        /// </summary>
        public bool IsFreeDocumentProject(IProject project)
        {
            var wsp = GetWorkSpace();
            return wsp != null && wsp.DM_FreeDocumentsProject() == project;
        }

        /// <summary>
        /// Maps a document path to the project that owns it through the workspace. It returns null
        /// for a null name, for a missing workspace, for an unknown document, or when the owner is
        /// not an IProject.
        /// </summary>
        public IProject GetProjectByDocumentName(string documentName)
        {
            if (documentName == null)
                return null;
            IDXPWorkSpace dxpWorkSpace = IClientHelper.GetDXPWorkspace(DXP.GlobalVars.Client);

            if (dxpWorkSpace == null)
                return null;

            IDXPDocument document = IDXPWorkSpaceHelper.DM_GetDocumentFromPath(dxpWorkSpace, documentName);
            if (document == null)
                return null;

            return IDXPDocumentHelper.DM_Project(document) as IProject;
        }

        public List<string> GetProjectBoardFileNames(IProject project)
        {
            List<string> result = new List<string>();

            int numDocuments = project.DM_LogicalDocumentCount();
            for (int i = 0; i < numDocuments; i++)
            {
                IDocument currentDocument = IProjectHelper.DM_LogicalDocuments(project, i);
                // The cast to IDMObject exposes the kind string. Only logical documents whose kind
                // is exactly "PCB" are kept, in project order.
                if (((IDMObject)currentDocument).DM_ObjectKindString() == "PCB")
                {
                    result.Add(currentDocument.DM_FullPath());
                }
            }

            return result;
        }

        /// <summary>
        /// Same filter as GetProjectBoardFileNames, but returns the document objects instead of
        /// their full paths.
        /// </summary>
        public IEnumerable<IDocument> GetProjectBoardDocuments(IProject project)
        {
            List<IDocument> documents = new List<IDocument>();

            int numDocuments = project.DM_LogicalDocumentCount();
            for (int i = 0; i < numDocuments; i++)
            {
                IDocument currentDocument = IProjectHelper.DM_LogicalDocuments(project, i);
                if (((IDMObject)currentDocument).DM_ObjectKindString() == "PCB")
                {
                    documents.Add(currentDocument);
                }
            }

            return documents;
        }

        /// <summary>
        /// Loads, or returns, the board at the given path through the PCB server.
        /// </summary>
        public IPCB_Board GetPCBBoardFromFile(string boardFile)
        {
            return IPCB_ServerInterfaceHelper.LoadPCBBoardByPath(PCB.GlobalVars.PCBServer, boardFile);
        }

        /// <summary>
        /// Builds the outputer parameter string for ODB++. It turns off the plots of mechanical
        /// layers 1 to 16 and turns on the top and bottom overlay, paste and solder plots. Record
        /// is set to "ODBView". ClearAllParameters runs first so entries left in the shared static
        /// parameter list from earlier uses are not carried into this string.
        /// </summary>
        private string ConstructDisableODBUselessLayersString()
        {
            CParameterList.ClearAllParameters();
            for (int i = 1; i <= 16; i++)
            {
                CParameterList.SetStateAddParameter("PlotMechanical" + i.ToString() + "Plot", false);
            }

            CParameterList.SetStateAddParameter("PlotTopOverlayPlot", true);
            CParameterList.SetStateAddParameter("PlotTopPastePlot", true);
            CParameterList.SetStateAddParameter("PlotTopSolderPlot", true);
            CParameterList.SetStateAddParameter("PlotBottomOverlayPlot", true);
            CParameterList.SetStateAddParameter("PlotBottomPastePlot", true);
            CParameterList.SetStateAddParameter("PlotBottomSolderPlot", true);

            CParameterList.SetStateAddParameter("Record", "ODBView");

            return CParameterList.GetStateToString();
        }

        /// <summary>
        /// Generates ODB++ for boardFile and places the archive at outputFile. It throws when no
        /// ODB outputer is available or when generation reports failure. Otherwise it copies
        /// "&lt;board name&gt;.tgz" from a temporary "ODBTemp" folder beside outputFile and then
        /// deletes that folder with its contents. If no archive was produced, the method returns
        /// normally but outputFile does not exist, because any old file was deleted beforehand.
        /// </summary>
        public void GenerateODBpp(IProject project, string boardFile, string outputFile)
        {
            var odbOutput = IProjectHelper.DM_Outputers(project, "ODB");
            if (odbOutput == null)
            {
                throw new Exception("ODB++ Output Module is not installed");
            }

            // The temp folder sits in outputFile's directory. A bare file name has an empty
            // directory, which puts "ODBTemp" under the current working directory.
            string tempFolder = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(outputFile), "ODBTemp");
            if (!System.IO.Directory.Exists(tempFolder))
            {
                System.IO.Directory.CreateDirectory(tempFolder);
            }

            // Deleting first means File.Copy below, which does not overwrite, cannot fail on an
            // existing file, and a stale archive cannot be mistaken for new output.
            if (System.IO.File.Exists(outputFile))
                System.IO.File.Delete(outputFile);

            odbOutput.DM_SetDocumentPath(boardFile);
            // The outputer's stored parameters are cleared, so the only parameters in effect are
            // the ones in the string built below.
            odbOutput.DM_ClearParameters();

            if (!odbOutput.DM_Generate_OutputFilesTo(tempFolder, new System.Text.StringBuilder(ConstructDisableODBUselessLayersString())))
            {
                throw new System.Exception("Failed to generate ODB++ files");
            }

            // Example: a boardFile of "C:\\x\\Main.PcbDoc" looks for "Main.tgz" inside the temp
            // folder.
            var tgzFile = System.IO.Path.Combine(tempFolder, System.IO.Path.GetFileNameWithoutExtension(boardFile) + ".tgz");
            if (System.IO.File.Exists(tgzFile))
            {
                System.IO.File.Copy(tgzFile, outputFile);
            }
            if (System.IO.Directory.Exists(tempFolder))
                System.IO.Directory.Delete(tempFolder, true);

        }

        /// <summary>
        /// Adds the primitive to its board's highlight list and navigates with zoom and dim, making
        /// it visible. Objects highlighted earlier are not removed here. It does nothing when the
        /// primitive has no board.
        /// </summary>
        public void HighlightPrimitive(IPCB_Primitive prim)
        {
            IPCB_Board board = IPCB_PrimitiveHelper.GetState_Board(prim);
            if (board == null) return;

            board.AddObjectToHighlightObjectList(prim);
            THighlightMethodSet methods = new THighlightMethodSet();
            methods.Add(THighlightMethod.eHighlight_Zoom);
            methods.Add(THighlightMethod.eHighlight_Dim);

            IPCB_BoardHelper.SetState_Navigate_HighlightObjectList(board, methods, true/*MakeVisible*/);
        }
        /// <summary>
        /// Navigating with an empty method set ends the zoom and dim applied by HighlightPrimitive.
        /// A null board is ignored.
        /// </summary>
        public void ClearHighlightFilter(IPCB_Board board)
        {
            if (board != null)
            {
                IPCB_BoardHelper.SetState_Navigate_HighlightObjectList(board, new THighlightMethodSet(), true/*MakeVisible*/);
            }
        }

        /// <summary>
        /// Maps a layer partition to the short name used when building a layer's ODB name. Several
        /// partitions share "gbr", and any partition not listed returns "unknown".
        /// </summary>
        private string LayerPartitionToODBExtensionString(TLayerPartition layerPartition)
        {
            switch (layerPartition)
            {
                case TLayerPartition.eV7_TopLayer: return "top";
                case TLayerPartition.eMidLayers: return "mid";
                case TLayerPartition.eV7_BottomLayer: return "bottom";
                case TLayerPartition.eV7_TopOverlay: return "topoverlay";
                case TLayerPartition.eV7_BottomOverlay: return "bottomoverlay";
                case TLayerPartition.eV7_TopPaste: return "toppaste";
                case TLayerPartition.eV7_BottomPaste: return "bottompaste";
                case TLayerPartition.eV7_TopSolder: return "topsolder";
                case TLayerPartition.eV7_BottomSolder: return "bottomsolder";
                case TLayerPartition.eInternalPlaneLayers: return "plane";
                case TLayerPartition.eV7_DrillGuide: return "drillguide";
                case TLayerPartition.eV7_KeepOutLayer: return "keepout";
                case TLayerPartition.eMechanicalLayers: return "mechanical";
                case TLayerPartition.eV7_DrillDrawing: return "drilldrawing";
                case TLayerPartition.eV7_MultiLayer: return "multilayer";
                case TLayerPartition.eSolderMaskTop: return "gbr";
                case TLayerPartition.eSolderMaskBottom: return "gcl";
                case TLayerPartition.eMechanical1: return "gbr";
                case TLayerPartition.eMechanical2: return "gbr";
                case TLayerPartition.eMechanical3: return "gbr";
                case TLayerPartition.eMechanical4: return "gbr";
                case TLayerPartition.eMechanical5: return "gbr";
                case TLayerPartition.eMechanical6: return "gbr";
                default: return "unknown";
            }
        }

        /// <summary>
        /// Hands LayerPartitionToODBExtensionString to V7_Layer.LayerToString as the callback that
        /// names each partition, with null as the third argument.
        /// </summary>
        public string GetLayerObjectODBNameByLayerPartition(V7_Layer layer)
        {
            return V7_Layer.LayerToString(layer, LayerPartitionToODBExtensionString, null);
        }
        #endregion
    }
}
