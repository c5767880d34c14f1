/*
 * Turns the net data of a loaded Allegro design into board objects and rules, and places imported
 * primitives on the board or on components. Translate disables view management and runs
 * InternalTranslate, which goes through the steps in a fixed order: display units, net list, net
 * rules, connect-style rules, layers, then parts, vias, single-layer objects and rules. The net
 * list fills fNetList, and the later net, pad and differential-pair lookups read from it. Layer
 * names go through ConvertLayerNameToCylelorLayer, which swaps top and bottom layers while a
 * bottom-side component is being placed. Region and 3D-body helpers rebuild shapes segment by
 * segment from contours or from track and arc lists.
 */
using System;
using System.Collections.Generic;
using PCB;
using RT_Importer;
using RT_PCB;
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils;
using static Melnotro.Importers.Allegro.AllegroFile.AllegroFile;
using TCoordPoint = RT_PCB.TCoordPoint;

namespace Melnotro.Importers.Allegro.AllegroFile
{
    public static partial class AllegroTranslator
    {
        public partial class TAllegroTranslator
        {
            /// <summary>
            /// Runs only when no constraints file is found (see InternalTranslate), so these
            /// Allegro net properties are the only net rule source. It builds differential pairs
            /// first, then groups nets by identical width and impedance settings. The largest group
            /// becomes the default width rule and each other group gets its own scoped width rule.
            /// </summary>
            void TranslateNetRules()
            {

                // Pairs nets looked up by name in fNetList, with netA as the positive and netB as
                // the negative net. Nothing is added when the factory does not return a
                // differential-pair object.
                void CreateDifferentialPair(string name, TAllegroNet netA, TAllegroNet netB)
                {
                    if (AllegroUtils.PCBObjectFactory(GlobalVars.PCBServer, TObjectId.eDifferentialPairObject) is IPCB_DifferentialPair iDiffPair)
                    {
                        iDiffPair.SetState_Name(name);
                        iDiffPair.SetState_PositiveNet(GetNetByName(netA.Name));
                        iDiffPair.SetState_NegativeNet(GetNetByName(netB.Name));
                        fIBoard.AddPCBObject(iDiffPair);
                    }
                }
                TAllegroConnectivityView connectivity = fAllegroFile.ConnectivityView;
                // Guards the later GetNet(0) call, which needs at least one net.
                if (connectivity.GetNetsCount() > 0)
                {
                    for (int n = 0, count = connectivity.GetNetsCount(); n < count; n++)
                    {
                        var net = connectivity.GetNet(n);
                        var pair = net.GetRuleValueByKeyword("NET_DIFFERENTIAL_PAIR");
                        // Nets without the pair property are skipped. A net that has it is matched
                        // with the first later net whose value is the same, ignoring case.
                        if (!string.IsNullOrEmpty(pair))
                        {
                            // The search starts after n, so a pair found here is not found again
                            // from its second member's side. Example: nets 0 and 3 both hold "D1",
                            // so net 0 becomes positive and net 3 negative.
                            for (int np = n + 1, idx = count; np < idx; np++)
                            {
                                var netP = connectivity.GetNet(np);
                                var pairP = netP.GetRuleValueByKeyword("NET_DIFFERENTIAL_PAIR");
                                if (DXP.StringUtils.SameText(pair, pairP))
                                {
                                    CreateDifferentialPair(pair, net, netP);
                                    // Stops at the first match, so one outer net gives at most one
                                    // pair.
                                    break;
                                }
                            }
                        }
                    }

                    //combine all width rules into unique sets based on signal integrity createria
                    List<KeyValuePair<string, RulesTranslator.TAllegroWidthRule>> widthRuleList = new List<KeyValuePair<string, RulesTranslator.TAllegroWidthRule>>();       // Master List Of Width/Impedance Rules
                    // Net 0 seeds both the grouping list and the starting default, so
                    // defaultWidthRule is never null in the search below.
                    TAllegroNet currentNet = connectivity.GetNet(0);                                                                       // Get Net 0 Width/Impedance Rule
                    RulesTranslator.TAllegroWidthRule workingWidthRule = new RulesTranslator.TAllegroWidthRule();
                    workingWidthRule.FMinWidth = currentNet.GetRuleValueByKeyword("NET_MIN_LINE_WIDTH");
                    workingWidthRule.FAvgWidth = currentNet.GetRuleValueByKeyword("NET_ETCH_WIDTH_AVERAGE");
                    workingWidthRule.FMinImp = currentNet.GetRuleValueByKeyword("NET_IMPEDANCE_MINIMUM");
                    workingWidthRule.FAvgImp = currentNet.GetRuleValueByKeyword("NET_IMPEDANCE_AVERAGE");
                    workingWidthRule.FMaxImp = currentNet.GetRuleValueByKeyword("NET_IMPEDANCE_MAXIMUM");
                    workingWidthRule.FNets.Add(currentNet.Name);
                    // Both variables point to the same object, so nets added to this group later
                    // also count for the default candidate.
                    RulesTranslator.TAllegroWidthRule defaultWidthRule = workingWidthRule;
                    // The key is the five raw property strings joined by commas. Nets with exactly
                    // the same strings share one group, and empty properties still count. Example:
                    // "5,6,,," for a net with only widths set.
                    string key = string.Join(",",
                        workingWidthRule.FMinWidth,
                        workingWidthRule.FAvgWidth,
                        workingWidthRule.FMinImp,
                        workingWidthRule.FAvgImp,
                        workingWidthRule.FMaxImp
                    );
                    // Add and FindValueByKey act as a keyed store over this list, while the index
                    // loops below keep insertion order.
                    widthRuleList.Add(key, workingWidthRule);
                    for (int nn = 1, idx = connectivity.GetNetsCount(); nn < idx; nn++)
                    {
                        currentNet = connectivity.GetNet(nn);
                        var MinWidth = currentNet.GetRuleValueByKeyword("NET_MIN_LINE_WIDTH");
                        var AvgWidth = currentNet.GetRuleValueByKeyword("NET_ETCH_WIDTH_AVERAGE");
                        var MinImp = currentNet.GetRuleValueByKeyword("NET_IMPEDANCE_MINIMUM");
                        var AvgImp = currentNet.GetRuleValueByKeyword("NET_IMPEDANCE_AVERAGE");
                        var MaxImp = currentNet.GetRuleValueByKeyword("NET_IMPEDANCE_MAXIMUM");
                        key = string.Join(",",
                        MinWidth,
                        AvgWidth,
                        MinImp,
                        AvgImp,
                        MaxImp
                        );
                        // A hit returns the stored rule object itself, so adding the net name
                        // updates the group already in the list.
                        var storedWidthRule = widthRuleList.FindValueByKey(key);
                        if (storedWidthRule != null)
                        {
                            workingWidthRule = storedWidthRule;
                            workingWidthRule.FNets.Add(currentNet.Name);
                        }
                        else
                        {
                            workingWidthRule = new RulesTranslator.TAllegroWidthRule();
                            workingWidthRule.FMinWidth = MinWidth;
                            workingWidthRule.FAvgWidth = AvgWidth;
                            workingWidthRule.FMinImp = MinImp;
                            workingWidthRule.FAvgImp = AvgImp;
                            workingWidthRule.FMaxImp = MaxImp;
                            workingWidthRule.FNets.Add(currentNet.Name);
                            widthRuleList.Add(key, workingWidthRule);
                        }
                    }
                    //Find maximum number of nets for default net width
                    int totalWidthRuleCount = widthRuleList.Count;
                    // Picks the group with the most nets. The strict comparison keeps the earlier
                    // group on ties. Example: keys k1, k2, k1 for three nets make k1 (2 nets) the
                    // default even if k2 came first in a tie-free run.
                    for (int i = 0; i < totalWidthRuleCount; i++)
                    {
                        workingWidthRule = widthRuleList[i].Value;
                        if (workingWidthRule.FNets.Count > defaultWidthRule.FNets.Count)
                            defaultWidthRule = workingWidthRule;
                    }
                    // The default group is written through AddDefaultWidthRule and is excluded
                    // from the per-group rules below by reference.
                    AddDefaultWidthRule(defaultWidthRule);

                    //Create Width Constraint for all nets != defaultWidthRule
                    int totalAddedWidthRuleCount = widthRuleList.Count;
                    for (int i = 0; i < totalAddedWidthRuleCount; i++)
                    {
                        workingWidthRule = widthRuleList[i].Value;
                        // Compares references, not contents. Every group has a unique key, so only
                        // the chosen default is skipped.
                        if (!ReferenceEquals(workingWidthRule, defaultWidthRule))
                            AddWidthRule(workingWidthRule);
                    }

                    widthRuleList.Clear();                                                                                               // Free Master List
                }
            }

