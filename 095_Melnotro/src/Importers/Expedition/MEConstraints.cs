/*
 * Reads a constraints XML file into in-memory tables, then writes them onto a PCB board. The
 * result is net classes, a layer stack, clearance, width and differential-pair routing rules, and
 * differential pair objects. The caller names the file with ReadFromFile, may register rule-area
 * rooms per scheme with AddSchemaRoom, and then calls ImportToAD. ImportToAD parses everything
 * first through LoadFileData and only on success runs the board-writing steps in a fixed order.
 * Parsing fills dictionaries keyed by layer number, net name, net class, rule id and scheme name,
 * whose leaf values are boxed ints, doubles or strings made by ValueToVariant. The rule builders
 * read those tables, convert coordinates with TranslateUtils, and reuse any rule already found
 * under the name they generate.
 */
using DXP;
using PCB;
using RT_PCB;
using Rt_LayerStackManager.Interfaces;
using System.Globalization;
using System.Xml.Linq;
using Melnotro.Importers.Common.Utils;
using System.Collections.Generic;
using Melnotro.Importers.Expedition.Utils;
using System.IO;
using System;

namespace Melnotro.Importers.Expedition
{
    public static class MEConstraints
    {
        /// <summary>
        /// Holds one differential pair read from a DiffNets child: the net names taken from its Net
        /// children as NetA and NetB, and the values of its Constraints child keyed by constraint
        /// name.
        /// </summary>
        public class TDiffNet
        {
            public Dictionary<string, object> Constraints;
            public string NetA = "";
            public string NetB = "";
            public string Rule = "";

            public TDiffNet()
            {
                Constraints = new Dictionary<string, object>();
            }
        }

        /// <summary>
        /// Rule tables for one scheme, each mapping a name to a map from layer number to constraint
        /// values. The empty-string layer key holds the values of the rule's own Constraints child,
        /// which apply regardless of layer. FNCRuleList is keyed by net class name and feeds the
        /// width and differential-pair rules; FClearRuleList is keyed by clearance rule name and
        /// feeds the clearance rules.
        /// </summary>
        public class TSchemeRules
        {
            public Dictionary<string, Dictionary<string, Dictionary<string, object>>> FNCRuleList;
            public Dictionary<string, Dictionary<string, Dictionary<string, object>>> FClearRuleList;

            public TSchemeRules()
            {
                FNCRuleList = new Dictionary<string, Dictionary<string, Dictionary<string, object>>>();
                FClearRuleList = new Dictionary<string, Dictionary<string, Dictionary<string, object>>>();
            }
        }

        /// <summary>
        /// Keeps every parsed table as instance state, so one instance serves one file and one
        /// board; ImportToAD sets fBoard before any step that writes to it.
        /// </summary>
        public class TMEConstraints
        {
            /// <summary>
            /// The master scheme applies board-wide: rules made for it get no room condition and no
            /// scheme suffix in their names, which is how the master default clearance rule ends up
            /// named plain Clearance.
            /// </summary>
            public const string MasterSchemeName = "(Master)";
            public const string DefaultRuleKey = "(Default Rule)";
            public const string DefaultKey = "(Default)";

            /// <summary>
            /// Templates filled with string.Format and joined with SpaceAndSpaceKey into rule scope
            /// expressions; for example InNetClassCondition with PWR gives InNetClass('PWR').
            /// </summary>
            public const string WithinRoomCondition = "WithinRoom('{0}')";
            public const string InNetClassCondition = "InNetClass('{0}')";
            public const string OnLayerCondition = "OnLayer('{0}')";
            public const string SpaceAndSpaceKey = " And ";

            /// <summary>
            /// Path of the constraints file, set by ReadFromFile; it stays empty until a file that
            /// exists is given.
            /// </summary>
            protected string fCesFile;
            /// <summary>
            /// Board that receives every created object; assigned in ImportToAD just before parsing
            /// and the import steps.
            /// </summary>
            protected IPCB_Board fBoard;

            /// <summary>
            /// Default clearance rule per scheme name, registered by CreateClearanceRule when it
            /// handles a rule with no classes and no layer. Every later rule of that scheme copies
            /// all clearance pairs from it before its own values are set.
            /// </summary>
            protected Dictionary<string, IPCB_ClearanceConstraint> fDefaultClearanceRules;
            /// <summary>
            /// Layer number attribute mapped to layer data: NAME plus constraint values such as
            /// HEIGHT, DIELCONST, LOSS_TAN, ER_FREQ, LAYER_USAGE and LAYER_TECH that
            /// UpdateLayerStack reads.
            /// </summary>
            protected Dictionary<string, Dictionary<string, object>> fLayerList;
            /// <summary>
            /// Declared net class name mapped to its member net names. The lists start empty, and
            /// LoadDataList fills them from fPhysNetList after the whole file has been read.
            /// </summary>
            protected Dictionary<string, List<string>> fNetClasses;
            /// <summary>
            /// Names of the ClearRule entries under Design; the clearance values themselves come
            /// from the scheme sections.
            /// </summary>
            protected List<string> fClearRules;
            protected List<TDiffNet> fDiffNets;
            /// <summary>
            /// Net name mapped to its data. NETCLASS is always present, empty when the attribute is
            /// missing, next to any constraint values of that net.
            /// </summary>
            protected Dictionary<string, Dictionary<string, object>> fPhysNetList;
            /// <summary>
            /// Class-to-class rule id mapped to its constraint values, among them the C2C_SCHEME,
            /// C2C_RULE_TYPE, C2C_RULE, C2C_FRCLASS and C2C_TOCLASS keys that CreateClearanceRules
            /// filters on.
            /// </summary>
            protected Dictionary<string, Dictionary<string, object>> fC2CRuleList;
            protected Dictionary<string, TSchemeRules> fSchemeRules;
            /// <summary>
            /// Scheme name mapped to room names, filled only through AddSchemaRoom. It decides
            /// which non-master schemes get rules and supplies their WithinRoom conditions.
            /// </summary>
            protected Dictionary<string, List<string>> fSchemaToRooms;

            #region Parsing .ces file
            /// <summary>
            /// Only ElecNets children are read; other children of Connectivity are ignored. Element
            /// names are compared on their local name, so any XML namespace on the elements plays
            /// no part in the match.
            /// </summary>
            private void LoadConnectivity(XElement connectivityNode)
            {
                foreach (XElement node in connectivityNode.Elements())
                {
                    if (node.Name.LocalName.SameText("ElecNets"))
                    {
                        LoadElecNets(node);
                    }
                }
            }

            /// <summary>
            /// Dispatches each known Design child to its loader in document order. A section that
            /// appears twice is loaded twice, and loaders that use Dictionary.Add without a check,
            /// such as LoadNetClasses and LoadLayers, then throw on names already present.
            /// </summary>
            private void LoadDesign(XElement designNode)
            {
                foreach (XElement node in designNode.Elements())
                {
                    if (node.Name.LocalName.SameText("NetClasses"))
                    {
                        LoadNetClasses(node);
                    }
                    else if (node.Name.LocalName.SameText("ClearRules"))
                    {
                        LoadClearRules(node);
                    }
                    else if (node.Name.LocalName.SameText("DiffNets"))
                    {
                        LoadDiffNets(node);
                    }
                    else if (node.Name.LocalName.SameText("Layers"))
                    {
                        LoadLayers(node);
                    }
                    else if (node.Name.LocalName.SameText("C2CClearRules"))
                    {
                        LoadC2CClearRules(node);
                    }
                    else if (node.Name.LocalName.SameText("Schemes"))
                    {
                        LoadSchemes(node);
                    }
                }
            }

            private void LoadElecNets(XElement elecNetsNode)
            {
                foreach (XElement node in elecNetsNode.Elements())
                {
                    if (node.Name.LocalName.SameText("ElecNet"))
                    {
                        LoadElecNet(node);
                    }
                }
            }

            /// <summary>
            /// Descends an ElecNet to its PhyNets; the electrical net itself contributes no data of
            /// its own.
            /// </summary>
            private void LoadElecNet(XElement elecNetNode)
            {
                foreach (XElement node in elecNetNode.Elements())
                {
                    if (node.Name.LocalName.SameText("PhyNets"))
                    {
                        LoadPhyNets(node);
                    }
                }
            }

            private void LoadPhyNets(XElement phyNetsNode)
            {
                foreach (XElement node in phyNetsNode.Elements())
                {
                    if (node.Name.LocalName.SameText("PhyNet"))
                    {
                        LoadPhyNet(node);
                    }
                }
            }

            /// <summary>
            /// The first PhyNet with a given name wins, and a later one with the same name is
            /// skipped together with its constraints. A missing name attribute gives the key empty
            /// string, so all unnamed nets share one entry.
            /// </summary>
            private void LoadPhyNet(XElement phyNetNode)
            {
                Dictionary<string, object> constList;

                string netName = (string)phyNetNode.Attribute("name") ?? string.Empty;

                if (fPhysNetList.ContainsKey(netName))
                {
                    return;
                }

                // NETCLASS is stored even when empty; LoadDataList later adds the net to that
                // class only if the class was declared under NetClasses.
                string netClass = (string)phyNetNode.Attribute("net_class") ?? string.Empty;
                constList = new Dictionary<string, object>
                {
                    { "NETCLASS", netClass }
                };

                // The entry goes into the table before its constraints are read; constList is then
                // filled in place, so the stored map gains them.
                fPhysNetList.Add(netName, constList);
                FindAndLoadConstraints(phyNetNode, constList);
            }

