/*
 * Static helpers for the workspace data model. They turn a file path into a document kind string
 * and then into a workspace object id. They map net item kinds, connection codes and error kinds
 * to and from their strings, parse bus notations such as "D[7..0]" and "d23", and supply
 * comparison callbacks for sorting net items, rules, classes, rooms and other model objects. Path
 * classification feeds GetDocumentKindFromFullPath or a direct client lookup into
 * GetObjectIdFromDocumentKind, and the Path* predicates and GetObjectIdFromFullPath are thin
 * wrappers over that pair. The error kind list and the connection code dictionary are static
 * caches, built on first use and kept afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Melnotro.Dxp.Interfaces;

using Melnotro.Edp.Interfaces;

using Autofac;
using Rt_TreeListAdapter;
using RT_ClientServerInterface;
using RtClassifications;
using RT_DocumentProperties;
using RT_Host;
using RT_Importer;
using Rt_Parameters;
using RT_PCB;
using RT_Project;
using RT_Rule;
using RT_RuleProducer;
using RT_SchematicViewType;
using RT_Server;
using RT_Text;
using RT_VHDL;
using RT_Workspace;
using WS_BasicDeclarations;
using WS_Interfaces;

using Melnotro.DotNetSupport.Enums;
using Melnotro.DotNetSupport.Math;
using static Melnotro.WorkspaceManager.DataModel.Adapters;
using Melnotro.WorkspaceManager.Core.Common;
using Melnotro.WorkspaceManager.Core;
using Rt_Util;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal static partial class BasicUtils
    {
        /// <summary>
        /// Read through TheWorkspaceDocument on every access, so it is null until that property is
        /// assigned and follows any later reassignment.
        /// </summary>
        public static Workspace TheWorkspace
        {
            get
            {
                return TheWorkspaceDocument?.Workspace;
            }
        }

        /// <summary>
        /// Shared static state read by TheWorkspace; it stays null until assigned.
        /// </summary>
        public static WorkspaceDocument TheWorkspaceDocument { get; set; }

        /// <summary>
        /// Static compilation stage holder with no logic attached; it keeps whatever was last
        /// assigned and starts at the enum's default value.
        /// </summary>
        public static TCompilationStage GV_CurrentCompilationStage { get; set; }

        // The FullPath(file path) is sufficient for identifying the
        // document kind.
        public static bool IsDocumentOfClass(string fullPath, string aClass)
        {
            IServerDocument document = DXP.GlobalVars.ClientAPIAgile.GetDocumentByPath(fullPath);
            string documentKind;

            // document may not be open. If it is not open, then use the utility to determine the kind of
            // document.
            if (document != null)
            {
                documentKind = document.GetKind();
            }
            else
            {
                documentKind = DXP.GlobalVars.ClientAPIAgile.GetDocumentKindFromDocumentPath(fullPath);
            }

            // The kind string is resolved to a registered window kind; an unregistered kind yields
            // null, and the method then answers false for any aClass instead of throwing.
            IServerWindowKind ServerWindowKind = DXP.GlobalVars.ClientAPIAgile.GetWindowKindByName(documentKind);
            return ServerWindowKind != null && ServerWindowKind.IsOfWindowKindClass(aClass);
        }

        /// <summary>
        /// Asks the instance for its adapter through GetOrCreateAdapter and type-tests it against
        /// T. A null instance gives a null adapter, the is-test fails, and the method returns false
        /// with intf set to default(T).
        /// </summary>
        public static bool ObjectSupports<T>(AbstractObject instance, out T intf)
        {
            IAdapter adapter = instance?.GetOrCreateAdapter();
            if (adapter is T t)
            {
                intf = t;
                return true;
            }
            intf = default;
            return false;
        }

        /// <summary>
        /// Same test as ObjectSupports, but on the adapter returned by CreateOwnedAdapter rather
        /// than GetOrCreateAdapter; on a match the caller receives that adapter through intf.
        /// </summary>
        public static bool ObjectOwnedSupports<T>(AbstractObject instance, out T intf)
        {
            IAdapter adapter = instance?.CreateOwnedAdapter();
            if (adapter is T t)
            {
                intf = t;
                return true;
            }
            intf = default;
            return false;
        }

        /// <summary>
        /// Splits at the first colon only: "Width:Cfg1" gives "Width" and "Cfg1", "a:b:c" gives "a"
        /// and "b:c", and "Width" returns false with an empty config. BuildParameterFullName
        /// produces the joined form this parses. A null aFullName throws from IndexOf.
        /// </summary>
        public static bool TrySplitParameterNameAndConfig(string aFullName, out string aName, out string aConfig)
        {
            int i = aFullName.IndexOf(":");
            bool rtnValue = i >= 0;
            if (rtnValue)
            {
                aName = aFullName[..i];
                aConfig = aFullName[(i + 1)..];
            }
            else
            {
                aName = aFullName;
                aConfig = string.Empty;
            }
            return rtnValue;
        }

        /// <summary>
        /// Sort callback with a four-level key: object kind, then sheet symbol logical designator,
        /// then ID, then ParentID, each compared only when the earlier keys tie. Arguments must be
        /// NetItem or null. Kinds compare by their numeric enum difference, so a negative result
        /// puts net1 first.
        /// </summary>
        public static int CompareNetItemsByObjectKind(object object1, object object2)
        {
            NetItem net1 = (NetItem)object1;
            NetItem net2 = (NetItem)object2;
            int r = 0;
            // A null on either side leaves r at 0, so such a pair compares as equal.
            if (net1 != null & net2 != null)
            {
                // first compare their kinds:  ShortCircuit < NoErc < Net < Bus
                r = (int)net1.ObjectKind - (int)net2.ObjectKind;

                // in case of equal kinds, sort by the sheet symbol designator (which is unique among its siblings)
                if (r == 0 && net1.SheetSymbol != null && net2.SheetSymbol != null)
                {
                    // Skipped unless both items have a sheet symbol; a pair where only one has one
                    // falls straight through to the ID comparison.
                    r = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(((SheetSymbol)net1.SheetSymbol).LogicalDesignator, ((SheetSymbol)net2.SheetSymbol).LogicalDesignator);
                }
                // in case of the same kinds, compare the IDs
                if (r == 0)
                {
                    r = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(net1.ID, net2.ID);
                }
                // in case of the same kind, compare ParentIds
                if (r == 0)
                {
                    r = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(net1.ParentID, net2.ParentID);
                }
            }
            return r;
        }

        /// <summary>
        /// Calls the kind lookup with importer probing turned off. An importer-only file therefore
        /// comes back as "ImporterFile", "TEXT" or an UNKNOWN kind, none of which
        /// GetObjectIdFromDocumentKind maps, and the result is eIdAbstractObject.
        /// </summary>
        public static TWorkspaceObjectId GetObjectIdFromFullPath(string fullPath)
        {
            string textDocKind = GetDocumentKindFromFullPath(fullPath, false);
            if (!string.IsNullOrEmpty(textDocKind))
            {
                return GetObjectIdFromDocumentKind(textDocKind);
            }
            return TWorkspaceObjectId.eIdAbstractObject;
        }

        /// <summary>
        /// Control panel mode bypasses GetDocumentKindFromFullPath and asks the client directly,
        /// which skips the reserved-name, constraints-file and importer handling; every other mode
        /// uses the overload above.
        /// </summary>
        public static TWorkspaceObjectId GetObjectIdFromFullPath(string fullPath, TDocumentMode documentMode)
        {
            if (documentMode != TDocumentMode.eDocumentMode_ControlPanel)
            {
                return GetObjectIdFromFullPath(fullPath);
            }
            else
            {
                string textDocKind = GetDocumentKindFromFullPath_ExcludeImporters(fullPath);
                if (!string.IsNullOrEmpty(textDocKind))
                {
                    return GetObjectIdFromDocumentKind(textDocKind);
                }
            }
            return TWorkspaceObjectId.eIdAbstractObject;
        }

        public static string GetDocumentKindFromFullPath_ExcludeImporters(string fullPath)
        {
            // Plain client lookup by path, without any of the special cases applied in
            // GetDocumentKindFromFullPath.
            return DXP.GlobalVars.ClientAPIAgile.GetDocumentKindFromDocumentPath(fullPath);
        }

        /// <summary>
        /// Resolves a kind string in layers. Reserved Windows names return "UNKNOWN", a file named
        /// Constraints.xml returns "SchConstraintsData", and otherwise the client's answer is used.
        /// Only when that answer starts with UNKNOWN, or is TEXT with a subtype other than CAM_TEXT
        /// or ODB_TEXT, does the method go on to importer probing (checkImporters true) or to a
        /// bare extension test (checkImporters false).
        /// </summary>
        public static string GetDocumentKindFromFullPath(string fullPath, bool checkImporters = true)
        {
            if (DXP.RtUtils.IsReservedWindowsFileName(fullPath))
            {
                return "UNKNOWN";
            }

            // AD19Hack: Until we get File Extensions in the Server info we need to make this static Hack Check
            // This Hack is needed by Upgrade GUI only
            if (IsSchematicConstraintManagerDataFile(fullPath))
            {
                return "SchConstraintsData";
            }

            string asType = null;
            // asType receives the document subtype, which the CAM text test below needs to tell a
            // plain TEXT file from a CAM or ODB text file.
            string docKind = DXP.GlobalVars.Client.GetDocumentKindFromDocumentPathEx(fullPath, ref asType);

            // Because && binds tighter than ||, this reads: unknown kind, or (TEXT and not a
            // CAM/ODB subtype). A CAM_TEXT file therefore keeps its TEXT kind and skips all
            // importer probing.
            if (docKind.StartsWith("UNKNOWN", StringComparison.OrdinalIgnoreCase) ||
                DXP.StringUtils.SameText(docKind, "TEXT") && !IsFileACAMTextDocumentKind(docKind, asType))
            {
                if (checkImporters)
                {
                    // this call may lead to Serv port
                    // you can not get client_access from Agile thread
                    // so we move it to workspace model for codes executed from workspace_view side.
                    IPCB_SpecctraDSNFile SpecctraIFServer = EDP.RtPcbUtils.SpecctraIFServer();
                    // A file accepted by the DSN check returns at once, before the importer
                    // manager is consulted.
                    if (SpecctraIFServer != null && SpecctraIFServer.IsValidSpecctraDSNFile(fullPath))
                    {
                        return "Specctra_DSN";
                    }

                    // A missing importer manager is handled like an empty answer, so probing
                    // continues with the extension tests.
                    IImporterManager_ServerInterface importManager = RtImporterUtils.ImporterManagerServer();
                    string impDocKind;
                    if (importManager != null)
                    {
                        impDocKind = importManager.GetDocKindForDocument(fullPath);
                    }
                    else
                    {
                        impDocKind = string.Empty;
                    }

                    // An empty importer answer leaves docKind as the client returned it, for
                    // example still an UNKNOWN kind.
                    if (!string.IsNullOrEmpty(impDocKind))
                    {
                        docKind = impDocKind;
                    }

                    // The extension tests run after the importer result and overwrite it, so a
                    // .DDB or .DBC file gets the fixed kind below whatever the importer manager
                    // reported.
                    string extension = Path.GetExtension(fullPath);
                    // Check DrataTia's cis file
                    if (DXP.StringUtils.SameText(extension, ".DDB"))
                    {
                        docKind = "DDB";
                    }
                    else if (DXP.StringUtils.SameText(extension, ".DBC"))
                    {
                        docKind = "DRATATIA7_CIS";
                    }
                    else if ((DXP.StringUtils.SameText(extension, ".SCH") ||
                        DXP.StringUtils.SameText(extension, ".LIA") ||
                        DXP.StringUtils.SameText(extension, ".S01") ||
                        DXP.StringUtils.SameText(extension, ".CFG") ||
                        DXP.StringUtils.SameText(extension, ".PDF") ||
                        DXP.StringUtils.SameText(extension, ".PCB") ||
                        DXP.StringUtils.SameText(extension, ".NET")) &&
                        RtImporterUtils.IsPCADASCII16Netlist(fullPath))
                    {
                        docKind = "PCAD16_NETLIST";
                    }
                }
                else if (RtImporterUtils.IsImporterFileExt(Path.GetExtension(fullPath)))
                {
                    docKind = "ImporterFile";
                }
            }
            return docKind;
        }

        /// <summary>
        /// Maps a kind string to a workspace object id in three groups and returns as soon as a
        /// group matches; a string no group knows gives eIdAbstractObject. Several kinds share one
        /// id: PCB, Pcb3DR and LsmPcbDoc give eIdDocumentPCB, WAVE and WAVESIM give
        /// eIdDocumentWave, and the three drawing kinds give eIdDocumentDraftsman.
        /// GetDocumentKindFromObjectId maps ids back, so a shared id returns only one of its kinds;
        /// eIdDocumentPCB gives "PCB".
        /// </summary>
        public static TWorkspaceObjectId GetObjectIdFromDocumentKind(string documentKind)
        {
            TWorkspaceObjectId objectId = TWorkspaceObjectId.eIdAbstractObject;

            if (DXP.StringUtils.SameText(documentKind, "EDIF"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentEDIF;
            }
            else if (DXP.StringUtils.SameText(documentKind, "PROTELNETLIST"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentCylelorNetlist;
            }
            else if (DXP.StringUtils.SameText(documentKind, "PCAD16_NETLIST"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentPCADNetlist;
            }
            else if (DXP.StringUtils.SameText(documentKind, "PCB"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentPCB;
            }
            else if (DXP.StringUtils.SameText(documentKind, "Pcb3DR"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentPCB;
            }
            else if (DXP.StringUtils.SameText(documentKind, "SCH"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentSCH;
            }
            else if (DXP.StringUtils.SameText(documentKind, "SCHLIB"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentSCHLIB;
            }
            else if (DXP.StringUtils.SameText(documentKind, "PCBLIB"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentPCBLIB;
            }
            else if (DXP.StringUtils.SameText(documentKind, "PVLIB"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentPVLIB;
            }
            else if (DXP.StringUtils.SameText(documentKind, "CUPL"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentCUPL;
            }
            else if (DXP.StringUtils.SameText(documentKind, "MDL"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentAdvSimModel;
            }
            else if (DXP.StringUtils.SameText(documentKind, "CKT"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentAdvSimSubCircuit;
            }
            else if (DXP.StringUtils.SameText(documentKind, "VHDL"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentVHDL;
            }
            else if (DXP.StringUtils.SameText(documentKind, "VERILOG"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentVERILOG;
            }
            else if (DXP.StringUtils.SameText(documentKind, "CONSTRAINT"))
            {
                objectId = TWorkspaceObjectId.eIdConstraint;
            }
            else if (DXP.StringUtils.SameText(documentKind, "VENDORCONSTRAINT"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentVendorConstraints;
            }
            else if (DXP.StringUtils.SameText(documentKind, "FREEDOCSPROJECT"))
            {
                objectId = TWorkspaceObjectId.eIdProjectFreeDocuments;
            }
            else if (DXP.StringUtils.SameText(documentKind, "PCBPROJECT"))
            {
                objectId = TWorkspaceObjectId.eIdProjectBoardLevel;
            }
            else if (DXP.StringUtils.SameText(documentKind, "FPGAPROJECT"))
            {
                objectId = TWorkspaceObjectId.eIdProjectFPGA;
            }
            else if (DXP.StringUtils.SameText(documentKind, "COREPROJECT"))
            {
                objectId = TWorkspaceObjectId.eIdProjectCore;
            }
            else if (DXP.StringUtils.SameText(documentKind, "EMBEDDEDPROJECT"))
            {
                objectId = TWorkspaceObjectId.eIdProjectEmbedded;
            }
            else if (DXP.StringUtils.SameText(documentKind, "INTEGRATEDLIBRARY"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentIntegratedLib;
            }
            else if (DXP.StringUtils.SameText(documentKind, "SCRIPTPROJECT"))
            {
                objectId = TWorkspaceObjectId.eIdProjectScript;
            }
            else if (DXP.StringUtils.SameText(documentKind, "PROJECTGROUP"))
            {
                // A project group file maps to the workspace id; PathIsWorkspaceFile depends on
                // this entry.
                objectId = TWorkspaceObjectId.eIdWorkspace;
            }
            else if (DXP.StringUtils.SameText(documentKind, "INTLIBRARY"))
            {
                objectId = TWorkspaceObjectId.eIdProjectLibrary;
            }
            else if (DXP.StringUtils.SameText(documentKind, "PCADPCB"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentPCadPcb;
            }
            else if (DXP.StringUtils.SameText(documentKind, "PCADLIB"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentPCadLib;
            }
            else if (DXP.StringUtils.SameText(documentKind, "WAVE"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentWave;
            }
            else if (DXP.StringUtils.SameText(documentKind, "WAVESIM"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentWave;
            }
            else if (DXP.StringUtils.SameText(documentKind, "LogicAnalyser"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentLogicAnalyser;
            }
            else if (DXP.StringUtils.SameText(documentKind, "OPENBUS"))
            {
                // The OPENBUS kind shares eIdBus with the bus net items produced by
                // NetItemKindToObjectId.
                objectId = TWorkspaceObjectId.eIdBus;
            }
            else if (DXP.StringUtils.SameText(documentKind, "FSM"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentFSM;
            }
            else if (DXP.StringUtils.SameText(documentKind, "HARNESS"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentHarnessDefinitions;
            }
            else if (DXP.StringUtils.SameText(documentKind, "SIMDATA"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentSimData;
            }
            else if (DXP.StringUtils.SameText(documentKind, "C"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentC;
            }
            else if (DXP.StringUtils.SameText(documentKind, "H"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentH;
            }
            else if (DXP.StringUtils.SameText(documentKind, "HWPart"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentHWPartEditor;
            }
            else if (DXP.StringUtils.SameText(documentKind, "BOM"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentBOM;
            }
            else if (DXP.StringUtils.SameText(documentKind, "PcbDrawing"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentDraftsman;
            }
            else if (DXP.StringUtils.SameText(documentKind, "HarnessDrawing"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentDraftsman;
            }
            else if (DXP.StringUtils.SameText(documentKind, "MultiBoardDrawing"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentDraftsman;
            }
            else if (DXP.StringUtils.SameText(documentKind, "LsmPcbDoc"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentPCB;
            }
            else if (DXP.StringUtils.SameText(documentKind, "CmPcbDoc"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentConstraintManagerPCB;
            }
            else if (DXP.StringUtils.SameText(documentKind, "CstrPCB"))
            {
                objectId = TWorkspaceObjectId.eIdConstraintManagerData;
            }
            else if (DXP.StringUtils.SameText(documentKind, "CstrSCH"))
            {
                objectId = TWorkspaceObjectId.eIdSchConstraintsData;
            }
            else if (DXP.StringUtils.SameText(documentKind, "VirtualBOM"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentVirtualBOM;
            }
            else if (DXP.StringUtils.SameText(documentKind, "VariantManager"))
            {
                objectId = TWorkspaceObjectId.eIdVariantManager;
            }
            // AD19Pk3 and higher schematic constraints file
            else if (DXP.StringUtils.SameText(documentKind, "SchConstraintsData"))
            {
                // This is the kind GetDocumentKindFromFullPath returns for any file named
                // Constraints.xml.
                objectId = TWorkspaceObjectId.eIdDocumentConstraintManagerSCH;
            }

            // If Document Is Any of the Known kind Then Return
            if (objectId != TWorkspaceObjectId.eIdAbstractObject)
            {
                // A match in the first group skips the string tests of the remaining groups.
                return objectId;
            }

            // AP
            if (DXP.StringUtils.SameText(documentKind, "SystemDesign"))
            {
                objectId = TWorkspaceObjectId.eIdProjectSystemDesign;
            }
            else if (DXP.StringUtils.SameText(documentKind, "HarnessProject"))
            {
                objectId = TWorkspaceObjectId.eIdProjectHarness;
            }
            else if (DXP.StringUtils.SameText(documentKind, "SdDoc"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentSystemDesign;
            }
            else if (DXP.StringUtils.SameText(documentKind, "MultiBoardAssembly"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentMBA;
            }

            // If Document Is Any of the Known kind Then Return
            if (objectId != TWorkspaceObjectId.eIdAbstractObject)
            {
                return objectId;
            }

            // HDM
            if (DXP.StringUtils.SameText(documentKind, "HarnessDesign"))
            {
                objectId = TWorkspaceObjectId.eIdProjectHarnessDesign;
            }
            else if (DXP.StringUtils.SameText(documentKind, "HarnessWiringDiagram"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram;
            }
            else if (DXP.StringUtils.SameText(documentKind, "HarnessLayoutDrawing"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing;
            }
            else if (DXP.StringUtils.SameText(documentKind, "HarnessLibrary"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentHarnessLibrary;
            }
            else if (DXP.StringUtils.SameText(documentKind, "ESD"))
            {
                objectId = TWorkspaceObjectId.eIdDocumentElectronicsSystemDesign;
            }
            else if (DXP.StringUtils.SameText(documentKind, "Solution"))
            {
                objectId = TWorkspaceObjectId.eIdProjectSolution;
            }

            // Still eIdAbstractObject here when no group matched, for example for "TEXT",
            // "ImporterFile" or an UNKNOWN kind.
            return objectId;
        }

        private static bool IsSchematicConstraintManagerDataFile(string fullFilePath)
        {
            // Matches on the file name alone, so a Constraints.xml in any folder is treated as
            // schematic constraints data.
            string fileName = Path.GetFileName(fullFilePath);
            return DXP.StringUtils.SameText("Constraints.xml", fileName);
        }

        // Only Certain Kinds(Cam_Text and Odb_Text) of Text Document Need Treatment as Importer Files
        public static bool IsFileACAMTextDocumentKind(string aDocKind, string aDocSubKind)
        {
            // Both parts must match: the kind must be TEXT and the subtype CAM_TEXT or ODB_TEXT.
            // Any other TEXT subtype, including an empty one, gives false.
            return DXP.StringUtils.SameText(aDocKind, "TEXT") &&
                (DXP.StringUtils.SameText(aDocSubKind, "CAM_TEXT") ||
                DXP.StringUtils.SameText(aDocSubKind, "ODB_TEXT"));
        }

        /// <summary>
        /// Sort callback that orders larger delays first. When EDP.RtSchUtils.CompareDelays returns
        /// true the pair counts as equal and gives 0; otherwise d1 &lt; d2 gives 1 and d1 &gt; d2
        /// gives -1. For example, 2.0 against 5.0 returns 1, which places 5.0 ahead.
        /// </summary>
        public static int CompareDelays(double d1, double d2)
        {
            if (EDP.RtSchUtils.CompareDelays(d1, d2))
            {
                return 0;
            }
            if (d1 < d2)
            {
                return 1;
            }
            return -1;
        }

        /// <summary>
        /// Same NetItem callback shape as CompareNetItemsByObjectKind, with the key priorities
        /// reversed and no sheet symbol step: ParentID first, then ID, then object kind. Items
        /// under the same parent with equal IDs sort by kind, and a null argument gives 0.
        /// </summary>
        public static int CompareNetItemsAsBusPrefix(object object1, object object2)
        {
            NetItem net1 = (NetItem)object1;
            NetItem net2 = (NetItem)object2;
            int r = 0;
            if (net1 != null & net2 != null)
            {
                // compare their parents
                r = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(net1.ParentID, net2.ParentID);
                if (r == 0)
                {
                    // compare their IDs
                    r = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(net1.ID, net2.ID);
                }
                if (r == 0)
                {
                    // compare their kinds:  ShortCircuit < NoErc < Net < Bus
                    r = (int)net1.ObjectKind - (int)net2.ObjectKind;
                }
            }
            return r;
        }

        /// <summary>
        /// Builds a set from a comma-separated list of error kind names, setting each kind whose
        /// cache string matches an item. Items FindErrorKindByString cannot resolve are skipped
        /// without error, and a null or empty string returns the default, empty set.
        /// </summary>
        public static TErrorKindSet ErrorKindSetFromString(string aString)
        {
            TErrorKindSet result;
            result = default;
            if (string.IsNullOrEmpty(aString))
            {
                return result;
            }

            DXP.TStrings stringList = new DXP.TStringList();
            try
            {
                stringList.StrictDelimiter = true;
                stringList.CommaText = aString;
                for (int i = 0, loopTo = stringList.Count - 1; i <= loopTo; i++)
                {
                    TErrorKind kind = default;
                    // A failed lookup leaves the set unchanged for that item, so one misspelt name
                    // does not stop the rest from being read.
                    if (FindErrorKindByString(stringList[i], ref kind))
                    {
                        result.Set(kind);
                    }
                }
            }
            finally
            {
                stringList = null;
            }
            return result;
        }

        /// <summary>
        /// Error kind strings, each carrying its TErrorKind as the attached object.
        /// InitializeErrorKindCache builds it once and FindErrorKindByString reads it.
        /// </summary>
        private static DXP.TStringList cErrorKindCache;

        private static void InitializeErrorKindCache()
        {
            if (cErrorKindCache is not null)
            {
                return;
            }

            cErrorKindCache = new DXP.TStringList();
            // Covers every kind from value 0 through ekERCErrorMatchDevices; a kind outside that
            // range cannot be found by name.
            for (TErrorKind kind = (TErrorKind)0; kind <= TErrorKind.ekERCErrorMatchDevices; kind++)
            {
                cErrorKindCache.AddObject(RT_Workspace.Consts.cErrorKindStrings[kind], kind);
            }

            // Sorting is switched on only after all items are added, and Find below relies on the
            // list being sorted for its lookup.
            cErrorKindCache.Sorted = true;
        }

        /// <summary>
        /// Looks the string up in the cache, which is built on the first call. On success the
        /// attached object is cast back to TErrorKind and written to aKind; otherwise aKind is left
        /// as passed in and false is returned. GetErrorKindFromString is the throwing variant.
        /// </summary>
        public static bool FindErrorKindByString(string aString, ref TErrorKind aKind)
        {
            InitializeErrorKindCache();
            int fIndex = 0;
            // fIndex holds the matching position on success and is read only in that case.
            if (cErrorKindCache.Find(aString, ref fIndex))
            {
                aKind = (TErrorKind)cErrorKindCache.Objects[fIndex];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps the eight listed net item kinds to object ids, with ikNoErc becoming eIdDirective;
        /// any other kind gives eIdAbstractObject. ObjectIdToNetItemKind is the reverse for the
        /// same eight pairs.
        /// </summary>
        public static TWorkspaceObjectId NetItemKindToObjectId(TNetItemKinds aNetItemKind)
        {
            switch (aNetItemKind)
            {
                case TNetItemKinds.ikShortCircuit:
                    {
                        return TWorkspaceObjectId.kWorkspaceObjectIdShortCircuit;
                    }
                case TNetItemKinds.ikNoErc:
                    {
                        return TWorkspaceObjectId.eIdDirective;
                    }
                case TNetItemKinds.ikNet:
                    {
                        return TWorkspaceObjectId.eIdNet;
                    }
                case TNetItemKinds.ikBus:
                    {
                        return TWorkspaceObjectId.eIdBus;
                    }
                case TNetItemKinds.ikNetTie_BOM:
                    {
                        return TWorkspaceObjectId.kWorkspaceObjectIdNetTie_BOM;
                    }
                case TNetItemKinds.ikNetTie_NoBOM:
                    {
                        return TWorkspaceObjectId.kWorkspaceObjectIdNetTie_NoBOM;
                    }
                case TNetItemKinds.ikSignalHarness:
                    {
                        return TWorkspaceObjectId.eIdSLDiagramHarness;
                    }
                case TNetItemKinds.ikHarnessEntry:
                    {
                        return TWorkspaceObjectId.eIdHarnessEntry;
                    }
                default:
                    return TWorkspaceObjectId.eIdAbstractObject;
            }
        }

        /// <summary>
        /// Maps each connection code's short string to the code. It is built on first use and
        /// reached through ConnectionCodes, so it is filled before anything reads it.
        /// </summary>
        private static Dictionary<string, TConnectionCode> cConnectionCodes;

        public static Dictionary<string, TConnectionCode> ConnectionCodes
        {
            get
            {
                InitializeConnectionCodes();
                return cConnectionCodes;
            }
        }

        private static void InitializeConnectionCodes()
        {
            if (cConnectionCodes != null)
            {
                return;
            }

            cConnectionCodes = new Dictionary<string, TConnectionCode>();
            // The loop covers codes from eCC_PinInput through CC_NoReport. Because it assigns
            // through the indexer, two codes sharing a short string leave the later code in the
            // map instead of throwing.
            for (TConnectionCode i = TConnectionCode.eCC_PinInput; i <= TConnectionCode.CC_NoReport; i++)
            {
                cConnectionCodes[RT_Workspace.Consts.cConnectionCodeShortStrings[i]] = i;
            }
        }

        /// <summary>
        /// Detects a range bus by position: a "[" must exist, the first ".." must come after it,
        /// and the first "]" must come after that. "D[7..0]" gives true; "D[3]" and "D7" give
        /// false. A null id throws from IndexOf.
        /// </summary>
        public static bool IsBusString(string id)
        {
            int p1 = id.IndexOf("[");
            bool isBus = p1 >= 0;
            if (!isBus)
            {
                return isBus;
            }

            int p2 = id.IndexOf("..");
            int p3 = id.IndexOf("]");
            return p2 > p1 && p3 > p2;
        }

        /// <summary>
        /// Runs the full bus analysis and keeps only the kind: "D[7..0]" gives
        /// eBusKindHighValueFirst, "D[0..7]" gives eBusKindLowValueFirst, and "D[3]" and "d23" give
        /// eBusKindUndefined.
        /// </summary>
        public static TBusKind GetBusKindFromId(string id)
        {
            string busPrefix = null;
            int busWidth = 0;
            int busIndex = 0;
            TBusKind rValue = TBusKind.eBusKindUndefined;
            string first = null;
            string last = null;
            int firstValue = 0;
            int lastValue = 0;
            AnalyseBusString(id, ref busPrefix, ref busWidth, ref busIndex, ref rValue, ref first, ref last, ref firstValue, ref lastValue);
            return rValue;
        }

        /// <summary>
        /// Parses an id into bus parts. A bracketed form yields the prefix and both range strings,
        /// and when both parse as non-negative integers, the width and kind: "D[7..0]" gives prefix
        /// "D", values 7 and 0, width 8 and eBusKindHighValueFirst. Any other id is tested for a
        /// trailing number after a leading letter or underscore, so "d23" gives prefix "d" and
        /// index 23. Every output starts as an empty string, -1 or eBusKindUndefined and keeps that
        /// value when it cannot be derived.
        /// </summary>
        public static void AnalyseBusString(string id, ref string busPrefix, ref int busIndex, ref int busWidth, ref TBusKind busKind, ref string rangeString1, ref string rangeString2, ref int rangeValue1, ref int rangeValue2)
        {
            // IsIdCharacter
            bool IsIdCharacter(char s)
            {
                // Only ASCII letters and the underscore count; a digit or any other character in
                // first place stops the sub-bus test.
                return s == '_' || ((s >= 'a' && s <= 'z') || (s >= 'A' && s <= 'Z'));
            }

            // IsNumber
            bool IsNumber(char t)
            {
                return (t >= '0' && t <= '9');
            }

            busPrefix = string.Empty;
            busWidth = -1;
            busIndex = -1;
            busKind = TBusKind.eBusKindUndefined;

            rangeString1 = string.Empty;
            rangeString2 = string.Empty;
            rangeValue1 = -1;
            rangeValue2 = -1;

            // Bracketed forms take this branch; anything without both brackets goes to the
            // trailing-number test in the else branch.
            if (GetBusPrefixAndRangeFromString(id, ref busPrefix, ref rangeString1, ref rangeString2))
            {
                // bus Type
                busKind = TBusKind.eBusKindGeneric;

                // In case some corrupted bus string was passed into us
                if (string.IsNullOrEmpty(rangeString1))
                {
                    rangeValue1 = -1;
                    busKind = TBusKind.eBusKindUndefined;
                }
                else if (int.TryParse(rangeString1, out int value1))
                {
                    if (value1 >= 0)
                    {
                        rangeValue1 = value1;
                    }
                }

                // In case some corrupted bus string was passed into us
                if (string.IsNullOrEmpty(rangeString2))
                {
                    rangeValue2 = -1;
                    busKind = TBusKind.eBusKindUndefined;
                }
                else if (int.TryParse(rangeString2, out int value2))
                {
                    if (value2 >= 0)
                    {
                        rangeValue2 = value2;
                    }
                }

                // In case some corrupted bus string was passed into us
                if (rangeValue1 >= 0 && rangeValue2 >= 0)
                {
                    // Width counts both ends and does not depend on direction: 7..0 and 0..7 both
                    // give 8. Equal ends, as in 3..3, give width 1 and low-value-first.
                    busWidth = Math.Abs(rangeValue2 - rangeValue1) + 1;
                    if (rangeValue1 <= rangeValue2)
                    {
                        busKind = TBusKind.eBusKindLowValueFirst;
                    }
                    else
                    {
                        busKind = TBusKind.eBusKindHighValueFirst;
                    }
                }
            }
            else
            {
                // The string is not a bus expression
                busPrefix = string.Empty;
                rangeString1 = string.Empty;
                rangeString2 = string.Empty;

                // It can be a sub-bus expression though: "d23"
                string src = id;
                string numberString = string.Empty;
                bool containsNumber = false;
                int len = src.Length;
                if (len > 0 && IsIdCharacter(src[0]))
                {
                    containsNumber = IsNumber(src[len - 1]);
                    if (containsNumber)
                    {
                        int lastNonNumberIndex;
                        // Walks left from the second-to-last character while digits continue; the
                        // body is empty because the stopping index is the result. For "abc123" it
                        // stops at index 2, the "c".
                        for (lastNonNumberIndex = len - 2; lastNonNumberIndex >= 0 && IsNumber(src[lastNonNumberIndex]); lastNonNumberIndex--)
                        {
                        }

                        numberString = src[(lastNonNumberIndex + 1)..];
                        src = src[..(lastNonNumberIndex + 1)];
                    }
                }

                // TryParse fails for a digit run too long for int, such as twelve digits, which
                // leaves busPrefix empty and busIndex at -1.
                if (containsNumber && int.TryParse(numberString, out int i))
                {
                    if (src.Length > 0)
                    {
                        busPrefix = src;
                        busIndex = i;
                    }
                }
            }
        }

        //returns true if it has a bus notation - doesn't validate conformation of the prefix
        //with respect to vhdl vector names, it merely determines bus presence
        public static bool GetBusPrefixAndRangeFromString(string s, ref string prefix, ref string first, ref string last)
        {
            // Decides on bus notation by the first "[" and the first "]": the trimmed text before
            // "[" becomes prefix, and the bracket content is split at ".." into first and last,
            // each trimmed. "D[7..0]" gives "D", "7" and "0".
            prefix = string.Empty;
            first = string.Empty;
            last = string.Empty;
            s = DXP.StringUtils.Unnull(s);
            const string LBRACKET = "[";
            const string RBRACKET = "]";
            int pos = s.IndexOf(LBRACKET);
            if (pos < 0) // no bracket found
            {
                return false;
            }

            int endPos = s.IndexOf(RBRACKET);
            if (endPos < 0)
            {
                return false;
            }

            prefix = s[..pos].Trim();
            s = s[(pos + 1)..endPos].Trim(); // go for the inside of brackets, stripping outside of them
            // Without ".." inside the brackets, first and last stay empty but the method still
            // returns true; AnalyseBusString then reports such an id as undefined.
            pos = s.IndexOf("..");
            if (pos >= 0)
            {
                first = s[..pos].Trim();
                last = s[(pos + 2)..].Trim();
            }
            return true;
        }

        /// <summary>
        /// Orders LogicalClass objects by ClassId with the alphanumeric comparator. A pair where
        /// either side is not a LogicalClass, including null, compares as 0.
        /// </summary>
        public static int CompareClasses(object object1, object object2)
        {
            if (object1 is LogicalClass c1)
            {
                if (object2 is LogicalClass c2)
                {
                    return DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(c1.ClassId, c2.ClassId);
                }
            }
            return 0;
        }

        /// <summary>
        /// Reverse of NetItemKindToObjectId for its eight pairs. An unlisted id falls back to
        /// ikShortCircuit, so eIdAbstractObject maps to ikShortCircuit and back to
        /// kWorkspaceObjectIdShortCircuit.
        /// </summary>
        public static TNetItemKinds ObjectIdToNetItemKind(TWorkspaceObjectId aObjectId)
        {
            switch (aObjectId)
            {
                case TWorkspaceObjectId.kWorkspaceObjectIdShortCircuit:
                    {
                        return TNetItemKinds.ikShortCircuit;
                    }
                case TWorkspaceObjectId.eIdDirective:
                    {
                        return TNetItemKinds.ikNoErc;
                    }
                case TWorkspaceObjectId.eIdNet:
                    {
                        return TNetItemKinds.ikNet;
                    }
                case TWorkspaceObjectId.eIdBus:
                    {
                        return TNetItemKinds.ikBus;
                    }
                case TWorkspaceObjectId.kWorkspaceObjectIdNetTie_BOM:
                    {
                        return TNetItemKinds.ikNetTie_BOM;
                    }
                case TWorkspaceObjectId.kWorkspaceObjectIdNetTie_NoBOM:
                    {
                        return TNetItemKinds.ikNetTie_NoBOM;
                    }
                case TWorkspaceObjectId.eIdSLDiagramHarness:
                    {
                        return TNetItemKinds.ikSignalHarness;
                    }
                case TWorkspaceObjectId.eIdHarnessEntry:
                    {
                        return TNetItemKinds.ikHarnessEntry;
                    }
                default:
                    return TNetItemKinds.ikShortCircuit;
            }
        }

        public static void Abort()
        {
            // Cancels the current operation by throwing OperationCanceledException, so this method
            // never returns normally.
            throw new OperationCanceledException();
        }

        // Returns the prefix, possibly of an array-type string like: 'a[2..0]' -> 'a'
        public static string GetBusPrefixFromId(string id)
        {
            string busPrefix = null;
            int busWidth = 0;
            int busIndex = 0;
            TBusKind busKind = default;
            string first = null;
            string last = null;
            int firstValue = 0;
            int lastValue = 0;

            // The prefix is kept only for a bracketed form whose range values both parsed:
            // "a[2..0]" gives "a", while "d23", "a[3]" and "a[x..0]" give an empty string because
            // firstValue or lastValue stays -1.
            AnalyseBusString(id, ref busPrefix, ref busWidth, ref busIndex, ref busKind, ref first, ref last, ref firstValue, ref lastValue);
            if (firstValue >= 0 && lastValue >= 0 && !string.IsNullOrEmpty(busPrefix))
            {
                return busPrefix;
            }
            return string.Empty;
        }

        /// <summary>
        /// Orders objects by the difference of their GetHashCode values, with null counting as 0,
        /// so objects with equal hash codes compare as equal.
        /// </summary>
        public static int ComparePointers(object object1, object object2)
        {
            int p1 = object1 != null ? object1.GetHashCode() : 0;
            int p2 = object2 != null ? object2.GetHashCode() : 0;
            return p1 - p2;
        }

        /// <summary>
        /// Orders PinPair objects by PinPairName; mismatched or null arguments give 0.
        /// </summary>
        public static int ComparePinPairs(object object1, object object2)
        {
            if (object1 is PinPair p1)
            {
                if (object2 is PinPair p2)
                {
                    return DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(p1.PinPairName, p2.PinPairName);
                }
            }
            return 0;
        }

        // Reading Function

        public static void ReadTextFromDocument(string fullPath, DXP.TStrings textLines)
        {
            // Reads the editor's contents for an open document, so edits not yet saved are
            // included; a closed document is read from disk.
            if (DXP.GlobalVars.ClientAPIAgile.IsDocumentOpen(fullPath))
            {
                ReadTextFromTextEditor(fullPath, textLines);
            }
            else
            {
                ReadTextFromFile(fullPath, textLines);
            }
        }

        private static void ReadTextFromTextEditor(string fullPath, DXP.TStrings textLines)
        {
            // An open document that is not an ITextDocument falls through to the file read below.
            if (DXP.GlobalVars.ClientAPIAgile.GetDocumentByPath(fullPath) is ITextDocument textDoc)
            {
                textLines.Text = textDoc.GetWideText();
                return;
            }

            // fall back to simple file read
            if (File.Exists(fullPath))
            {
                // When the file does not exist either, textLines is left as the caller passed it
                // rather than cleared.
                textLines.LoadFromFile(fullPath);
            }
        }

        private static void ReadTextFromFile(string path, DXP.TStrings textLines)
        {
            // A missing file leaves textLines unchanged.
            if (File.Exists(path))
            {
                textLines.LoadFromFile(path);
            }
        }

        // StringList helper functions

        public static void FillListToFull(DXP.TStringList aList, int aToCapacity, bool aRepeatLast)
        {
            // Makes the list exactly aToCapacity long. A short list is padded with its last item
            // when aRepeatLast is set and with empty strings otherwise; a long list loses its
            // tail. With 2 items and capacity 5, three items are added; with 7 items and capacity
            // 5, indices 6 and 5 are deleted. An empty list is padded with empty strings even when
            // aRepeatLast is true.
            string s = string.Empty;
            if (aRepeatLast && aList.Count > 0)
            {
                s = aList[aList.Count - 1];
            }

            for (int i = aList.Count; i < aToCapacity; i++)
            {
                aList.Add(s);
            }

            // Deletes from the end backwards, so the indices still to be visited do not shift; a
            // negative capacity empties the list.
            for (int i = aList.Count - 1; i >= aToCapacity; i--)
            {
                aList.Delete(i);
            }
        }
        public static void ReverseList(DXP.TStringList aList)
        {
            // Reverses in place by swapping mirrored pairs for Count/2 iterations. With 5 items it
            // swaps indices 0 and 4, then 1 and 3, and leaves the middle item; with 0 or 1 items
            // it does nothing.
            for (int i = 0, loopTo = aList.Count / 2; i < loopTo; i++)
            {
                string s = aList[i];
                aList[i] = aList[aList.Count - i - 1];
                aList[aList.Count - i - 1] = s;
            }
        }

        // Sort Helpers
        public static int CompareVHDLEntities(object object1, object object2)
        {
            // Orders VHDLEntity objects by Name; pairs of other types give 0.
            if (object1 is VHDLEntity v1)
            {
                if (object2 is VHDLEntity v2)
                {
                    return DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(v1.Name, v2.Name);
                }
            }

            return 0;
        }

        /// <summary>
        /// Sorts LogicalRule objects on a seven-step key: rule kind as a numeric enum difference,
        /// then UniqueId, Attributes, RuleName, both scope expressions, Comment and Description.
        /// Each step is consulted only when all earlier ones tie, and any non-LogicalRule argument
        /// gives 0.
        /// </summary>
        public static int CompareRules(object object1, object object2)
        {
            int result = 0;
            if (object1 is LogicalRule r1)
            {
                if (object2 is LogicalRule r2)
                {
                    result = (int)r1.RuleKind - (int)r2.RuleKind;
                    if (result == 0)
                    {
                        result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(r1.UniqueId, r2.UniqueId);
                    }

                    if (result == 0)
                    {
                        result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(r1.Attributes, r2.Attributes);
                    }

                    if (result == 0)
                    {
                        result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(r1.RuleName, r2.RuleName);
                    }

                    if (result == 0)
                    {
                        result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(r1.Scope1Expression, r2.Scope1Expression);
                    }

                    if (result == 0)
                    {
                        result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(r1.Scope2Expression, r2.Scope2Expression);
                    }

                    if (result == 0)
                    {
                        result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(r1.Comment, r2.Comment);
                    }

                    if (result == 0)
                    {
                        result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(r1.Description, r2.Description);
                    }
                }
            }
            return result;
        }

        public static TWorkspaceObjectId GetDocumentIdFromFullPath(string fullPath)
        {
            // fullPath is header file(H file) from VHDLEntity, which is document file.
            // vhdl entity is not project document, we need to check the document kind of this file
            return GetProjectIdFromFullPath(fullPath);
        }

        /// <summary>
        /// A plain client kind lookup followed by GetObjectIdFromDocumentKind, so it returns
        /// document ids as readily as project ids: a kind of PCBPROJECT gives eIdProjectBoardLevel
        /// and SCH gives eIdDocumentSCH. An empty kind gives eIdAbstractObject, and none of the
        /// special cases of GetDocumentKindFromFullPath apply.
        /// </summary>
        public static TWorkspaceObjectId GetProjectIdFromFullPath(string fullPath)
        {
            TWorkspaceObjectId workspaceObjectId = TWorkspaceObjectId.eIdAbstractObject;
            string docKind = DXP.GlobalVars.ClientAPIAgile.GetDocumentKindFromDocumentPath(fullPath);
            if (!string.IsNullOrEmpty(docKind))
            {
                workspaceObjectId = GetObjectIdFromDocumentKind(docKind);
                // Projects(could be nested)
                // SuperProjects(PCBPROJECT, FPGAPROJECT, COREPROJECT, EMBEDDEDPROJECT)
                // SubProjects(INTEGRATEDLIBRARY)
                // OutJobs(SCRIPTPROJECT)
            }
            return workspaceObjectId;
        }

        /// <summary>
        /// Matches the string against each enum member's ToString, so the caller must pass the
        /// identifier itself, such as "eFMSDropDownList_OneProcess". The loop steps through every
        /// integer value from OneProcess to ThreeProcesses. When nothing matches, OneProcess is
        /// returned through the out parameter together with false.
        /// </summary>
        public static bool StringToFSMCodingStyle(string codingString, out TFSMCodingStyle_DropDownList codingStyleEnum)
        {
            for (TFSMCodingStyle_DropDownList codingItem = TFSMCodingStyle_DropDownList.eFMSDropDownList_OneProcess; codingItem <= TFSMCodingStyle_DropDownList.eFMSDropDownList_ThreeProcesses; codingItem++)
            {
                if (DXP.StringUtils.SameText(codingItem.ToString(), codingString)) // coding string is the same string as in the enum
                {
                    codingStyleEnum = codingItem;
                    return true;
                }
            }

            // none matched
            codingStyleEnum = TFSMCodingStyle_DropDownList.eFMSDropDownList_OneProcess;
            return false;
        }
        /// <summary>
        /// Same scheme as StringToFSMCodingStyle, over the values from Binary to Gray; when nothing
        /// matches, Binary is returned together with false.
        /// </summary>
        public static bool StringToFSMEncodingStyle(string encodingString, out TFSMEncodingStyle_DropDownList encodingStyleEnum)
        {
            for (TFSMEncodingStyle_DropDownList encodingItem = TFSMEncodingStyle_DropDownList.eFMSDropDownList_Binary; encodingItem <= TFSMEncodingStyle_DropDownList.eFMSDropDownList_Gray; encodingItem++)
            {
                if (DXP.StringUtils.SameText(encodingItem.ToString(), encodingString)) // coding string is the same string as in the enum
                {
                    encodingStyleEnum = encodingItem;
                    return true;
                }
            }

            // none matched
            encodingStyleEnum = TFSMEncodingStyle_DropDownList.eFMSDropDownList_Binary;
            return false;
        }

        /// <summary>
        /// True when the path's kind maps to an id in BasicDeclarations.AllProjectSet; an empty
        /// kind gives false without the mapping step.
        /// </summary>
        public static bool PathIsProjectFile(string fullPath)
        {
            string documentKind = DXP.GlobalVars.ClientAPIAgile.GetDocumentKindFromDocumentPath(fullPath);
            if (string.IsNullOrEmpty(documentKind))
            {
                return false;
            }
            else
            {
                return BasicDeclarations.AllProjectSet.Contains(GetObjectIdFromDocumentKind(documentKind));
            }
        }

        public static bool PathIsSolutionFile(string aFullPath)
        {
            // Queries DXP.GlobalVars.Client rather than the ClientAPIAgile used by the
            // neighbouring predicates. It then accepts only the kind that maps to
            // eIdProjectSolution, which in the mapping above is "Solution".
            string docKind = DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(aFullPath);
            if (string.IsNullOrEmpty(docKind))
            {
                return false;
            }

            return GetObjectIdFromDocumentKind(docKind) == TWorkspaceObjectId.eIdProjectSolution;
        }

        // for sorting reasons

        public static int CompareRooms(object object1, object object2)
        {
            // Orders Room objects by RoomName; other or null arguments give 0.
            if (object1 is Room r1)
            {
                if (object2 is Room r2)
                {
                    return DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(r1.RoomName, r2.RoomName);
                }
            }
            return 0;
        }

        /// <summary>
        /// Inverse of TrySplitParameterNameAndConfig: "Width" with configuration "Cfg1" becomes
        /// "Width:Cfg1", and an empty or null configuration returns the name alone. A name that
        /// itself contains a colon is split at that colon when parsed back.
        /// </summary>
        public static string BuildParameterFullName(Parameter aParameter)
        {
            string aConfig = aParameter.ConfigurationName;
            if (string.IsNullOrEmpty(aConfig))
            {
                return aParameter.Name;
            }
            else
            {
                return aParameter.Name + ":" + aConfig;
            }
        }

        public static string GetDocumentDescriptionFromFullPath(string fullPath)
        {
            // Combines the plain client kind lookup with the description table in WMBasicUtils;
            // the special path cases of GetDocumentKindFromFullPath are not applied.
            return WMBasicUtils.GetDescriptionForDocumentKind(DXP.GlobalVars.ClientAPIAgile.GetDocumentKindFromDocumentPath(fullPath));
        }


        // Treeview helper functions

        public static void AddListViewParameter(ITree listView, string name, string value, string formalType)
        {
            // Adds a top-level row with the trimmed name in column 0 and the trimmed value in
            // column 1; a null name or value throws from Trim.
            ITreeNode item = listView.Add();
            item.SetStringValue(0, name.Trim());
            item.SetStringValue(1, value.Trim());
        }

        public static void AddListViewParameter(ITree listView, string name, string value)
        {
            AddListViewParameter(listView, name, value, string.Empty);
        }

        /// <summary>
        /// Adds the node under parentNode, or at the top level when parentNode is null, then sets
        /// the caption in column 0 and the attached data. The same image index is used for the
        /// normal and selected states, so the icon does not change on selection.
        /// </summary>
        public static ITreeNode AddTreeNode(ITree treeView, ITreeNode parentNode, string caption, int image, object data)
        {
            ITreeNode node;
            if (parentNode != null)
            {
                node = parentNode.AddChild();
            }
            else
            {
                node = treeView.Add();
            }

            node.SetString(0, caption);
            node.SetData(data);
            node.SetImageIndex(image);
            node.SetSelectedIndex(image);
            return node;
        }
        /// <summary>
        /// Simple English plural: a trailing y becomes ies, a trailing h adds es, and anything else
        /// adds s, with the suffix matching the case of the last character. "Entity" gives
        /// "Entities", "BATCH" gives "BATCHES" and "Pin" gives "Pins". Null or empty input is
        /// returned as is.
        /// </summary>
        public static string GetPluralString(string s)
        {
            string result = s;
            if (string.IsNullOrEmpty(result))
            {
                return result;
            }

            char lastChar = result[result.Length - 1];
            string addBy;
            switch (lastChar)
            {
                case 'y':
                    result = result[..^1];
                    addBy = "ies";
                    break;
                case 'Y':
                    result = result[..^1];
                    addBy = "IES";
                    break;
                case 'h':
                    addBy = "es";
                    break;
                case 'H':
                    addBy = "ES";
                    break;
                default:
                    // A character equal to its own upper-case form gets "S". That holds for digits
                    // and punctuation too, so "Layer2" becomes "Layer2S".
                    if (string.Equals(lastChar.ToString(), lastChar.ToString().ToUpper()))
                    {
                        addBy = "S";
                    }
                    else
                    {
                        addBy = "s";
                    }
                    break;
            }
            return result + addBy;
        }

        // to display the workspace on a web server add the client type parameter
        public static string AddClientTypeParameterToURL(string aURL, string aOpenedFrom = null)
        {
            // Only a null aOpenedFrom is replaced by the product's client code; an empty string
            // passed explicitly is kept and yields "OpenedFrom=" with no value.
            if (aOpenedFrom == null)
            {
                aOpenedFrom = EDP.GlobalVars.ProductFeatures.GetSystemFeatures().ClientCode();
            }
            // Joins with & when the URL already contains a ?, and with ? otherwise: "page?a=1"
            // becomes "page?a=1&OpenedFrom=X" and "page" becomes "page?OpenedFrom=X".
            return aURL + (aURL.Contains("?") ? "&" : "?") + "OpenedFrom=" + aOpenedFrom;
        }

        public static TConnectionCode GetConnectionCodeByShortString(string aShortString)
        {
            // Reading through ConnectionCodes builds the map on first use. An unknown short string
            // throws KeyNotFoundException from the dictionary indexer, and keys compare with the
            // default case-sensitive string comparer.
            return BasicUtils.ConnectionCodes[aShortString];
        }

        public static string GetConnectionNameByShortString(string aShortString)
        {
            // Two lookups: the short string gives the code through the map, and the code gives its
            // display string from the constants table. An unknown short string throws before the
            // second lookup.
            return RT_Workspace.Consts.cConnectionCodeStrings[GetConnectionCodeByShortString(aShortString)];
        }

        public static TErrorKind GetErrorKindFromString(string aString)
        {
            TErrorKind result = default;
            // Throwing counterpart of FindErrorKindByString, for callers that treat an unknown
            // name as an error.
            if (!FindErrorKindByString(aString, ref result))
            {
                throw new KeyNotFoundException("Item not found: " + aString);
            }
            return result;
        }

        public static string ErrorLevelToString(TErrorLevel aErroLevel)
        {
            // Direct table lookup indexed by the error level value.
            return RT_ClientServerInterface.Consts.cErrorLevelStrings[aErroLevel];
        }

        /// <summary>
        /// True only for paths whose kind maps to eIdWorkspace, which the mapping gives for
        /// "PROJECTGROUP"; an empty kind gives false.
        /// </summary>
        public static bool PathIsWorkspaceFile(string fullPath)
        {
            string documentKind = DXP.GlobalVars.ClientAPIAgile.GetDocumentKindFromDocumentPath(fullPath);

            bool result;
            if (string.IsNullOrEmpty(documentKind))
            {
                result = false;
            }
            else
            {
                result = GetObjectIdFromDocumentKind(documentKind) == TWorkspaceObjectId.eIdWorkspace;
            }

            return result;
        }

        /// <summary>
        /// Reverse of GetObjectIdFromDocumentKind for a subset of ids, with "TEXT" as the fallback
        /// for any id not handled. An id shared by several kinds returns one of them. Ids such as
        /// eIdDocumentPVLIB, eIdDocumentWave and eIdDocumentDraftsman have no case here and give
        /// "TEXT". Several cases also depend on product features; when the feature is off they
        /// break out of the switch and end at "TEXT" too.
        /// </summary>
        public static string GetDocumentKindFromObjectId(TWorkspaceObjectId objectId)
        {
            switch (objectId)
            {
                case TWorkspaceObjectId.eIdDocumentEDIF:
                    {
                        return "EDIF";
                    }
                case TWorkspaceObjectId.eIdDocumentCylelorNetlist:
                    {
                        return "PROTELNETLIST";
                    }
                case TWorkspaceObjectId.eIdDocumentPCADNetlist:
                    {
                        return "PCAD16_NETLIST";
                    }
                case TWorkspaceObjectId.eIdDocumentPCB:
                    {
                        return "PCB";
                    }
                case TWorkspaceObjectId.eIdDocumentSCH:
                    {
                        return "SCH";
                    }
                case TWorkspaceObjectId.eIdDocumentSCHLIB:
                    {
                        return "SCHLIB";
                    }
                case TWorkspaceObjectId.eIdDocumentPCBLIB:
                    {
                        return "PCBLIB";
                    }
                case TWorkspaceObjectId.eIdDocumentCUPL:
                    {
                        return "CUPL";
                    }
                case TWorkspaceObjectId.eIdDocumentAdvSimModel:
                    {
                        return "MDL";
                    }
                case TWorkspaceObjectId.eIdDocumentAdvSimSubCircuit:
                    {
                        return "CKT";
                    }
                case TWorkspaceObjectId.eIdDocumentVHDL:
                    {
                        return "VHDL";
                    }
                case TWorkspaceObjectId.eIdDocumentVERILOG:
                    {
                        return "VERILOG";
                    }
                case TWorkspaceObjectId.eIdConstraint:
                    {
                        return "CONSTRAINT";
                    }
                case TWorkspaceObjectId.eIdDocumentVendorConstraints:
                    {
                        return "VENDORCONSTRAINT";
                    }
                case TWorkspaceObjectId.eIdProjectSystemDesign:
                    {
                        // With system level design unavailable, break leaves the switch and the
                        // method returns "TEXT" instead of "SystemDesign"; the other feature-gated
                        // cases below behave the same way.
                        if (EDP.GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign())
                        {
                            return "SystemDesign";
                        }

                        break;
                    }
                case TWorkspaceObjectId.eIdProjectBoardLevel:
                    {
                        return "PCBPROJECT";
                    }
                case TWorkspaceObjectId.eIdProjectFPGA:
                    {
                        return "FPGAPROJECT";
                    }
                case TWorkspaceObjectId.eIdProjectCore:
                    {
                        return "COREPROJECT";
                    }
                case TWorkspaceObjectId.eIdProjectEmbedded:
                    {
                        return "EMBEDDEDPROJECT";
                    }
                case TWorkspaceObjectId.eIdDocumentIntegratedLib:
                    {
                        return "INTEGRATEDLIBRARY";
                    }
                case TWorkspaceObjectId.eIdProjectScript:
                    {
                        return "SCRIPTPROJECT";
                    }
                case TWorkspaceObjectId.eIdProjectHarness:
                    {
                        if (EDP.GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign())
                        {
                            return "HarnessProject";
                        }

                        break;
                    }
                case TWorkspaceObjectId.eIdProjectHarnessDesign:
                    {
                        // Harness design ids are gated on HarnessDesignAvailable, not on the
                        // system level design check used for the SystemDesign, HarnessProject,
                        // SdDoc and MultiBoardAssembly ids.
                        if (EDP.GlobalVars.ProductFeatures.GetSystemFeatures().HarnessDesignAvailable())
                        {
                            return "HarnessDesign";
                        }

                        break;
                    }
                case TWorkspaceObjectId.eIdProjectLibrary:
                    {
                        return "INTLIBRARY";
                    }
                case TWorkspaceObjectId.eIdDocumentPCadPcb:
                    {
                        return "PCADPCB";
                    }
                case TWorkspaceObjectId.eIdDocumentPCadLib:
                    {
                        return "PCADLIB";
                    }
                case TWorkspaceObjectId.eIdProjectFreeDocuments:
                    {
                        return "FREEDOCSPROJECT";
                    }
                case TWorkspaceObjectId.eIdDocumentHarnessDefinitions:
                    {
                        return "HARNESS";
                    }
                case TWorkspaceObjectId.eIdDocumentC:
                    {
                        return "C";
                    }
                case TWorkspaceObjectId.eIdDocumentH:
                    {
                        return "H";
                    }
                case TWorkspaceObjectId.eIdDocumentBOM:
                    {
                        return "BOM";
                    }
                case TWorkspaceObjectId.eIdConstraintManagerData:
                    {
                        return "CstrPCB";
                    }
                case TWorkspaceObjectId.eIdSchConstraintsData:
                    {
                        return "CstrSCH";
                    }
                case TWorkspaceObjectId.eIdDocumentConstraintManagerPCB:
                    {
                        return "CmPcbDoc";
                    }
                case TWorkspaceObjectId.eIdDocumentSystemDesign:
                    {
                        if (EDP.GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign())
                        {
                            return "SdDoc";
                        }

                        break;
                    }
                case TWorkspaceObjectId.eIdDocumentMBA:
                    {
                        if (EDP.GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign())
                        {
                            return "MultiBoardAssembly";
                        }

                        break;
                    }
                case TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram:
                    {
                        if (EDP.GlobalVars.ProductFeatures.GetSystemFeatures().HarnessDesignAvailable())
                        {
                            return "HarnessWiringDiagram";
                        }
                        break;
                    }
                case TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing:
                    {
                        if (EDP.GlobalVars.ProductFeatures.GetSystemFeatures().HarnessDesignAvailable())
                        {
                            return "HarnessLayoutDrawing";
                        }
                        break;
                    }
                case TWorkspaceObjectId.eIdDocumentElectronicsSystemDesign:
                    {
                        // This id is gated on its own feature check,
                        // ElectronicsSystemDesignAvailable.
                        if (EDP.GlobalVars.ProductFeatures.GetSystemFeatures().ElectronicsSystemDesignAvailable())
                        {
                            return "ESD";
                        }
                        break;
                    }
                case TWorkspaceObjectId.eIdDocumentConstraintManagerSCH:
                    {
                        return "SchConstraintsData";
                    }
                case TWorkspaceObjectId.eIdProjectSolution:
                    {
                        return "Solution";
                    }
            }

            // Reached by unlisted ids and by gated ids whose feature is off.
            return "TEXT";
        }
        public static bool IsSearchPathDocument(string fullPath)
        {
            // Class-based test through IsDocumentOfClass, so it works for open and closed
            // documents alike, using the window kind registered for the path's kind.
            return IsDocumentOfClass(fullPath, "SearchPathDocument");
        }
    }
}