            /// <summary>
            /// Only the clearance class is applied per net here. Width rules come from
            /// TranslateNetRules.
            /// </summary>
            private void AddRulesToNet(IPCB_Net iNet, TAllegroNet aNet)
            {

                AddClearanceRuleToNet(iNet, aNet);
            }

            /// <summary>
            /// Creates one max/min width rule whose scope covers every net in the group. Groups
            /// with no nets add nothing.
            /// </summary>
            private void AddWidthRule(RulesTranslator.TAllegroWidthRule widthRule)
            {
                if (widthRule.FNets.Count > 0)
                {
                    bool isDri = false;
                    // Impedance-driven only when average, minimum and maximum impedance are all
                    // present. Otherwise the width values are used, even if some impedance fields
                    // are set.
                    if (widthRule.FAvgImp.Length > 0 && widthRule.FMinImp.Length > 0 && widthRule.FMaxImp.Length > 0) isDri = true;

                    //Create Width Constraint for all nets != defaultWidthRule
                    string strRuleName = "Net_Width";
                    if (PCB.GlobalVars.PCBServer.PCBRuleFactory(TRuleKind.eRule_MaxMinWidth) is IPCB_MaxMinWidthConstraint iParallelRule)
                    {
                        // Gives the rule a name the board does not already use, starting from
                        // "Net_Width".
                        strRuleName = GetNextAvailableRuleName(strRuleName, TRuleKind.eRule_MaxMinWidth);
                        iParallelRule.SetState_Name(strRuleName);
                        if (isDri)
                        {
                            iParallelRule.SetState_ImpedanceDriven(true);
                            double favImp, minImp, maxImp;
                            // If any impedance text cannot be converted, all three values fall
                            // back to 0 together, so the rule never mixes parsed and zeroed
                            // bounds.
                            try
                            {
                                favImp = ConvertAllegroImpedenceToFloat(widthRule.FAvgImp);
                                minImp = ConvertAllegroImpedenceToFloat(widthRule.FMinImp);
                                maxImp = ConvertAllegroImpedenceToFloat(widthRule.FMaxImp);
                            }
                            catch
                            {
                                favImp = 0;
                                minImp = 0;
                                maxImp = 0;
                            }
                            iParallelRule.SetState_MinImpedance(minImp);
                            iParallelRule.SetState_FavoredImpedance(favImp);
                            iParallelRule.SetState_MaxImpedance(maxImp);
                        }
                        else
                        {
                            // Widths are parsed as whole integers. Non-numeric or empty text sets
                            // both widths to 0.
                            int minWidth, favWidth;
                            try
                            {
                                minWidth = int.Parse(widthRule.FMinWidth);
                                favWidth = int.Parse(widthRule.FAvgWidth);
                            }
                            catch
                            {
                                minWidth = 0;
                                favWidth = 0;
                            }
                            // Widths are set for the top layer only, and the favored width is also
                            // used as the maximum.
                            iParallelRule.SetState_MinWidth(V7LayerHelper.ToTV7(TLayerConstant.cTopLayer), minWidth);
                            iParallelRule.SetState_FavoredWidth(V7LayerHelper.ToTV7(TLayerConstant.cTopLayer), favWidth);
                            iParallelRule.SetState_MaxWidth(V7LayerHelper.ToTV7(TLayerConstant.cTopLayer), favWidth);
                        }

                        // Builds an OR expression over all member nets. Example: nets GND and VCC
                        // give "InNet('GND') Or InNet('VCC')". The count check above makes
                        // FNets[0] safe here.
                        var scopeNetName = widthRule.FNets[0];
                        string rule = "InNet('" + scopeNetName + "')";
                        for (int i = 1, count = widthRule.FNets.Count; i < count; i++)
                        {
                            scopeNetName = widthRule.FNets[i];
                            rule += " Or InNet('" + scopeNetName + "')";
                        }
                        iParallelRule.SetState_Scope1Expression(rule);

                        // The rule is only added to the board after its name, values and scope are
                        // set.
                        fIBoard.AddPCBObject(iParallelRule);
                    }
                }
            }