            /// <summary>
            /// Children that are not NetClass or have no name are skipped. A repeated class name
            /// makes Add throw, which ends parsing and is logged by LoadFileData.
            /// </summary>
            private void LoadNetClasses(XElement netClassesNode)
            {
                foreach (XElement node in netClassesNode.Elements())
                {
                    string netClassName = (string)node.Attribute("name") ?? string.Empty;

                    if (node.Name.LocalName.SameText("NetClass") && netClassName != "")
                    {
                        fNetClasses.Add(netClassName, new List<string>());
                    }
                }
            }

            private void LoadClearRules(XElement clearRulesNode)
            {
                foreach (XElement node in clearRulesNode.Elements())
                {
                    string clearRuleName = (string)node.Attribute("name") ?? string.Empty;

                    if (node.Name.LocalName.SameText("ClearRule") && (clearRuleName != ""))
                    {
                        fClearRules.Add(clearRuleName);
                    }
                }
            }

            /// <summary>
            /// Every child of DiffNets yields a TDiffNet, whatever its element name. The pair count
            /// and the index later used for pair names therefore count all children.
            /// </summary>
            private void LoadDiffNets(XElement diffNetsNode)
            {
                bool netA;
                TDiffNet diffNet;

                foreach (XElement node in diffNetsNode.Elements())
                {
                    // Net children alternate between NetA and NetB. With nets P, N and X in that
                    // order, P goes to NetA, N to NetB, and X then overwrites NetA.
                    netA = false;
                    diffNet = new TDiffNet();
                    fDiffNets.Add(diffNet);

                    foreach (XElement dnNode in node.Elements())
                    {
                        if (dnNode.Name.LocalName.SameText("Net"))
                        {
                            string netName = (string)dnNode.Attribute("name") ?? string.Empty;
                            if (!netA)
                            {
                                diffNet.NetA = netName;
                            }
                            else
                            {
                                diffNet.NetB = netName;
                            }
                            netA = !netA;
                        }
                        else if (dnNode.Name.LocalName.SameText("Constraints"))
                        {
                            // Constraints are read straight from this child with LoadConstraints,
                            // so several Constraints children merge into one map.
                            LoadConstraints(dnNode, diffNet.Constraints);
                        }
                    }
                }
            }

            /// <summary>
            /// Layers with no name are skipped. The key is the number attribute as written, so the
            /// entry is found later only if it equals a decimal string that UpdateLayerStack
            /// builds, such as 1 or 2. A repeated number makes Add throw.
            /// </summary>
            private void LoadLayers(XElement layersNode)
            {
                string layerName, layerKey;
                Dictionary<string, object> layerData;

                foreach (XElement node in layersNode.Elements())
                {
                    if (node.Name.LocalName.SameText("Layer"))
                    {
                        layerName = (string)node.Attribute("name") ?? string.Empty;
                        if (!string.IsNullOrEmpty(layerName))
                        {
                            layerKey = (string)node.Attribute("number") ?? string.Empty;
                            layerData = new Dictionary<string, object>
                            {
                                { "NAME", layerName }
                            };
                            // The map is stored before FindAndLoadConstraints fills it, so the
                            // table sees the constraints added next to NAME.
                            fLayerList.Add(layerKey, layerData);
                            FindAndLoadConstraints(node, layerData);
                        }
                    }
                }
            }

            /// <summary>
            /// Rules without an id are skipped, and so is any later rule that reuses an id, so the
            /// first definition of an id wins.
            /// </summary>
            private void LoadC2CClearRules(XElement c2CClearRulesNode)
            {
                string c2CID;
                Dictionary<string, object> constList;

                foreach (XElement node in c2CClearRulesNode.Elements())
                {
                    if (node.Name.LocalName.SameText("C2CClearRule"))
                    {
                        c2CID = (string)node.Attribute("id") ?? string.Empty;
                        if (!string.IsNullOrEmpty(c2CID) && !fC2CRuleList.ContainsKey(c2CID))
                        {
                            constList = new Dictionary<string, object>();
                            fC2CRuleList.Add(c2CID, constList);
                            FindAndLoadConstraints(node, constList);
                        }
                    }
                }
            }