            /// <summary>
            /// Puts the net into a net class named after its NET_SPACING_TYPE value. Nets without
            /// that property join no class.
            /// </summary>
            private void AddClearanceRuleToNet(IPCB_Net iNet, TAllegroNet aNet)
            {
                var value = aNet.GetRuleValueByKeyword("NET_SPACING_TYPE");
                if (value.Length > 0)
                {
                    // Reuses a class that an earlier net with the same spacing type created, so
                    // each spacing type gives one class.
                    var clearanceClass = fNetClasses.FindValueByKey(value);
                    if (clearanceClass != null)
                    {
                        clearanceClass.AddMember(iNet);
                        return;
                    }
                    // The first net of a new spacing type creates the class, caches it in
                    // fNetClasses under the spacing value and adds it to the board.
                    var iObjClass = PCB.GlobalVars.PCBServer.PCBClassFactoryByClassMember(TClassMemberKind.eClassMemberKind_Net);
                    if (iObjClass != null)
                    {
                        iObjClass.SetState_MemberKind(TClassMemberKind.eClassMemberKind_Net);
                        iObjClass.SetState_Name(value);
                        iObjClass.AddMember(iNet);
                        fNetClasses.Add(value, iObjClass);
                        fIBoard.AddPCBObject(iObjClass);
                    }
                }
            }

            /// <summary>
            /// Entries that are not PCB primitives are skipped. A null list does nothing.
            /// </summary>
            void AddObjectsToComponent(List<object> objs, IPCB_Component iCmp, TCoordPoint offSet, bool mirrored)
            {
                if (objs != null)
                {
                    for (int i = 0, count = objs.Count; i < count; i++)
                    {
                        if (objs[i] is IPCB_Primitive prim)
                        {
                            AddObjectToComponent(prim, iCmp, offSet, mirrored);
                        }
                    }
                }
            }

            /// <summary>
            /// Mirroring happens before the move, so a mirrored primitive is flipped about the
            /// vertical line at -offSet.x in its local coordinates and then moved by the offset.
            /// </summary>
            void AddObjectToComponent(IPCB_Primitive iPrim, IPCB_Component iCmp, TCoordPoint offSet, bool mirrored)
            {
                if (iPrim != null)
                {
                    if (mirrored == true)
                        iPrim.Mirror(-offSet.x, TMirrorOperation.eVMirror);
                    iPrim.MoveByXY(offSet.x, offSet.y);
                    iCmp.AddPCBObject(iPrim);
                }
            }

            /// <summary>
            /// Routes each item through the virtual AddObjectToBoard, so subclasses can intercept
            /// additions. Null items are filtered there.
            /// </summary>
            void AddObjectsToBoard(List<IPCB_Primitive> objs)
            {
                if (objs != null)
                {
                    for (int i = 0, count = objs.Count; i < count; i++)
                    {
                        AddObjectToBoard(objs[i]);
                    }
                }
            }

            /// <summary>
            /// Messages are dropped while no log section is set. Report kinds other than event,
            /// warning and error write nothing.
            /// </summary>
            void AddReport(string aReportString, TReportKind aReportKind, TDetailLevel aDetailLevel = TDetailLevel.eNormal)
            {
                if (fLogSection != null)
                {
                    switch (aReportKind)
                    {
                        case TReportKind.eImportEvent:
                            fLogSection.AddLogText(TLogTextType.eLogTextType_Event, aReportString);
                            break;
                        case TReportKind.eImportWarning:
                            fLogSection.AddLogText(TLogTextType.eLogTextType_Warning, aReportString);
                            break;
                        case TReportKind.eImportError:
                            fLogSection.AddLogText(TLogTextType.eLogTextType_Error, aReportString);
                            break;
                    }
                }
            }

            /// <summary>
            /// Takes the text in front of "ohms" and converts it. Example: "50 ohms" has "ohms" at
            /// position 3, index becomes 4, and Substring(0, 2) gives "50". Text without "ohms" is
            /// converted whole.
            /// </summary>
            double ConvertAllegroImpedenceToFloat(string imp)
            {
                //Remove ohms from string
                var index = AllegroUtils.IndexOfIgnoreCase(imp, "ohms") + 1;
                string numberText;
                if (index > 0)
                    numberText = imp.Substring(0, index - 2);      // -2 = Index starts at 0 + get rid of empty space
                else
                    numberText = imp;
                // A conversion failure returns 0.0, which AddWidthRule then writes as the
                // impedance value.
                try
                {
                    return ConvertFloatStrToFloat(numberText);
                }
                catch
                {
                    return 0.0;
                }
            }

            /// <summary>
            /// Links the primitive and the net both ways: the net holds the object, and the object
            /// is flagged as in-net with that net. An empty name or a net missing from fNetList
            /// leaves the primitive unchanged.
            /// </summary>
            void AddNetToObject(IPCB_Primitive iPrim, string netName)
            {
                if ((iPrim != null) && (netName.Length > 0))
                {
                    var iNet = GetNetByName(netName);

                    if (iNet != null)
                    {
                        iNet.AddPCBObject(iPrim);
                        iPrim.SetState_InNet(true);
                        iPrim.SetState_Net(iNet);
                    }
                }
            }

            /// <summary>
            /// Linear search over every node of every net, matching reference designator and pin
            /// number case-insensitively. The first matching net wins. An empty string means the
            /// pin is on no net.
            /// </summary>
            string GetPadNet(string refDes, string pinNum)
            {
                TAllegroConnectivityView connectivity = fAllegroFile.ConnectivityView;
                //find the net this pad is on...
                for (int n = 0, count = connectivity.GetNetsCount(); n < count; n++)
                {
                    var net = connectivity.GetNet(n);
                    for (int pi = 0, idx = net.GetNodeCount(); pi < idx; pi++)
                    {
                        var node = net.GetNode(pi);
                        if (DXP.StringUtils.SameText(refDes, node.Refdes) && DXP.StringUtils.SameText(pinNum, node.PinNumber))
                            return net.Name;
                    }
                }
                return "";
            }

            /// <summary>
            /// Pads whose pin has no net are left unconnected.
            /// </summary>
            void AddPadToNet(IPCB_Pad iPad, string refDes, string pinNum)
            {
                var netName = GetPadNet(refDes, pinNum);
                if (!string.IsNullOrEmpty(netName))
                    AddNetToObject(iPad, netName);
            }

            /// <summary>
            /// Names that are empty or whitespace-only return null without a lookup. Otherwise the
            /// result is null when fNetList has no entry for the name.
            /// </summary>
            IPCB_Net GetNetByName(string netName)
            {
                IPCB_Net iNet = null;
                if (netName.Trim().Length > 0)
                {
                    fNetList.TryGetValue(netName, out iNet);
                }
                return iNet;
            }

            /// <summary>
            /// Moves the text anchor back along the text direction by part or all of an estimated
            /// text length, depending on justification.
            /// </summary>
            TCoordPoint AdjustLocationByJustification(TAllegroText aText)
            {
                var pt = new TCoordPoint();
                int tempX = 0;

                // Estimates text length as 0.8 × font height per character. Example: height 100
                // and "ABC" give 240, so center justification uses 120 and right uses 240.
                int len = (int)System.Math.Round(aText.FontHeight * 0.8 * aText.Value.Length);

                switch (aText.Justification)
                {
                    case TAllegroJustification.eAllegroLeft: tempX = 0; break;
                    case TAllegroJustification.eAllegroCenter: tempX = len / 2; break;
                    case TAllegroJustification.eAllegroRight: tempX = len; break;
                }
                // Mirrored text runs the other way, so the shift is reversed.
                if (aText.MirrorFlag) tempX = -tempX;

                // Compute X,Y offset
                double phi = aText.Rotation * Math.PI / 180;
                // Shifts along the rotation angle. Example: rotation 90°, shift 120 and location
                // (1000, 1000) give (1000, 880). Rounding is applied to each component.
                pt.x = (int)(aText.Location.x - System.Math.Round(tempX * (System.Math.Cos(phi))));
                pt.y = (int)(aText.Location.y - System.Math.Round(tempX * (System.Math.Sin(phi))));
                return pt;
            }