            /// <summary>
            /// A scheme name seen twice reuses the same TSchemeRules, so its rule lists merge.
            /// Unnamed schemes are ignored together with all their rules.
            /// </summary>
            private void LoadSchemes(XElement schemesNode)
            {
                string schemeName;
                TSchemeRules schemeRules;

                foreach (XElement node in schemesNode.Elements())
                {
                    schemeName = (string)node.Attribute("name") ?? string.Empty;

                    if (!string.IsNullOrEmpty(schemeName))
                    {
                        if (!fSchemeRules.TryGetValue(schemeName, out schemeRules))
                        {
                            schemeRules = new TSchemeRules();
                            fSchemeRules.Add(schemeName, schemeRules);
                        }

                        foreach (XElement n in node.Elements())
                        {
                            if (n.Name.LocalName.SameText("SchemeClearRules"))
                            {
                                LoadSchemeClearRules(n, schemeRules);
                            }
                            else if (n.Name.LocalName.SameText("SchemeNetClassRules"))
                            {
                                LoadSchemeNetClassRules(n, schemeRules);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Builds, for each new clearance rule name, a map from layer number to constraints.
            /// The rule's own Constraints go under the empty key and each LayerClearRules child
            /// under its number attribute; the first entry for a number wins. A rule name already
            /// present in this scheme is skipped whole.
            /// </summary>
            private void LoadSchemeClearRules(XElement schemeClearRulesNode, TSchemeRules schemeRules)
            {
                string clearRuleName, layerID;
                Dictionary<string, Dictionary<string, object>> ruleList;
                Dictionary<string, object> constList;

                foreach (XElement node in schemeClearRulesNode.Elements())
                {
                    if (node.Name.LocalName.SameText("SchemeClearRule"))
                    {
                        clearRuleName = (string)node.Attribute("name") ?? string.Empty;
                        if (!string.IsNullOrEmpty(clearRuleName) && !schemeRules.FClearRuleList.ContainsKey(clearRuleName))
                        {
                            ruleList = new Dictionary<string, Dictionary<string, object>>();
                            schemeRules.FClearRuleList.Add(clearRuleName, ruleList);

                            foreach (XElement n in node.Elements())
                            {
                                if (n.Name.LocalName.SameText("Constraints"))
                                {
                                    constList = new Dictionary<string, object>();
                                    // The empty key marks values that apply on every layer;
                                    // CreateNetClassRules reads them as the defaults that layer
                                    // entries are compared against. A second Constraints child
                                    // under the same rule makes this Add throw.
                                    ruleList.Add("", constList);
                                    LoadConstraints(n, constList);
                                }
                                else if (n.Name.LocalName.SameText("LayerClearRules"))
                                {
                                    foreach (XElement layerNode in n.Elements())
                                    {
                                        // A layer child without a number attribute gets the empty
                                        // key and is skipped if the general Constraints were read
                                        // before it.
                                        layerID = (string)layerNode.Attribute("number") ?? string.Empty;
                                        if (!ruleList.ContainsKey(layerID))
                                        {
                                            constList = new Dictionary<string, object>();
                                            ruleList.Add(layerID, constList);
                                            FindAndLoadConstraints(layerNode, constList);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Same layout as LoadSchemeClearRules, but keyed by net class name and reading
            /// LayerRules children; these entries feed the width and differential-pair rules.
            /// </summary>
            private void LoadSchemeNetClassRules(XElement schemeNetClassRulesNode, TSchemeRules schemeRules)
            {
                string netClassName, layerID;
                Dictionary<string, Dictionary<string, object>> ruleList;
                Dictionary<string, object> constList;

                foreach (XElement node in schemeNetClassRulesNode.Elements())
                {
                    if (node.Name.LocalName.SameText("SchemeNetClassRule"))
                    {
                        netClassName = (string)node.Attribute("name") ?? string.Empty;
                        if (!string.IsNullOrEmpty(netClassName) && !schemeRules.FNCRuleList.ContainsKey(netClassName))
                        {
                            ruleList = new Dictionary<string, Dictionary<string, object>>();
                            schemeRules.FNCRuleList.Add(netClassName, ruleList);

                            foreach (XElement n in node.Elements())
                            {
                                if (n.Name.LocalName.SameText("Constraints"))
                                {
                                    constList = new Dictionary<string, object>();
                                    ruleList.Add("", constList);
                                    LoadConstraints(n, constList);
                                }
                                else if (n.Name.LocalName.SameText("LayerRules"))
                                {
                                    foreach (XElement layerNode in n.Elements())
                                    {
                                        layerID = (string)layerNode.Attribute("number") ?? string.Empty;
                                        if (!ruleList.ContainsKey(layerID))
                                        {
                                            constList = new Dictionary<string, object>();
                                            ruleList.Add(layerID, constList);
                                            FindAndLoadConstraints(layerNode, constList);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Reads every Constraints child of the node into one map, so values from several
            /// Constraints children merge; a name repeated across them makes LoadConstraint's Add
            /// throw.
            /// </summary>
            private void FindAndLoadConstraints(XElement node, Dictionary<string, object> constraintsList)
            {
                foreach (XElement childNode in node.Elements())
                {
                    if (childNode.Name.LocalName.SameText("Constraints"))
                    {
                        LoadConstraints(childNode, constraintsList);
                    }
                }
            }

            /// <summary>
            /// Only Constraint children count; any other element inside Constraints is ignored.
            /// </summary>
            private void LoadConstraints(XElement constraintsNode, Dictionary<string, object> constraintsList)
            {
                foreach (XElement node in constraintsNode.Elements())
                {
                    if (node.Name.LocalName.SameText("Constraint"))
                    {
                        LoadConstraint(node, constraintsList);
                    }
                }
            }

            /// <summary>
            /// A constraint with an empty or missing value is not stored at all, so later code sees
            /// the key as absent rather than as zero. The type attribute decides through
            /// ValueToVariant whether an int, a double or the text is stored. A missing name stores
            /// the value under the empty key.
            /// </summary>
            private void LoadConstraint(XElement constraintNode, Dictionary<string, object> constraintsList)
            {
                string constraintValue = (string)constraintNode.Attribute("value") ?? string.Empty;

                if (constraintValue != "")
                {
                    string constraintName = (string)constraintNode.Attribute("name") ?? string.Empty;
                    string constraintType = (string)constraintNode.Attribute("type") ?? string.Empty;
                    constraintsList.Add(constraintName, ValueToVariant(constraintType, constraintValue));
                }
            }
            #endregion

            #region Import to ADS database
            /// <summary>
            /// Creates one net class object per declared class, even one with no members, and adds
            /// it to the board before adding members by name. If the class factory returns null,
            /// that class is skipped without a log message.
            /// </summary>
            private void CreateNetClasses()
            {
                string netName;
                List<string> netList;

                foreach (string netClassName in fNetClasses.Keys)
                {
                    netList = fNetClasses[netClassName];

                    IPCB_ObjectClass netClass = PCB.GlobalVars.PCBServer.PCBClassFactoryByClassMember(TClassMemberKind.eClassMember_Net);

                    if (netClass != null)
                    {
                        netClass.SetState_MemberKind(TClassMemberKind.eClassMember_Net);
                        netClass.SetState_Name(netClassName);
                        fBoard.AddPCBObject(netClass);

                        for (int i = 0, count = netList.Count; i < count; i++)
                        {
                            netName = netList[i];
                            netClass.AddMemberByName(netName);
                        }
                    }
                }
            }

            /// <summary>
            /// Runs CreateClearanceRules for every scheme registered through AddSchemaRoom. A
            /// scheme present in fSchemeRules but never registered with a room gets no clearance
            /// rules from this step.
            /// </summary>
            private void CreateRuleAreasClearanceRules()
            {
                foreach (string schemaName in fSchemaToRooms.Keys)
                {
                    if (fSchemaToRooms[schemaName].Count >= 1) // has wihinrom('RuleAreaName')
                    {
                        CreateClearanceRules(schemaName);
                    }
                }
            }

            /// <summary>
            /// Same selection of schemes as CreateRuleAreasClearanceRules, applied to width rules.
            /// </summary>
            private void CreateRuleAreasWidthRules()
            {
                foreach (string schemaName in fSchemaToRooms.Keys)
                {
                    if (fSchemaToRooms[schemaName].Count >= 1) // has wihinrom('RuleAreaName')
                    {
                        CreateWidthRules(schemaName);
                    }
                }
            }

            /// <summary>
            /// Same selection of schemes as CreateRuleAreasClearanceRules, applied to
            /// differential-pair routing rules.
            /// </summary>
            private void CreateRuleAreasDiffPairRules()
            {
                foreach (string schemaName in fSchemaToRooms.Keys)
                {
                    if (fSchemaToRooms[schemaName].Count >= 1) // has wihinrom('RuleAreaName')
                    {
                        CreateDiffPairRules(schemaName);
                    }
                }
            }

            /// <summary>
            /// Builds a stackup XML document from the board's master layer stack and fills
            /// thickness and dielectric properties from fLayerList. It then saves the document to
            /// the temp folder and applies it to the board through the layer stack manager server.
            /// Board layers keep their own names; the imported file supplies only properties,
            /// matched by counting layers of each kind. Any exception in the sequence is caught and
            /// logged, and a failure before ApplyToPcb leaves nothing applied.
            /// </summary>
            private void UpdateLayerStack()
            {
                int signalID, dielectricID;
                string layerName, planeLayerTypeId, signalLayerTypeId, coreLayerTypeId, prepregLayerTypeId;
                string overlayLayerTypeId, solderMaskLayerTypeId, pasteMaskTypeId, mechanicalTypeId;
                IPCB_LayerObjectIterator layerObjectsIterator;
                IPCB_LayerObject layerObject;
                Dictionary<string, object> layerData;
                XNamespace lsmNamespace = "http://melnotro.com/ns/LayerStackManager";

                // Get GUIDS in TypeId for Stackup.
                string GUIDByLayer(IPCB_LayerObject stackLayer, string layerTech)
                {
                    // Starts from the mechanical type and lets each later matching test override
                    // it, so a layer that passes several tests gets the type of the last one.
                    // layerTech matters only for dielectric layers: PrePreg picks the prepreg type
                    // and any other text the core type.
                    string typeId = mechanicalTypeId;
                    if (stackLayer.V7_LayerID().ToV7().InSignalLayers())
                    {
                        typeId = signalLayerTypeId;
                    }
                    if (stackLayer.V7_LayerID().ToV7().InInternalPlanes())
                    {
                        typeId = planeLayerTypeId;
                    }
                    if (stackLayer.V7_LayerID().ToV7().InDielectricLayers())
                    {
                        if (layerTech.SameText("PrePreg"))
                        {
                            typeId = prepregLayerTypeId;
                        }
                        else
                        {
                            typeId = coreLayerTypeId;
                        }
                    }
                    if (stackLayer.V7_LayerID().ToV7().IsSolderMaskLayer())
                    {
                        typeId = solderMaskLayerTypeId;
                    }
                    if (stackLayer.V7_LayerID().ToV7().IsPasteMaskLayer())
                    {
                        typeId = pasteMaskTypeId;
                    }
                    if (stackLayer.V7_LayerID().ToV7().IsOverlayLayer())
                    {
                        typeId = overlayLayerTypeId;
                    }
                    return typeId;
                }

                try
                {
                    //Define TypeID
                    planeLayerTypeId = "{F59FAB94-C5ED-467D-94CD-F60A323C5D5B}";
                    signalLayerTypeId = "{F4ECCD87-2CFB-4F37-BE50-4F3A272B4D01}";
                    coreLayerTypeId = "{136C62EF-1FA6-4897-AE71-7E797B632B92}";
                    prepregLayerTypeId = "{1A79611A-039D-4D40-A204-53C26C50F8B5}";
                    overlayLayerTypeId = "{C7EF040E-8D00-490B-B00C-A7E7823FF174}";
                    solderMaskLayerTypeId = "{7B384237-13D8-4318-8BCB-ACCD8D9A51E7}";
                    pasteMaskTypeId = "{E6A36257-B90F-45E5-9F8D-A213ECDB687C}";
                    mechanicalTypeId = "{7A47E6B3-B591-41F7-A27B-8C6B0477E458}";

                    //Create XML Document
                    XDocument stackupDocument = new XDocument();
                    // The root element and the fixed feature, stackup and stack elements form the
                    // frame the layers go into; Id and RevisionId are fresh GUIDs on each run.
                    XElement stackupDocumentElement = new XElement(lsmNamespace + "StackupDocument");
                    stackupDocumentElement.SetAttributeValue("Version", "1.0.0.0");
                    stackupDocumentElement.SetAttributeValue("SerializerVersion", "1.1.0.0");
                    stackupDocumentElement.SetAttributeValue("Id", Guid.NewGuid().ToString());
                    stackupDocumentElement.SetAttributeValue("RevisionId", Guid.NewGuid().ToString());
                    stackupDocumentElement.SetAttributeValue("RevisionDate", DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'"));
                    stackupDocument.Add(stackupDocumentElement);

                    XElement featureSetElement = new XElement(lsmNamespace + "FeatureSet");
                    stackupDocumentElement.Add(featureSetElement);
                    XElement feature1Element = new XElement(lsmNamespace + "Feature");
                    feature1Element.SetAttributeValue("Id", "c8939e8a-fd0e-4d52-8860-b7a98f452016");
                    feature1Element.Value = "Standard Stackup";
                    featureSetElement.Add(feature1Element);
                    XElement feature2Element = new XElement(lsmNamespace + "Feature");
                    feature2Element.SetAttributeValue("Id", "e3df2b86-5f1b-49ca-b266-d1ae57f0ba6f");
                    feature2Element.Value = "Impedance Calculator";
                    featureSetElement.Add(feature2Element);

                    stackupDocumentElement.Add(new XElement(lsmNamespace + "TypeExtensions"));

                    XElement stackupElement = new XElement(lsmNamespace + "Stackup");
                    stackupElement.SetAttributeValue("Type", "Standard");
                    stackupElement.SetAttributeValue("IsSymmetric", "True");
                    stackupElement.SetAttributeValue("RoughnessType", "NoRoughness");
                    stackupElement.SetAttributeValue("RoughnessFactorSR", "0.1um");
                    stackupElement.SetAttributeValue("RoughnessFactorRF", "2%");
                    stackupDocumentElement.Add(stackupElement);

                    XElement stacksElement = new XElement(lsmNamespace + "Stacks");
                    stackupElement.Add(stacksElement);
                    XElement boardStackElement = new XElement(lsmNamespace + "Stack");
                    boardStackElement.SetAttributeValue("Id", Guid.NewGuid().ToString());
                    boardStackElement.SetAttributeValue("Name", "Board Layer Stack");
                    boardStackElement.SetAttributeValue("IsSymmetric", "False");
                    stacksElement.Add(boardStackElement);

                    XElement layersElement = new XElement(lsmNamespace + "Layers");
                    boardStackElement.Add(layersElement);

                    // Conductor entries are looked up under even keys from 2 and dielectric
                    // entries under odd keys from 1, and each counter advances by 2 only when its
                    // key is found. With conductor entries 2 and 4, the first two electrical
                    // layers take them, and a third finds no key 6 and gets no properties and no
                    // TypeId.
                    signalID = 2;
                    dielectricID = 1;
                    layerObjectsIterator = fBoard.GetState_MasterStack().Iterator();
                    layerObjectsIterator.SetBeforeFirst();
                    while (layerObjectsIterator.Next())
                    {
                        layerObject = layerObjectsIterator.LayerObject();         //Get the layer object...
                        if (!layerObject.V7_LayerID().ToV7().IsPasteMaskLayer())  // Paste mask layers are skipped
                        {
                            layerName = layerObject.GetState_LayerName();

                            XElement layerElement = new XElement(lsmNamespace + "Layer");
                            layerElement.SetAttributeValue("Id", Guid.NewGuid().ToString());
                            layerElement.SetAttributeValue("Name", layerName);
                            layersElement.Add(layerElement);

                            XElement propertiesElement = new XElement(lsmNamespace + "Properties");
                            layerElement.Add(propertiesElement);

                            //Thicness, DK and LT from imported file.
                            if (layerObject is IPCB_ElectricalLayer)
                            {
                                // An electrical layer with a matching entry gets a Thickness
                                // property and a TypeId; one with no entry gets neither.
                                fLayerList.TryGetValue(signalID.ToString(), out layerData);
                                if (layerData != null)
                                {
                                    signalID += 2;

                                    if (layerData.ContainsKey("HEIGHT"))
                                    {
                                        XElement propertyElement = new XElement(lsmNamespace + "Property");
                                        propertyElement.SetAttributeValue("Name", "Thickness");
                                        propertyElement.SetAttributeValue("Type", "LengthValue");
                                        // HEIGHT is converted from the boxed value, so one typed
                                        // "integer" or "double" converts; a non-numeric string
                                        // throws here and aborts the whole stackup.
                                        propertyElement.Value = TranslateUtils.MECoordToMil(System.Convert.ToInt32(layerData["HEIGHT"]));
                                        propertiesElement.Add(propertyElement);
                                    }

                                    // LAYER_USAGE is passed as the tech text, but GUIDByLayer
                                    // consults that text only for layers that test as dielectric.
                                    layerElement.SetAttributeValue("TypeId", GUIDByLayer(layerObject, layerData.GetString("LAYER_USAGE")));
                                }
                            }
                            else if (layerObject is IPCB_DielectricLayer)
                            {
                                // Dielectric layers take thickness, dielectric constant, loss
                                // tangent and frequency from their entry, each one only when its
                                // key is present.
                                fLayerList.TryGetValue(dielectricID.ToString(), out layerData);
                                if (layerData != null)
                                {
                                    dielectricID += 2;

                                    if (layerData.ContainsKey("HEIGHT"))
                                    {
                                        XElement propertyElement = new XElement(lsmNamespace + "Property");
                                        propertyElement.SetAttributeValue("Name", "Thickness");
                                        propertyElement.SetAttributeValue("Type", "LengthValue");
                                        propertyElement.Value = TranslateUtils.MECoordToMil(System.Convert.ToInt32(layerData["HEIGHT"]));
                                        propertiesElement.Add(propertyElement);
                                    }
                                    if (layerData.ContainsKey("DIELCONST"))
                                    {
                                        XElement propertyElement = new XElement(lsmNamespace + "Property");
                                        // Convert.ToString with the invariant culture writes a
                                        // parsed double such as 4.2 with a dot, whatever the
                                        // machine's locale.
                                        propertyElement.Value = StringUtils.Unnull(System.Convert.ToString(layerData["DIELCONST"], CultureInfo.InvariantCulture));
                                        propertyElement.SetAttributeValue("Name", "DielectricConstant");
                                        propertyElement.SetAttributeValue("Type", "DimensionlessValue");
                                        propertiesElement.Add(propertyElement);
                                    }
                                    if (layerData.ContainsKey("LOSS_TAN"))
                                    {
                                        XElement propertyElement = new XElement(lsmNamespace + "Property");
                                        propertyElement.Value = StringUtils.Unnull(System.Convert.ToString(layerData["LOSS_TAN"], CultureInfo.InvariantCulture));
                                        propertyElement.SetAttributeValue("Name", "LossTangent");
                                        propertyElement.SetAttributeValue("Type", "String");
                                        propertiesElement.Add(propertyElement);
                                    }
                                    if (layerData.ContainsKey("ER_FREQ"))
                                    {
                                        XElement propertyElement = new XElement(lsmNamespace + "Property");
                                        propertyElement.SetAttributeValue("Name", "Material.Frequency");
                                        propertyElement.SetAttributeValue("Type", "String");
                                        // The as-cast keeps only a value stored as a string; a
                                        // value typed integer or double comes through as null and
                                        // is handed to Unnull.
                                        propertyElement.Value = StringUtils.Unnull(layerData["ER_FREQ"] as string);
                                        propertiesElement.Add(propertyElement);
                                    }

                                    // LAYER_TECH chooses between the prepreg and core type ids for
                                    // this layer.
                                    layerElement.SetAttributeValue("TypeId", GUIDByLayer(layerObject, layerData.GetString("LAYER_TECH")));
                                }
                            }
                            else
                            {
                                // Layers that are neither electrical nor dielectric get only a
                                // TypeId. Their name is passed as the tech text, which matters
                                // only if such a layer tests as dielectric.
                                layerElement.SetAttributeValue("TypeId", GUIDByLayer(layerObject, layerObject.GetState_LayerName()));
                            }
                        }
                    }

                    boardStackElement.Add(new XElement(lsmNamespace + "ViaSpans"));
                    boardStackElement.Add(new XElement(lsmNamespace + "DrillSpans"));

                    stackupElement.Add(new XElement(lsmNamespace + "ImpedanceProfiles"));

                    //Save XML Document
                    var stackupDocumentPath = System.IO.Path.ChangeExtension(System.IO.Path.GetTempPath(), ".stackupx");
                    stackupDocument.Save(stackupDocumentPath);

                    //Apply changes to LayerStackManager
                    DXP.GlobalVars.Client.StartServer("LayerStackManager");

                    // The server is started first so that its module can be fetched. If the module
                    // is not an ILayerStackManager, nothing is applied and no message is logged.
                    var layerStackManager = DXP.GlobalVars.Client.GetServerModuleByName("LayerStackManager") as ILayerStackManager;
                    if (layerStackManager != null)
                    {
                        var document = layerStackManager.CreateDocument();
                        document.LoadFromFile(stackupDocumentPath, TLayerStackDocumentFormat.eLayerStackDocFormat_Native);
                        // The saved file is loaded in native format and applied to the board
                        // identified by its file name.
                        document.ApplyToPcb(fBoard.GetState_FileName());
                    }
                }
                catch (Exception e)
                {
                    // Every failure above ends here with a single log line, and the later steps of
                    // ImportToAD still run.
                    TranslateUtils.AddLogMessage($"Fail on set LSM data - {e.Message}");
                }
            }

            /// <summary>
            /// Makes or updates one clearance rule for a pair of net classes, an optional layer and
            /// a scheme, then sets the clearance pairs named in cL. The name encodes every input:
            /// from PWR, to (All), layer Top and scheme Zone A give
            /// Clearance_PWR_On_Top_Within_Zone_A, and an existing rule of that name is reused. A
            /// rule with no classes and no layer is the scheme's default and is registered in
            /// fDefaultClearanceRules.
            /// </summary>
            private void CreateClearanceRule(string fromClass, string toClass, string layerName, string schemeName, Dictionary<string, object> cL)
            {
                string cr, key, schemeFil, layerFil;
                string thisFromClass = fromClass;
                string thisToClass = toClass;

                // (All) means no class restriction, and it is treated as empty from here on, both
                // for the name and for the scopes.
                if (thisFromClass.SameText("(All)"))
                {
                    thisFromClass = "";
                }

                if (thisToClass.SameText("(All)"))
                {
                    thisToClass = "";
                }

                cr = "Clearance";
                
                if (!string.IsNullOrEmpty(thisFromClass))
                {
                    cr += "_" + thisFromClass;
                }
                
                if (!string.IsNullOrEmpty(thisToClass))
                {
                    cr += "_" + thisToClass;
                }
                
                if (!string.IsNullOrEmpty(layerName))
                {
                    cr += "_" + "On_" + layerName;
                }
                
                layerFil = "";
               
                // The master scheme and an empty scheme add no name suffix and no room condition,
                // so layerFil stays empty for them.
                if (!string.IsNullOrEmpty(schemeName) && !string.Equals(schemeName, MasterSchemeName))
                {
                    schemeFil = schemeName.ReplaceIgnoreCase(" ", "_");
                    cr += "_" + "Within_" + schemeFil;
                    // layerFil receives the room condition for the scheme; it stays empty when no
                    // rooms are registered for that scheme.
                    SchemaToRoomsCondition(ref layerFil, schemeName);
                }
                IPCB_ClearanceConstraint rule = (IPCB_ClearanceConstraint)ImporterUtil.FindRuleByName(fBoard, cr);

                // For the master scheme this default case builds the name Clearance, so the
                // board's own rule of that name is found and becomes the master default. For
                // another scheme, a new rule is made and seeded with every clearance pair of the
                // board's Clearance rule.
                if (string.IsNullOrEmpty(thisFromClass) && string.IsNullOrEmpty(thisToClass) && string.IsNullOrEmpty(layerName))
                {
                    if (rule == null)
                    {
                        // Copy the board's default clearance rule so the default clearances are kept.
                        var clearanceRule = (IPCB_ClearanceConstraint)ImporterUtil.FindRuleByName(fBoard, "Clearance");

                        if (clearanceRule != null)
                        {
                            rule = PCB.GlobalVars.PCBServer.PCBRuleFactory(TRuleKind.eRule_Clearance) as IPCB_ClearanceConstraint;
                            if (rule != null)
                            {
                                // GetAllEnums yields each clearance object kind, so the double
                                // loop copies every ordered pair of kinds.
                                foreach (TObjectClearanceId vv1 in CommonUtils.GetAllEnums<TObjectClearanceId>())
                                {
                                    foreach (TObjectClearanceId vv2 in CommonUtils.GetAllEnums<TObjectClearanceId>())
                                    {
                                        rule.SetClearance(vv1, vv2, clearanceRule.GetClearance(vv1, vv2));
                                    }
                                }
                            }
                        }
                    }

                    // Only the first default rule per scheme is registered; a later call for the
                    // same scheme leaves the registered one in place.
                    if (rule != null && !fDefaultClearanceRules.ContainsKey(schemeName))
                    {
                        fDefaultClearanceRules.Add(schemeName, rule);
                    }
                }

                // Reached with null when no rule has this name, or in the default case when the
                // board has no Clearance rule to copy; the new rule then starts from the factory's
                // values.
                if (rule == null)
                {
                    rule = PCB.GlobalVars.PCBServer.PCBRuleFactory(TRuleKind.eRule_Clearance) as IPCB_ClearanceConstraint;
                }

                if (rule != null)
                {
                    rule.SetState_NetScope(TNetScope.eNetScope_DifferentNetsOnly);
                    rule.SetState_Name(cr);

                    // Scope 1 takes the from class and scope 2 the to class, each joined with
                    // OnLayer when a layer is given. With only a layer and no classes, both scopes
                    // become OnLayer alone. With just one class set, the other scope keeps
                    // whatever the rule already had.
                    if(!string.IsNullOrEmpty(thisFromClass))
                    {
                        rule.SetState_Scope1Expression(string.Format(InNetClassCondition, thisFromClass));
                        if (!string.IsNullOrEmpty(layerName))
                        {
                            rule.SetState_Scope1Expression(rule.GetState_Scope1Expression() + SpaceAndSpaceKey + string.Format(OnLayerCondition, layerName));
                        }
                    }
                    else if (string.IsNullOrEmpty(thisToClass) && !string.IsNullOrEmpty(layerName))
                    {
                        rule.SetState_Scope1Expression(string.Format(OnLayerCondition, layerName));
                    }

                    if (!string.IsNullOrEmpty(thisToClass))
                    {
                        rule.SetState_Scope2Expression(string.Format(InNetClassCondition, thisToClass));
                        if (!string.IsNullOrEmpty(layerName))
                        {
                            rule.SetState_Scope2Expression(rule.GetState_Scope2Expression() + SpaceAndSpaceKey + string.Format(OnLayerCondition, layerName));
                        }
                    }
                    else if (string.IsNullOrEmpty(thisFromClass) && !string.IsNullOrEmpty(layerName))
                    {
                        rule.SetState_Scope2Expression(string.Format(OnLayerCondition, layerName));
                    }

                    // The room condition is appended to each scope with And, or it replaces a
                    // scope that is empty or reads All. Scope 1 InNetClass('PWR') with room R1
                    // becomes InNetClass('PWR') And WithinRoom('R1'), while an empty scope 2
                    // becomes WithinRoom('R1').
                    if (!string.IsNullOrEmpty(layerFil))
                    {
                        if (!string.IsNullOrEmpty(rule.GetState_Scope1Expression()) && !string.Equals(rule.GetState_Scope1Expression(), "All"))
                        {
                            rule.SetState_Scope1Expression(rule.GetState_Scope1Expression() + SpaceAndSpaceKey + layerFil);
                        }
                        else
                        {
                            rule.SetState_Scope1Expression(layerFil);
                        }

                        if (!string.IsNullOrEmpty(rule.GetState_Scope2Expression()) && !string.Equals(rule.GetState_Scope2Expression(), "All"))
                        {
                            rule.SetState_Scope2Expression(rule.GetState_Scope2Expression() + SpaceAndSpaceKey + layerFil);
                        }
                        else
                        {
                            rule.SetState_Scope2Expression(layerFil);
                        }
                    }

                    IPCB_ClearanceConstraint dfautClearanceImportedRule;
                    // A non-default rule copies all pairs from its scheme's default before its own
                    // values are set, so pairs the file leaves out keep the scheme default. The
                    // default rule itself is skipped here because it is the same object.
                    if (fDefaultClearanceRules.TryGetValue(schemeName, out dfautClearanceImportedRule))
                    {
                        if (dfautClearanceImportedRule != null && rule != dfautClearanceImportedRule)
                        {
                            foreach (TObjectClearanceId vv1 in CommonUtils.GetAllEnums<TObjectClearanceId>())
                            {
                                foreach (TObjectClearanceId vv2 in CommonUtils.GetAllEnums<TObjectClearanceId>())
                                {
                                    rule.SetClearance(vv1, vv2, dfautClearanceImportedRule.GetClearance(vv1, vv2));
                                }
                            }
                        }
                    }


                    // Every value in cL is converted with Convert.ToInt32 and MECoordToAD before
                    // its key is matched, so even keys that set no pair must hold numbers. A
                    // double is rounded to the nearest integer, and a text that is not a number
                    // throws out of ImportToAD, which has no catch around the rule steps.
                    foreach (string spec_id in cL.Keys)
                    {
                        key = spec_id;
                        int clearance = TranslateUtils.MECoordToAD(System.Convert.ToInt32(cL[key]));

                        // Each known key sets its listed ordered pairs of object kinds, and keys
                        // not matched below change nothing. PAD_TO_PAD, for instance, sets
                        // through-hole to through-hole, SMD to SMD, and SMD to through-hole.
                        if (StringUtils.SameText(key, "PAD_TO_PAD"))
                        {
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_THPad, TObjectClearanceId.eObjectClearanceID_THPad, clearance);
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_SMDPad, TObjectClearanceId.eObjectClearanceID_SMDPad, clearance);
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_SMDPad, TObjectClearanceId.eObjectClearanceID_THPad, clearance);
                        }
                        else if (StringUtils.SameText(key, "PAD_TO_PLANE"))
                        {
                            // Plane clearances are written against each of the three
                            // internal-plane ids in turn.
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_THPad, TObjectClearanceId.eClearanceObject_eInternalPlane, clearance);
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_THPad, TObjectClearanceId.eClearanceObject_eInternalPlane14, clearance);
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_THPad, TObjectClearanceId.eClearanceObject_eInternalPlane0, clearance);


                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_SMDPad, TObjectClearanceId.eClearanceObject_eInternalPlane, clearance);
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_SMDPad, TObjectClearanceId.eClearanceObject_eInternalPlane14, clearance);
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_SMDPad, TObjectClearanceId.eClearanceObject_eInternalPlane0, clearance);
                        }
                        else if (StringUtils.SameText(key, "PAD_TO_VIA"))
                        {
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_THPad, TObjectClearanceId.eObjectClearanceID_Via, clearance);
                        }
                        else if (StringUtils.SameText(key, "PLANE_TO_PLANE"))
                        {
                            rule.SetClearance(TObjectClearanceId.eClearanceObject_eInternalPlane, TObjectClearanceId.eClearanceObject_eInternalPlane, clearance);
                            rule.SetClearance(TObjectClearanceId.eClearanceObject_eInternalPlane0, TObjectClearanceId.eClearanceObject_eInternalPlane, clearance);
                            rule.SetClearance(TObjectClearanceId.eClearanceObject_eInternalPlane14, TObjectClearanceId.eClearanceObject_eInternalPlane, clearance);

                            rule.SetClearance(TObjectClearanceId.eClearanceObject_eInternalPlane14, TObjectClearanceId.eClearanceObject_eInternalPlane0, clearance);
                            rule.SetClearance(TObjectClearanceId.eClearanceObject_eInternalPlane14, TObjectClearanceId.eClearanceObject_eInternalPlane14, clearance);
                            rule.SetClearance(TObjectClearanceId.eClearanceObject_eInternalPlane0, TObjectClearanceId.eClearanceObject_eInternalPlane0, clearance);
                        }
                        else if (StringUtils.SameText(key, "SMDPAD_TO_TRACE"))
                        {
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_SMDPad, TObjectClearanceId.eObjectClearanceID_Track, clearance);
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_SMDPad, TObjectClearanceId.eObjectClearanceID_Arc, clearance);
                        }
                        else if (StringUtils.SameText(key, "SMDPAD_TO_VIA"))
                        {
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_SMDPad, TObjectClearanceId.eObjectClearanceID_Via, clearance);
                        }
                        else if (StringUtils.SameText(key, "TRACE_TO_PAD"))
                        {
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_Track, TObjectClearanceId.eObjectClearanceID_THPad, clearance);
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_Arc, TObjectClearanceId.eObjectClearanceID_THPad, clearance);
                        }
                        else if (StringUtils.SameText(key, "TRACE_TO_PLANE"))
                        {
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_Track, TObjectClearanceId.eClearanceObject_eInternalPlane, clearance);
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_Track, TObjectClearanceId.eClearanceObject_eInternalPlane0, clearance);
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_Track, TObjectClearanceId.eClearanceObject_eInternalPlane14, clearance);

                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_Arc, TObjectClearanceId.eClearanceObject_eInternalPlane, clearance);
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_Arc, TObjectClearanceId.eClearanceObject_eInternalPlane0, clearance);
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_Arc, TObjectClearanceId.eClearanceObject_eInternalPlane14, clearance);
                        }
                        else if (StringUtils.SameText(key, "TRACE_TO_TRACE"))
                        {
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_Track, TObjectClearanceId.eObjectClearanceID_Track, clearance);
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_Track, TObjectClearanceId.eObjectClearanceID_Arc, clearance);
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_Arc, TObjectClearanceId.eObjectClearanceID_Arc, clearance);
                        }
                        else if (StringUtils.SameText(key, "TRACE_TO_VIA"))
                        {
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_Track, TObjectClearanceId.eObjectClearanceID_Via, clearance);
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_Arc, TObjectClearanceId.eObjectClearanceID_Via, clearance);
                        }
                        else if (StringUtils.SameText(key, "VIA_TO_PLANE"))
                        {
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_Via, TObjectClearanceId.eClearanceObject_eInternalPlane, clearance);
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_Via, TObjectClearanceId.eClearanceObject_eInternalPlane0, clearance);
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_Via, TObjectClearanceId.eClearanceObject_eInternalPlane14, clearance);
                        }
                        else if (StringUtils.SameText(key, "VIA_TO_VIA"))
                        {
                            rule.SetClearance(TObjectClearanceId.eObjectClearanceID_Via, TObjectClearanceId.eObjectClearanceID_Via, clearance);
                        }
                    }
                    // The rule, new or reused, is added to the board only after its name, scopes
                    // and clearances are set.
                    fBoard.AddPCBObject(rule);
                }
            }

            /// <summary>
            /// Emits the clearance rules of one named clear rule in one scheme; nothing happens if
            /// the scheme or the rule name is unknown. A layer entry is skipped when its values
            /// equal the general entry's. With general {TRACE_TO_TRACE: 5}, a layer 2 entry
            /// {TRACE_TO_TRACE: 5} is skipped, while a layer 4 entry {TRACE_TO_TRACE: 8} gets its
            /// own rule. A number with no named layer is created without a layer and so lands on
            /// the general rule's name.
            /// </summary>
            private void CreateNetClassRules(string fromC, string toC, string ruleName, string schemeName)
            {
                string layerName = "";
                Dictionary<string, object> cL, dL;
                Dictionary<string, Dictionary<string, object>> ruleList;
                TSchemeRules scheme;

                if (!fSchemeRules.TryGetValue(schemeName, out scheme))
                {
                    return;
                }
                if (scheme.FClearRuleList.ContainsKey(ruleName))
                {
                    ruleList = scheme.FClearRuleList[ruleName];
                    // cL stays null when the rule has only layer entries; dL is then null, and
                    // every layer entry gets its own rule.
                    ruleList.TryGetValue("", out cL); // Default values
                    dL = cL;
                    foreach (string id in ruleList.Keys)
                    {
                        layerName = "";
                        if (fLayerList.ContainsKey(id))
                        {
                            var layerEntry = fLayerList[id];
                            if (layerEntry.ContainsKey("NAME"))
                            {
                                layerName = StringUtils.Unnull(layerEntry["NAME"] as string);
                            }
                        }
                        cL = ruleList[id];

                        if (string.IsNullOrEmpty(layerName) || (dL == null) || !SameConstList(dL, cL))
                        {
                            CreateClearanceRule(fromC, toC, layerName, schemeName, cL);
                        }
                    }
                }
            }

            /// <summary>
            /// Handles the scheme's (Default Rule) first, so the scheme's default clearance rule is
            /// registered before any class-to-class rule copies from it. Then each class-to-class
            /// entry of this scheme, of type ClearRule and naming another rule, becomes rules
            /// between its two classes.
            /// </summary>
            private void CreateClearanceRules(string schemeName)
            {
                string netFrom, netTo, ruleName;
                Dictionary<string, object> cList;
                CreateNetClassRules("", "", DefaultRuleKey, schemeName);

                foreach (string id in fC2CRuleList.Keys)
                {
                    cList = fC2CRuleList[id];

                    if (cList.GetString("C2C_SCHEME").SameText(schemeName) &&
                        cList.GetString("C2C_RULE_TYPE").SameText("ClearRule") &&
                        !(cList.GetString("C2C_RULE") == DefaultRuleKey))
                    {
                        netFrom = cList.GetString("C2C_FRCLASS");
                        netTo = cList.GetString("C2C_TOCLASS");

                        // An entry from (All) to (All) would build the same name as the scheme
                        // default, so it is skipped. The check needs the two strings identical and
                        // equal to (All).
                        if (string.Equals(netFrom, netTo) && StringUtils.SameText(netFrom, "(All)"))
                        {
                            continue;
                        }
                        ruleName = cList.GetString("C2C_RULE");
                        CreateNetClassRules(netFrom, netTo, ruleName, schemeName);
                    }
                }
            }

            /// <summary>
            /// Sets min, max and preferred width for one electrical layer in the width rule named
            /// after the class and the scheme. The layer is found by name among the board's
            /// electrical layers; an unknown name ends the call with no rule. The name carries no
            /// layer, so calls for other layers of the same class and scheme find this rule and add
            /// their own layer's values.
            /// </summary>
            private void CreateWidthRule(string netClass, string layerName, string schemeName,
              int minWidth, int maxWidth, int typWidth)
            {
                string netClassKey, projScheme;
                string layerFil = string.Empty;

                V7_Layer layerID;
                IPCB_MaxMinWidthConstraint rule;
                IPCB_LayerIterator layerIter;

                layerID = TV6_Layer.eV6_NoLayer.ToV7();
                layerIter = fBoard.LayerIterator();
                layerIter.AddFilter_ElectricalLayers();
                layerIter.SetBeforeFirst();
                while (layerIter.Next())
                {
                    if(fBoard.LayerName(layerIter.Layer()).SameText(layerName))
                    {
                        layerID = layerIter.Layer().ToV7();
                        break;
                    }
                }
                if (layerID.ToTV6() == TV6_Layer.eV6_NoLayer)
                {
                    return;
                }

                // For class PWR in scheme Zone, the name becomes Width for PWR Within Zone and the
                // scope becomes InNetClass('PWR') And the room condition; (Default) keeps the
                // plain name Width and an empty class scope.
                netClassKey = "Width";
                projScheme = "";
                if(!netClass.SameText(DefaultKey))
                {
                    netClassKey += " for " + netClass;
                    projScheme = string.Format(InNetClassCondition, netClass);
                }
                if (!string.IsNullOrEmpty(schemeName) && !string.Equals(schemeName, MasterSchemeName))
                {
                    netClassKey += " Within " + schemeName;
                    SchemaToRoomsCondition(ref layerFil, schemeName);
                    if (!string.IsNullOrEmpty(layerFil))
                    {
                        if(!string.IsNullOrEmpty(projScheme))
                        {
                            projScheme += SpaceAndSpaceKey + layerFil;
                        }
                        else
                        {
                            projScheme = layerFil;
                        }
                    }
                }
                rule = (IPCB_MaxMinWidthConstraint)ImporterUtil.FindRuleByName(fBoard, netClassKey);
                if (rule == null)
                {
                    rule = PCB.GlobalVars.PCBServer.PCBRuleFactory(TRuleKind.eRule_MaxMinWidth) as
                        IPCB_MaxMinWidthConstraint;
                }

                if (rule != null)
                {
                    // Values are set per layer, so earlier layers' widths in a reused rule are
                    // kept.
                    rule.SetState_MinWidth(layerID.ToTV7(), minWidth);
                    rule.SetState_MaxWidth(layerID.ToTV7(), maxWidth);
                    rule.SetState_FavoredWidth(layerID.ToTV7(), typWidth);
                    rule.SetState_Scope1Expression(projScheme);
                    rule.SetState_Name(netClassKey);
                    fBoard.AddPCBObject(rule);
                }
            }

            // Diff Pair Rules
            private void CreateDiffPairRule(string netClass, string layerName, string schemeName,
              int minWidth, int maxWidth, int typWidth, int spacing)
            {
                // Follows the naming and scope building of CreateWidthRule, but an entry with no
                // layer name is written to the multi-layer id rather than dropped. The single
                // spacing value fills the preferred, minimum and maximum gap, which fixes the gap
                // at that value.
                string netClassKey, projScheme;
                string schemeFil = string.Empty;

                V7_Layer layerID;
                IPCB_DifferentialPairsRoutingRule rule;

                if (string.IsNullOrEmpty(layerName))
                {
                    layerID = TLayerConstant.cMultiLayer.ToV7();
                }
                else
                {
                    layerID = TV6_Layer.eV6_NoLayer.ToV7();
                    IPCB_LayerIterator layerIter = fBoard.LayerIterator();
                    layerIter.AddFilter_ElectricalLayers();
                    layerIter.SetBeforeFirst();
                    while (layerIter.Next())
                    {
                        if (fBoard.LayerName(layerIter.Layer()).SameText(layerName))
                        {
                            layerID = layerIter.Layer().ToV7();
                            break;
                        }
                    }
                }
                // Reached with no layer only when a layer name was given but no electrical layer
                // on the board has it.
                if (layerID.ToTV6() == TV6_Layer.eV6_NoLayer)
                {
                    return;
                }

                netClassKey = "DiffPairsRouting";
                projScheme = "";
                if (!netClass.SameText(DefaultKey))
                {
                    netClassKey += " for " + netClass;
                    projScheme = string.Format(InNetClassCondition, netClass);
                }
                if (!string.IsNullOrEmpty(schemeName) && !string.Equals(schemeName, MasterSchemeName))
                {
                    netClassKey += " Within " + schemeName;

                    SchemaToRoomsCondition(ref schemeFil, schemeName);
                    if (!string.IsNullOrEmpty(schemeFil))
                    {
                        if (!string.IsNullOrEmpty(projScheme))
                        {
                            projScheme += SpaceAndSpaceKey + schemeFil;
                        }
                        else
                        {
                            projScheme = schemeFil;
                        }
                    }
                }
                rule = (IPCB_DifferentialPairsRoutingRule)ImporterUtil.FindRuleByName(fBoard, netClassKey);
                if (rule == null)
                {
                    rule = PCB.GlobalVars.PCBServer
                            .PCBRuleFactory(TRuleKind.eRule_DifferentialPairsRouting)
                        as IPCB_DifferentialPairsRoutingRule;
                }

                if (rule != null)
                {
                    rule.SetState_MinWidth(layerID.ToTV7(), minWidth);
                    rule.SetState_MaxWidth(layerID.ToTV7(), maxWidth);
                    rule.SetState_PreferedWidth(layerID.ToTV7(), typWidth);
                    rule.SetState_PreferedGap(layerID.ToTV7(), spacing);
                    rule.SetState_MaxGap(layerID.ToTV7(), spacing);
                    rule.SetState_MinGap(layerID.ToTV7(), spacing);
                    rule.SetState_Scope1Expression(projScheme);
                    rule.SetState_Name(netClassKey);
                    fBoard.AddPCBObject(rule);
                }
            }

            /// <summary>
            /// Walks every net class rule of the scheme and every layer entry inside it. The inner
            /// key is a layer number that FindLayerName turns into a board layer name, and the
            /// widths are converted to board units with MECoordToAD.
            /// </summary>
            private void CreateWidthRules(string schemeName)
            {
                int minWidth, maxWidth, typWidth;
                Dictionary<string, Dictionary<string, object>> ruleList;
                Dictionary<string, object> cL;
                TSchemeRules scheme;

                if (!fSchemeRules.TryGetValue(schemeName, out scheme))
                {
                    return;
                }
                foreach (string netClass in scheme.FNCRuleList.Keys)
                {
                    ruleList = scheme.FNCRuleList[netClass];
                    foreach (string layerName in ruleList.Keys)
                    {
                        cL = ruleList[layerName];
                        // An entry that lacks any of these keys, for example a layer entry that
                        // holds only spacing values, is skipped.
                        if (!cL.ContainsKey("MIN_TRACE_WIDTH") || !cL.ContainsKey("EXP_TRACE_WIDTH") || !cL.ContainsKey("TYP_TRACE_WIDTH"))
                        {
                            continue;
                        }
                        minWidth = TranslateUtils.MECoordToAD(System.Convert.ToInt32(cL["MIN_TRACE_WIDTH"]));
                        maxWidth = TranslateUtils.MECoordToAD(System.Convert.ToInt32(cL["EXP_TRACE_WIDTH"]));
                        typWidth = TranslateUtils.MECoordToAD(System.Convert.ToInt32(cL["TYP_TRACE_WIDTH"]));

                        // The general entry has the empty key, which FindLayerName resolves only
                        // if some layer was stored without a number; otherwise the name is empty
                        // and CreateWidthRule finds no layer for it.
                        CreateWidthRule(netClass, FindLayerName(layerName), schemeName, minWidth, maxWidth, typWidth);
                    }
                }
            }

            /// <summary>
            /// Reads the same entries as CreateWidthRules, so each net class entry with all three
            /// trace widths also yields a differential-pair routing rule, with DIFF_SPACING as the
            /// gap.
            /// </summary>
            private void CreateDiffPairRules(string schemeName)
            {
                int minWidth, maxWidth, typWidth, spacing;
                Dictionary<string, Dictionary<string, object>> ruleList;
                Dictionary<string, object> cL;
                TSchemeRules scheme;

                if (!fSchemeRules.TryGetValue(schemeName, out scheme))
                {
                    return;
                }
                foreach (string netClass in scheme.FNCRuleList.Keys)
                {
                    ruleList = scheme.FNCRuleList[netClass];
                    foreach (string layerName in ruleList.Keys)
                    {
                        cL = ruleList[layerName];
                        // As in CreateWidthRules, an entry that lacks a trace width is skipped.
                        if (!cL.ContainsKey("MIN_TRACE_WIDTH") || !cL.ContainsKey("EXP_TRACE_WIDTH") || !cL.ContainsKey("TYP_TRACE_WIDTH"))
                        {
                            continue;
                        }
                        minWidth = TranslateUtils.MECoordToAD(System.Convert.ToInt32(cL["MIN_TRACE_WIDTH"]));
                        maxWidth = TranslateUtils.MECoordToAD(System.Convert.ToInt32(cL["EXP_TRACE_WIDTH"]));
                        typWidth = TranslateUtils.MECoordToAD(System.Convert.ToInt32(cL["TYP_TRACE_WIDTH"]));
                        spacing = TranslateUtils.MECoordToAD(System.Convert.ToInt32(cL["DIFF_SPACING"]));

                        CreateDiffPairRule(netClass, FindLayerName(layerName), schemeName,
                          minWidth, maxWidth, typWidth, spacing);
                    }
                }
            }

            /// <summary>
            /// Looks both nets up by name in the net definitions supplied by the caller; when
            /// either one is missing, the pair is logged and skipped. NetA becomes the positive net
            /// and NetB the negative one.
            /// </summary>
            private void CreateDifferentialPair(string name, TDiffNet dP, MENetDefs.TMENetDefs netDefs)
            {
                MENet.TMENet netA = netDefs.FindNetByName(dP.NetA);
                MENet.TMENet netB = netDefs.FindNetByName(dP.NetB);

                if (netA == null || netB == null)
                {
                    TranslateUtils.AddLogMessage("DifPair creation failed:" + name);
                    return;
                }

                IPCB_DifferentialPair pair =
                               CommonUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, TObjectId.eDifferentialPairObject) as IPCB_DifferentialPair;
                if (pair != null)
                {
                    pair.SetState_Name(name);
                    pair.SetState_PositiveNet(netA.ADNet);
                    pair.SetState_NegativeNet(netB.ADNet);
                    fBoard.AddPCBObject(pair);
                }
            }

            /// <summary>
            /// Names pairs by their index in fDiffNets, so Diff. pair - 0 is the first DiffNets
            /// child, and indices of skipped pairs are not reused.
            /// </summary>
            private void CreateDiffPairs(MENetDefs.TMENetDefs netDefs)
            {
                {
                    for (int i = 0, icount = fDiffNets.Count; i < icount; i++)
                    {
                        TDiffNet diffNet = fDiffNets[i];
                        CreateDifferentialPair("Diff. pair - " + i, diffNet, netDefs);
                    }
                }
            }
            #endregion

            #region Utility methods
            /// <summary>
            /// The two maps are equal when they hold the same keys and each pair of values is equal
            /// under object.Equals. Boxed values of different types differ: an int 5 and a double
            /// 5.0 compare unequal, so the same clearance typed two ways counts as a difference.
            /// </summary>
            private bool SameConstList(Dictionary<string, object> list1, Dictionary<string, object> list2)
            {
                int count1 = list1.Count;
                int count2 = list2.Count;

                if (count1 != count2)
                {
                    return false;
                }

                foreach (string key in list1.Keys)
                {
                    if (!list2.ContainsKey(key))
                    {
                        return false;
                    }
                    else
                    {
                        if (!Equals(list1[key], list2[key]))
                        {
                            return false;
                        }
                    }
                }

                return true;
            }

            /// <summary>
            /// Scans for an exact, case-sensitive key match and returns empty when the number is
            /// unknown. NAME is present in every entry because LoadLayers stores named layers only.
            /// </summary>
            private string FindLayerName(string id)
            {
                foreach (string key in fLayerList.Keys)
                {
                    if (string.Equals(id, key))
                    {
                        return StringUtils.Unnull(fLayerList[key]["NAME"] as string);
                    }
                }
                return "";
            }

            /// <summary>
            /// Builds the WithinRoom condition for a scheme's rooms, resetting condition first so
            /// an unregistered scheme yields empty. One room gives WithinRoom('R1'); two give (
            /// WithinRoom('R1') Or WithinRoom('R2')). A room added twice appears twice.
            /// </summary>
            private void SchemaToRoomsCondition(ref string condition, string schemeName)
            {
                List<string> rList;
                int rCount;

                condition = "";

                if (fSchemaToRooms.TryGetValue(schemeName, out rList))
                {
                    rCount = rList.Count;
                    if (rCount == 1)
                    {
                        condition = string.Format(WithinRoomCondition, rList[0]);
                    }
                    else if (rCount > 1)
                    {
                        condition = "( " + string.Format(WithinRoomCondition, rList[0]);
                        for (int i = 1, icount = rCount; i < icount; i++)
                        {
                            condition += " Or " + string.Format(WithinRoomCondition, rList[i]);
                        }
                        condition += ")";
                    }
                }
            }
            #endregion

            /// <summary>
            /// Returns false when the file cannot be loaded as XML, when it has no root, or when
            /// parsing throws, and logs the first and last of these. True comes only from
            /// LoadDataList.
            /// </summary>
            protected bool LoadFileData()
            {
                XElement root;
                XDocument cesDoc;
                bool result = false;

                TranslateUtils.AddLogMessage("Loading constraints file: " + fCesFile);
                try
                {
                    cesDoc = XDocument.Load(fCesFile);
                }
                catch
                {
                    TranslateUtils.AddLogMessage("Fail on loading constraints file");
                    return result;
                }
                root = cesDoc.Root;
                if (root != null)
                {
                    try
                    {
                        result = LoadDataList(root);
                    }
                    catch (Exception e)
                    {
                        TranslateUtils.AddLogMessage("Fail on parsing constraint definitions " + e.Message);
                        return result;
                    }
                }

                return result;
            }

            /// <summary>
            /// Reads the Connectivity and Design sections under the root in document order, then
            /// fills the class member lists. This last pass runs after both sections, since nets
            /// come from Connectivity and classes from Design. Nets whose class was not declared
            /// are left out of every class. The result is always true, and failures surface as
            /// exceptions.
            /// </summary>
            protected bool LoadDataList(XElement root)
            {
                string netClass;
                Dictionary<string, object> netData;
                List<string> netNames;

                foreach (XElement node in root.Elements())
                {
                    if (node.Name.LocalName.SameText("Connectivity"))
                    {
                        LoadConnectivity(node);
                    }
                    if (node.Name.LocalName.SameText("Design"))
                    {
                        LoadDesign(node);
                    }
                }
                foreach (string netName in fPhysNetList.Keys)
                {
                    netData = fPhysNetList[netName];
                    if (netData.ContainsKey("NETCLASS"))
                    {
                        netClass = netData.GetString("NETCLASS");
                        if (fNetClasses.ContainsKey(netClass))
                        {
                            netNames = fNetClasses[netClass];
                            if (netNames == null)
                            {
                                netNames = new List<string>();
                                fNetClasses[netClass] = netNames;
                            }
                            netNames.Add(netName);
                        }
                    }
                }

                return true;
            }

            /// <summary>
            /// Converts a text value by its declared type. integer goes through int.Parse with the
            /// current culture, double through double.Parse with a dot separator, and any other
            /// type stays a string. A parse failure stores a boxed int 0 for both numeric types, so
            /// a bad double becomes an int rather than 0.0. For example, integer 150 gives 150 and
            /// double 4.5 gives 4.5.
            /// </summary>
            protected object ValueToVariant(string dataType, string data)
            {
                NumberFormatInfo dformat = new NumberFormatInfo();
                dformat.NumberDecimalSeparator = ".";
                object result;
                if (StringUtils.SameText(dataType, "integer"))
                {
                    try
                    {
                        result = int.Parse(data);
                    }
                    catch
                    {
                        result = 0;
                    }
                }

                else if (StringUtils.SameText(dataType, "double"))
                {
                    try
                    {
                        result = double.Parse(data, dformat);
                    }
                    catch
                    {
                        result = 0;
                    }
                }
                else
                {
                    result = data;
                }
                return result;
            }
            
            /// <summary>
            /// Starts with empty tables and no file; the board is supplied later by ImportToAD.
            /// </summary>
            public TMEConstraints()
            {
                fCesFile = "";
                fLayerList = new Dictionary<string, Dictionary<string, object>>();
                fNetClasses = new Dictionary<string, List<string>>();
                fPhysNetList = new Dictionary<string, Dictionary<string, object>>();
                fClearRules = new List<string>();
                fDiffNets = new List<TDiffNet>();
                fSchemeRules = new Dictionary<string, TSchemeRules>();
                fC2CRuleList = new Dictionary<string, Dictionary<string, object>>();
                fSchemaToRooms = new Dictionary<string, List<string>>();
                fDefaultClearanceRules = new Dictionary<string, IPCB_ClearanceConstraint>();
            }

            /// <summary>
            /// Stores the name only when the file exists, otherwise the previous name stays;
            /// ImportToAD checks existence again before use.
            /// </summary>
            public void ReadFromFile(string fileName)
            {
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    fCesFile = fileName;
                }
            }
            /// <summary>
            /// Runs the whole import inside one log section, and parsing must succeed before any
            /// board change. It then updates the layer stack and creates net classes. For
            /// clearance, width and differential-pair rules it does the master scheme first and the
            /// rule-area schemes after it, and the pair objects come last. The completion message
            /// is logged whenever the file exists, even if parsing failed.
            /// </summary>
            public void ImportToAD(IPCB_Board board, MENetDefs.TMENetDefs netDefs)
            {
                TranslateUtils.BeginLogSection();

                if (!string.IsNullOrEmpty(fCesFile) && File.Exists(fCesFile))
                {
                    fBoard = board;
                    if (LoadFileData())
                    {
                        UpdateLayerStack();
                        CreateNetClasses();
                        // The master pass registers the master default clearance rule; each
                        // rule-area scheme registers its own default under its name in the next
                        // step.
                        CreateClearanceRules(MasterSchemeName);
                        CreateRuleAreasClearanceRules();
                        CreateWidthRules(MasterSchemeName);
                        CreateRuleAreasWidthRules();
                        CreateDiffPairRules(MasterSchemeName);
                        CreateRuleAreasDiffPairRules();
                        CreateDiffPairs(netDefs);
                    }

                    TranslateUtils.AddLogMessage("Constraints imported");
                }
                else
                {
                    TranslateUtils.AddLogMessage("Constraints file not found");
                }
                TranslateUtils.EndLogSection("Constraints import");
            }

            /// <summary>
            /// Registers a room for a scheme and creates the scheme's list on first use. It must
            /// run before ImportToAD for the scheme's rules to be created and scoped to its rooms,
            /// and rooms are not deduplicated.
            /// </summary>
            public void AddSchemaRoom(string schema, string room)
            {
                List<string> schemaRooms;

                if (!fSchemaToRooms.TryGetValue(schema, out schemaRooms))
                {
                    schemaRooms = new List<string>();
                    fSchemaToRooms.Add(schema, schemaRooms);
                }

                schemaRooms.Add(room);
            }
        }
    }
}