            /// <summary>
            /// Sends the invalidate message to the board when there is one, otherwise to the
            /// server's robots. With neither, nothing is sent.
            /// </summary>
            void PCBMessageSystem_InValidate()
            {
                if (fIBoard != null)
                {
                    fIBoard.DispatchMessage((IntPtr)0, (IntPtr)0, (ushort)TSCHBuilderMessageIds.eToolMessageID_Invalidate, (IntPtr)0);
                }
                else if (PCB.GlobalVars.PCBServer != null)
                {
                    PCB.GlobalVars.PCBServer.SendMessageToRobots((IntPtr)0, (IntPtr)0, (ushort)TSCHBuilderMessageIds.eToolMessageID_Invalidate, (IntPtr)0);
                }
            }
            bool InternalTranslate()
            {
                // Clears component placement mode, so layer names are not swapped before parts are
                // translated.
                inCompPlacementMode = false;

                //neccassary for 3rd party import status to function
                if (fStatusHandler != null) fStatusHandler.PushStatusText();
                // The status text pushed here is popped at the end of the method. An exception
                // between the two skips the pop.
                PCBMessageSystem_InValidate();

                // Switch to Hourglass
                DXP.Utils.BeginHourGlass(DXP.CursorIndex.crHourGlass);
                fIBoard.SetState_DrawDotGrid(true);
                GlobalVars.PCBServer.GetState_SystemOptions().SetState_AutoVia(false);

                // Library imports skip nets, net rules, connect styles and layers, and only
                // translate parts, vias and single-layer objects.
                if (!fIsLibrary)
                {
                    Set_BoardDisplayUnits();
                    TranslateNetList();
                    // Net rules read from the design are used only when no constraints file is
                    // named or the named file does not exist. Nets must already be translated,
                    // because the pair and width steps look nets up in fNetList.
                    if ((fAllegroFile.ConstraintsFile == null) ||
                        ((fAllegroFile.ConstraintsFile != null) && (!System.IO.File.Exists(fAllegroFile.ConstraintsFile))))
                    {
                        //Use Net Rules only when there is no .clf, otherwise Net rules from .clf will have precedence
                        TranslateNetRules();
                    }
                    SetDefaultConnectToDirectRules();
                    TranslateLayers();
                }

                // Parts come after layers, so layer lookups during part placement see the
                // translated stack.
                TranslateParts();
                TranslateVias();
                TranslateSingleLayerObjects();
                // The general rule translation runs after all objects exist, and only for boards.
                if (!fIsLibrary) TranslateRules();

                if (fStatusHandler != null) fStatusHandler.PopStatusText();

                return true;
            }

            /// <summary>
            /// Single entry point for board additions, overridable by subclasses. Null primitives
            /// are ignored.
            /// </summary>
            protected virtual void AddObjectToBoard(IPCB_Primitive iPrim)
            {
                if (iPrim != null)
                {
                    fIBoard.AddPCBObject(iPrim);
                }
            }

            protected TAllegroDesign AllegroFile
            {
                get { return fAllegroFile; }
            }
            /// <summary>
            /// Maps an Allegro layer name to a board layer. While a bottom-side component is being
            /// placed, the name is first swapped to its mirror layer. "ALL" maps to the multi
            /// layer, a disabled layer maps to no layer, and an unknown name maps to the highest
            /// mechanical layer with a warning.
            /// </summary>
            public V7_Layer ConvertLayerNameToCylelorLayer(string allegroLayerName)
            {
                var convertedLayerName = allegroLayerName;
                var convertedcount = 0;
                if (inCompPlacementMode)
                {
                    // On top-side placement only the outline and body-center names are redirected
                    // to their top variants.
                    if (isCompPlacedOnTop)
                    {
                        if (DXP.StringUtils.SameText(convertedLayerName, "OUTLINE"))
                            convertedLayerName = "PLACE_BOUND_TOP";
                        else if (DXP.StringUtils.SameText(convertedLayerName, "BODY_CENTER"))
                            convertedLayerName = "BODY_CENTER_TOP";
                    }
                    else
                    {
                        var stackLayer = fAllegroFile.LayerStackView.GetLayerByName(convertedLayerName);
                        if (stackLayer != null && stackLayer.CylelorLayer.IsElectricalLayer())
                        {
                            // Mirrors electrical layers through the signal layer list. For a layer
                            // at index i of n, convertedcount is n - i and the result is
                            // SignalLayers[n - i - 1]. Example: with 4 signal layers, index 0 maps
                            // to index 3 and index 1 maps to index 2.
                            convertedcount = fAllegroFile.LayerStackView.SignalLayers.Count - fAllegroFile.LayerStackView.SignalLayers.IndexOf(stackLayer);
                            // A layer not in the signal list gives IndexOf -1 and convertedcount n
                            // + 1, which this check rejects, so the name is kept.
                            if (convertedcount > 0 && convertedcount <= fAllegroFile.LayerStackView.SignalLayers.Count)
                            {
                                convertedLayerName = fAllegroFile.LayerStackView.SignalLayers[convertedcount - 1].LayerName;
                            }
                        }

                        // After the electrical swap, the outline and body names go to their bottom
                        // variants and the silkscreen, soldermask and paste names are exchanged
                        // top for bottom. The comparisons use the names exactly as written.
                        if (DXP.StringUtils.SameText(convertedLayerName, "OUTLINE"))
                            convertedLayerName = "PLACE_BOUND_BOTTOM";
                        else if (DXP.StringUtils.SameText(convertedLayerName, "BODY_CENTER"))
                            convertedLayerName = "BODY_CENTER_BOTTOM";
                        else if (DXP.StringUtils.SameText(convertedLayerName, "SILKSCREEN_BOTTOM"))
                            convertedLayerName = "SILKSCREEN_TOP";
                        else if (DXP.StringUtils.SameText(convertedLayerName, "SILKSCREEN_TOP"))
                            convertedLayerName = "SILKSCREEN_BOTTOM";
                        else if (DXP.StringUtils.SameText(convertedLayerName, "SOLDERMASK_TOP"))
                            convertedLayerName = "SOLDERMASK_BOTTOM";
                        else if (DXP.StringUtils.SameText(convertedLayerName, "SOLDERMASK_BOTTOM"))
                            convertedLayerName = "SOLDERMASK_TOP";
                        else if (DXP.StringUtils.SameText(convertedLayerName, "PASTEMASK_TOP"))
                            convertedLayerName = "PASTERMASK_BOTTOM";
                        else if (DXP.StringUtils.SameText(convertedLayerName, "PASTERMASK_BOTTOM"))
                            convertedLayerName = "PASTEMASK_TOP";
                    }
                }
                V7_Layer cylelorLayer;
                if (DXP.StringUtils.SameText(convertedLayerName, "ALL"))
                {
                    cylelorLayer = TV6_Layer.eMultiLayer.ToV7();
                }
                else
                {
                    var stackLayer = fAllegroFile.LayerStackView.GetLayerByName(convertedLayerName);
                    if (stackLayer != null)
                    {
                        // A layer found but disabled maps to no layer, so objects on it do not
                        // land on a real layer.
                        if (stackLayer.Enabled == false)
                            cylelorLayer = TV6_Layer.eNoLayer.ToV7();
                        else
                            cylelorLayer = stackLayer.CylelorLayer;
                    }
                    else
                    {
                        // Unmapped names fall back to the highest mechanical layer, and the
                        // warning names both the layer and the chosen layer number.
                        cylelorLayer = V7LayerHelper.MaxMechancialLayer();
                        var sReport = $"Unable to locate layer mapping for layer {convertedLayerName}, setting layer to Mechanical Layer {cylelorLayer.Number()}";
                        AddReport(sReport, TReportKind.eImportWarning, TDetailLevel.eNormal);
                    }
                }
                return cylelorLayer;
            }
            #region Constructor
            /// <summary>
            /// The log section and status handler start unset. Callers attach them through the
            /// LogSection and StatusHandler properties before Translate if they want reporting.
            /// </summary>
            public TAllegroTranslator(IPCB_Board iBoard, TAllegroDesign aAllegroFile, bool isLibrary,
                bool importAutoCutouts, bool polygonConnectStyleDirect, bool planeConnectStyleDirect)
            {
                fAllegroFile = aAllegroFile;
                fIsLibrary = isLibrary;
                fIBoard = iBoard;
                fLogSection = null;
                fStatusHandler = null;
                ImportAutoCutouts = importAutoCutouts;
                PolygonConnectStyleDirect = polygonConnectStyleDirect;
                PlaneConnectStyleDirect = planeConnectStyleDirect;
            }
            #endregion

            /// <summary>
            /// The board must support IPCB_BoardEx2, because the cast would throw otherwise. View
            /// management stays off for the whole translation and is turned back on in finally,
            /// even when InternalTranslate throws.
            /// </summary>
            public bool Translate()
            {
                var ipcb_cboard = (IPCB_BoardEx2)fIBoard;
                // Disable View Management
                ipcb_cboard.ViewManager_Disable();
                try
                {
                    return InternalTranslate();
                }
                finally
                {
                    //Enable View Management            
                    ipcb_cboard.ViewManager_Enable(true);
                }
            }

            /// <summary>
            /// Only outlines on PLACE_BOUND_TOP or PLACE_BOUND_BOTTOM become 3D bodies. Other
            /// layers are ignored.
            /// </summary>
            public virtual void CheckUpdate3DBody(IPCB_Region regn, string layerName, IPCB_Group pcbComp, TCoordPoint offset,
                int? standoffHeight = null, int? overallHeight = null)
            {
                // A missing overall height uses DefaultOverallHeight, and a missing standoff
                // becomes 0.
                var effectiveOverallHeight = overallHeight.GetValueOrDefault(DefaultOverallHeight);
                if (DXP.StringUtils.SameText(layerName, "PLACE_BOUND_TOP")) Update3DBody(regn, layerName, pcbComp, offset, standoffHeight.GetValueOrDefault(),
                    effectiveOverallHeight);
                else if (DXP.StringUtils.SameText(layerName, "PLACE_BOUND_BOTTOM")) Update3DBody(regn, layerName, pcbComp,
                            offset, standoffHeight.GetValueOrDefault(), effectiveOverallHeight);
            }

            /// <summary>
            /// Creates one component body per outer contour of the region and skips hole contours.
            /// Each body copies the contour points as straight segments and is then moved by the
            /// offset.
            /// </summary>
            public void Update3DBody(IPCB_Region regn, string layerName, IPCB_Group pcbComp, TCoordPoint offSet, int standoffHeight, int overallHeight)
            {
                TPolySegment seg;
                IPCB_Contour contour;

                IPCB_GeometricPolygon gP = regn.GetGeometricPolygon();
                for (int n = 0, count = gP.GetState_Count(); n < count; n++)
                {
                    contour = gP.GetState_Contour(n);
                    if (gP.GetState_IsHole(n) == false)
                    {
                        if (AllegroUtils.PCBObjectFactory(GlobalVars.PCBServer, TObjectId.eComponentBodyObject) is IPCB_ComponentBody compBody)
                        {
                            compBody.SetStandoffHeight(standoffHeight);
                            compBody.SetOverallHeight(overallHeight);

                            // The layer name goes through the same mapping as other objects, so
                            // placement-mode swaps apply here too.
                            compBody.SetState_Layer(ConvertLayerNameToCylelorLayer(layerName).ToTV6());
                            //Projection should be set according to the Layer.

                            if (pcbComp != null && pcbComp.GetState_Layer() == TV6_Layer.eTopLayer)
                                compBody.SetBodyProjection(TBoardSide.eBoardSide_Top);
                            else
                                compBody.SetBodyProjection(TBoardSide.eBoardSide_Bottom);

                            // The contour points become line segments. The first point is appended
                            // again below so the shape closes on itself, giving point count + 1
                            // segments.
                            List<TPolySegment> lSegList = new List<TPolySegment>();
                            IPCB_RegionShape regionShape = (IPCB_RegionShape)compBody;
                            //Build polysegment list from contour for shapes
                            for (int i = 0, lSegCount = contour.GetState_Count(); i < lSegCount; i++)
                            {
                                seg = new TPolySegment() { vx = contour.GetState_PointX(i), vy = contour.GetState_PointY(i) };
                                seg.Kind = TPolySegmentType.ePolySegmentLine;
                                lSegList.Add(seg);
                            }
                            seg = new TPolySegment() { vx = contour.GetState_PointX(0), vy = contour.GetState_PointY(0) };
                            seg.Kind = TPolySegmentType.ePolySegmentLine;
                            lSegList.Add(seg);

                            // The segment count must be set before the segments are written by
                            // index.
                            regionShape.SetState_ShapeSegmentCount(lSegList.Count);

                            for (int i = 0, lSegCount = lSegList.Count; i < lSegCount; i++)
                            {
                                regionShape.SetState_ShapeSegment(i, lSegList[i]);
                            }

                            // Rebuilds the body's contour from the new segments before the move,
                            // so the move applies to the finished shape.
                            regionShape.UpdateContourFromShape(true);
                            compBody.MoveByXY(offSet.x, offSet.y);

                            // Library imports put the body straight on the board. Otherwise it
                            // goes into the component group, and a null group leaves the body
                            // unattached.
                            if (fIsLibrary)
                                AddObjectToBoard(compBody);
                            else if (pcbComp != null)
                                pcbComp.AddPCBObject(compBody);
                        }
                    }
                }
            }

            public IHandler_Status StatusHandler { get => fStatusHandler; set => fStatusHandler = value; }

            public ILogSection LogSection { get => fLogSection; set => fLogSection = value; }

            /// <summary>
            /// Tests whether the clip of the region against the polygon's contour comes back empty,
            /// building the polygon contour only when gP is null. Returning gP by ref lets callers
            /// reuse it for further regions. The result is false when no contour can be made.
            /// </summary>
            internal static bool CheckIfInRegion(IPCB_Polygon polygon, IPCB_Region region, ref IPCB_GeometricPolygon gP)
            {
                bool bxRet = false;
                // The shared contour maker's arc resolution is changed to 1000 for this test and
                // restored in finally, so later contour work keeps the caller's setting.
                int saveResolution = PCB.GlobalVars.PCBServer.PCBContourMaker().GetState_ArcResolution();
                try
                {
                    PCB.GlobalVars.PCBServer.PCBContourMaker().SetState_ArcResolution(1000);
                    if (gP == null)
                        gP = PCB.GlobalVars.PCBServer.PCBContourMaker().MakeContour(polygon, 10000, polygon.GetState_Layer());
                    if (gP != null && gP.GetState_Count() > 0)
                    {
                        // The copy of gP only serves as the output set. The intersection result
                        // replaces it, and its contour count decides the result.
                        var holes = gP.Replicate();
                        PCB.GlobalVars.PCBServer.PCBContourUtilities().ClipSetSet(TSetOperation.eSetOperation_Intersection, region.GetGeometricPolygon(), gP, holes);
                        bxRet = holes.GetState_Count() == 0;
                    }
                }
                finally
                {
                    PCB.GlobalVars.PCBServer.PCBContourMaker().SetState_ArcResolution(saveResolution);
                }
                return bxRet;
            }
            /// <summary>
            /// Same test as the polygon overload, with the contour built from a split plane.
            /// </summary>
            internal static bool CheckIfInRegion(IPCB_SplitPlane splitPlane, IPCB_Region region, ref IPCB_GeometricPolygon gP)
            {
                bool bxRet = false;
                int saveResolution = PCB.GlobalVars.PCBServer.PCBContourMaker().GetState_ArcResolution();
                try
                {
                    PCB.GlobalVars.PCBServer.PCBContourMaker().SetState_ArcResolution(1000);
                    if (gP == null)
                        gP = PCB.GlobalVars.PCBServer.PCBContourMaker().MakeContour(splitPlane, 10000, splitPlane.GetState_Layer());
                    if (gP != null && gP.GetState_Count() > 0)
                    {
                        var holes = gP.Replicate();
                        PCB.GlobalVars.PCBServer.PCBContourUtilities().ClipSetSet(TSetOperation.eSetOperation_Intersection, region.GetGeometricPolygon(), gP, holes);
                        bxRet = holes.GetState_Count() == 0;
                    }
                }
                finally
                {
                    PCB.GlobalVars.PCBServer.PCBContourMaker().SetState_ArcResolution(saveResolution);
                }
                return bxRet;
            }

            /// <summary>
            /// Copies the region's shape segments into the board outline and refreshes it. Regions
            /// that are not shapes, or boards that return no outline, leave the outline unchanged.
            /// </summary>
            private void HandleAutoCutouts(IPCB_Region region)
            {
                var iBoardOutline = fIBoard.CreateBoardOutline();

                if (iBoardOutline == null)
                {
                    return;
                }
                if (region is IPCB_RegionShape)
                {
                    var regShape = (IPCB_RegionShape)region;
                    IPCB_BoardOutline boardOutline = iBoardOutline;
                    // The point count is set from the region's segment count before the segments
                    // are copied by index.
                    boardOutline.SetState_PointCount(regShape.GetState_ShapeSegmentCount());
                    for (int i = 0, count = regShape.GetState_ShapeSegmentCount(); i <= count; i++)
                    {
                        TPolySegment myPolySegment;
                        myPolySegment = regShape.GetState_ShapeSegment(i);
                        boardOutline.SetState_Segments(i, myPolySegment);
                    }
                    // The local reference is dropped before UpdateBoardOutline rebuilds the
                    // outline from the board.
                    iBoardOutline = null;
                    fIBoard.UpdateBoardOutline();
                }
            }

            /// <summary>
            /// Builds a copper region from an ordered list of tracks and arcs that forms a closed
            /// outline. The list must not be empty, because the region layer comes from contour[0].
            /// Each segment's vertex is the end point chosen by GetEndPointOfPrim against the
            /// previous primitive. Returns null when no region shape can be created.
            /// </summary>
            internal static IPCB_Region GenerateRegionFromPrimList(List<IPCB_Primitive> contour)
            {
                TCoordPoint pt, startPos = new TCoordPoint(), endPos = new TCoordPoint();
                TPolySegment seg;
                IPCB_Track trk;
                IPCB_Arc arc;
                IPCB_Primitive iPrim;
                IPCB_Region resultRegion = null;

                if (AllegroUtils.PCBObjectFactory(GlobalVars.PCBServer, TObjectId.eRegionObject) is IPCB_Region region)
                {
                    region.SetState_Kind(TRegionKind.eRegionKind_Copper);
                    // Every primitive is moved onto this layer below, so the region and its source
                    // primitives share one layer.
                    region.SetState_V7Layer(contour[0].GetState_V7Layer());
                    if (region is IPCB_RegionShape regShape)
                    {
                        int count = contour.Count;
                        regShape.SetState_ShapeSegmentCount(count);
                        for (int n = 0, idx = count; n < idx; n++)
                        {
                            // Starts from the existing segment. Primitives that are neither tracks
                            // nor arcs keep its kind and reuse the start and end points of the
                            // previous primitive.
                            seg = regShape.GetState_ShapeSegment(n);
                            iPrim = contour[n];
                            iPrim.SetState_V7Layer(region.GetState_V7Layer());
                            if (iPrim.GetState_ObjectID() == TObjectId.eTrackObject)
                            {
                                trk = (IPCB_Track)iPrim;
                                seg.Kind = TPolySegmentType.ePolySegmentLine;
                                seg.vx = trk.GetState_X1();
                                seg.vy = trk.GetState_Y1();
                                startPos = new TCoordPoint() { x = trk.GetState_X1(), y = trk.GetState_Y1() };
                                endPos = new TCoordPoint() { x = trk.GetState_X2(), y = trk.GetState_Y2() };
                            }
                            else if (iPrim.GetState_ObjectID() == TObjectId.eArcObject)
                            {
                                arc = (IPCB_Arc)iPrim;
                                seg.Kind = TPolySegmentType.ePolySegmentArc;
                                seg.cx = arc.GetState_CenterX();
                                seg.cy = arc.GetState_CenterY();
                                seg.Radius = arc.GetState_Radius();
                                seg.Angle1 = arc.GetState_StartAngle();
                                seg.Angle2 = arc.GetState_EndAngle();
                                startPos = new TCoordPoint() { x = arc.GetState_StartX(), y = arc.GetState_StartY() };
                                endPos = new TCoordPoint() { x = arc.GetState_EndX(), y = arc.GetState_EndY() };
                            }

                            // The first primitive is compared with the last one, which closes the
                            // loop. Each later primitive is compared with the one before it.
                            if (n == 0)
                            {
                                pt = GetEndPointOfPrim(contour.Count - 1, startPos, endPos, ref contour);
                            }
                            else
                            {
                                pt = GetEndPointOfPrim((n - 1), startPos, endPos, ref contour);
                            }
                            // This overwrites the track start set above, so every vertex comes
                            // from the shared end point rather than from the primitive's own
                            // start.
                            seg.vx = pt.x;
                            seg.vy = pt.y;

                            regShape.SetState_ShapeSegment(n, seg);
                        }

                        //Add first point again to make sure shape is closed on itself
                        regShape.SetState_ShapeSegment(count, regShape.GetState_ShapeSegment(0));

                        // The shape is converted to the region's contour only after the closing
                        // segment at index count has been written.
                        regShape.UpdateContourFromShape(false);
                        resultRegion = region;
                    }
                }
                // Null when the factory returned no region or the region is not a shape.
                return resultRegion;
            }
        }
    }
}
