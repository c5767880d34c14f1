/*
 * Reads design-rule data from two section-based readers, one for net classes and one for nets,
 * into in-memory rule tables, then logs those tables and adds some of them to a PCB board.
 * CreateRules runs the read steps in a fixed order: general clearances from fixed positions of one
 * section, clearance rule sets with their per-layer values, per-net constraints attached to net
 * objects through a net-number map, net class widths, class-to-class pairings, and differential
 * pairs. Most tables are arrays indexed by the item index stored in the file, with slot 0 left
 * empty, so their loops start at 1. ImportToAD must run after CreateRules; it logs everything,
 * turns the default clearance rule set into a board clearance constraint, and adds translated
 * differential pairs and a polygon connect rule.
 */
using System;
using System.Linq;
namespace Melnotro.Importers.Expedition
{

    public static partial class MERuleDefs
    {
    #region ME General Clearance Rule

        //  General Clearance Rule are stored separately from the Clearance Rule
        //  by ME
        //
        public enum TMEGeneralClearanceRule
        {
            /// <summary>
            /// Each member's value is also its slot in fGeneralClearanceRules, so the values must
            /// run from 0 to 8 without gaps: the array is sized 9 and the constructor walks from
            /// First to Last by incrementing.
            /// </summary>
            eContourMHToMH = 0,
            eContourMHToNPConductor = 1,
            eContourMHToPConductor = 2,
            ePlacementOutToPlacementOut = 3,
            ePlacementOutToPlacementObs = 4,
            ePlacementOutToBoard = 5,
            eTraceToResistor = 6,
            ePadToResistor = 7,
            eTPCenterToTPCenter = 8
        };
        /// <summary>
        /// First and Last bound the constructor's loop over every general clearance kind; a member
        /// added after eTPCenterToTPCenter needs Last and the size of fGeneralClearanceRules moved
        /// with it.
        /// </summary>
        public const TMEGeneralClearanceRule
            TMEGeneralClearanceRule_First = TMEGeneralClearanceRule.eContourMHToMH;
        public const TMEGeneralClearanceRule
            TMEGeneralClearanceRule_Last = TMEGeneralClearanceRule.eTPCenterToTPCenter;
    #endregion

    #region ME Rule Definition for Net Class to Net Class Rule

        /// <summary>
        /// One pairing of two net classes with the clearance rule set that applies between them;
        /// filled by ReadNetClassToNetClassRules and only read back for the log.
        /// </summary>
        public struct TMENetClassToNetClassRule
        {
            /// <summary>
            /// Name of the net class on the from side, or the literal "(All)" when the file gives
            /// class index 0.
            /// </summary>
            public string FFromNetClass;
            /// <summary>
            /// Name of the net class on the to side, or "(All)" for class index 0, set the same way
            /// as the from side.
            /// </summary>
            public string FToNetClass;
            /// <summary>
            /// Name of the clearance rule set found in fClearanceRuleSets at the index the file
            /// gives for this pairing.
            /// </summary>
            public string FRuleSet;
        }
    #endregion

    #region ME Rule Definitions Collection

    //  ME Rules and Constraints are managed in TMERuleDefs object
    //
    public partial class TMERuleDefs
    {
        //  Private Methods
        //
        private string GetNetNameByNumber(MEReader.TSection netNumber,
                      MEReader.TSection pCBNetName, int targetNetNumber)
        {
            // Resolves a net number to a name in two hops: the NetNumber item whose index equals
            // targetNetNumber holds an integer, and that integer is the index of the PCBNetName
            // item that carries the name. A miss at either hop returns an empty string, which
            // callers treat as no net. Example: for target 4, if item 4 of NetNumber holds 12, the
            // name comes from item 12 of PCBNetName.
            MEReader.TDataItem netItem, pCBNetNameItem;
            int indexToNetName;
            string returnNetName = "";

            netItem = netNumber.FindDataItemByIndex(targetNetNumber);
            if (netItem == null)
                return returnNetName;

            indexToNetName = netItem.AsInteger();
            pCBNetNameItem = pCBNetName.FindDataItemByIndex(indexToNetName);
            if (pCBNetNameItem == null)
                return returnNetName;

            returnNetName = pCBNetNameItem.AsString();
            return returnNetName;
        }
        private static MENet.TMENet NetByIndex(MENet.TMENet[] netIdToMENetMap, int index)
        {
            // Out-of-range indices, including negative ones from the file, give null instead of
            // throwing; every per-net reader skips a null result, so nets missing from the map are
            // passed over.
            if (index < 0 || index > netIdToMENetMap.Length - 1)
                return null;
            return netIdToMENetMap[index];
        }
        private MENetClassRuleSet.TMENetClassRuleSet NetClassRuleSetAt(int index)
        {
            // Same bounds rule for net class rule sets; an empty array, which is what remains when
            // the NetClassName section was empty, returns null for every index.
            if (index < 0 || index > fNetClassRuleSets.Length - 1)
                return null;
            return fNetClassRuleSets[index];
        }
        private MEClearanceRuleSet.TMEClearanceRuleSet ClearanceRuleSetAt(int index)
        {
            // Same bounds rule for clearance rule sets; ReadNetClassToNetClassRules drops any
            // pairing whose rule set index gives null here.
            if (index < 0 || index > fClearanceRuleSets.Length - 1)
                return null;
            return fClearanceRuleSets[index];
        }
        private double ReadSectionDouble(MEReader.TSection section, int index)
        {
            MEReader.TDataItem dataItem;
            double[] arrayDouble = null;
            double returnDouble;

            // Looks up by the item's stored index, not by its list position, and keeps only the
            // first element of the double array. A missing item yields 0; the per-net readers only
            // act on values above zero, or nonzero for supply voltage, so a missing item means
            // nothing is set.
            dataItem = section.FindDataItemByIndex(index);
            if (dataItem != null)
            {
                dataItem.AsDoubleArray(out arrayDouble);
                returnDouble = arrayDouble[0];
            }
            else
                returnDouble = 0;
            return returnDouble;
        }
        private int ReadSectionInteger(MEReader.TSection section, int index)
        {
            MEReader.TDataItem dataItem;
            int returnInt;

            // Integer lookup by stored index with 0 for a missing item; the clearance and width
            // readers pass that 0 on to the rule set, so an absent entry becomes a zero value
            // rather than being skipped.
            dataItem = section.FindDataItemByIndex(index);
            if (dataItem != null)
                returnInt = dataItem.AsInteger();
            else
                returnInt = 0;

            return returnInt;
        }
        private int ReadGeneralClearanceInteger(MEReader.TSection section, int index)
        {
            MEReader.TDataItem dataItem;
            int[] arrayInteger = null;
            int returnInt = 0;

            // General clearance values are stored as integer arrays; only the first element is
            // kept, and a missing item leaves the result at 0.
            dataItem = section.FindDataItemByIndex(index);
            if (dataItem != null)
            {
                dataItem.AsIntegerArray(out arrayInteger);
                returnInt = arrayInteger[0];
            }
            return returnInt;
        }
        private void ReadLayerRuleIndices(int ruleSetIndex,
                                         MEReader.TSection rules,
                                         ref int[] layerRuleIndices)
        {
            // The output is 1-based: slot 0 is unused so that slot j lines up with layer j in the
            // callers' loops. It is reset to empty first, so when no item of the rules section
            // carries ruleSetIndex as its index, the caller's layer loop runs zero times.
            layerRuleIndices = System.Array.Empty<int>();
            for (int i = 0; i <= rules.Data.Count - 1; i++)
            {
                if (rules.Data[i].FIndex == ruleSetIndex)
                {
                    int[] arrayInteger;

                    // Example: an item with index 3 holding [7, 9] gives {0, 7, 9}, so layer 1
                    // reads entry 7 and layer 2 reads entry 9 of each value section.
                    rules.Data[i].AsIntegerArray(out arrayInteger);
                    Array.Resize(ref layerRuleIndices, arrayInteger.Length + 1);
                    for (int j = 0; j <= arrayInteger.Length - 1; j++)
                        layerRuleIndices[j+1] = arrayInteger[j];
                    // Only the first item with a matching index is used; later items with the same
                    // index are never reached.
                    return;
                }
            }
        }
        
        private void ReadGeneralClearanceRules(MEReader.TMEReader mEReaderNetClasses)
        {
            MEReader.TSection section;

            // Vinfo holds the general clearances at fixed positions; an empty section returns at
            // once and leaves every slot at the 0 set by the constructor.
            section = mEReaderNetClasses.FindSection("Vinfo");
            if (MEReader.IsSectionEmpty(section))
                return;

            // The positions read (5, 6, 7, 9, 10, 12, 13, 15, 16) are taken as given and do not
            // follow enum order; each value lands in the slot named by its enum member, and
            // positions not listed here are never read.
            fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule.ePlacementOutToPlacementOut] =
                        ReadGeneralClearanceInteger(section, 5);    
            fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule.ePlacementOutToPlacementObs] =
                        ReadGeneralClearanceInteger(section, 6);    
            fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule.ePlacementOutToBoard] =
                        ReadGeneralClearanceInteger(section, 7);
            fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule.ePadToResistor] =
                        ReadGeneralClearanceInteger(section, 9);    
            fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule.eTraceToResistor] =
                        ReadGeneralClearanceInteger(section, 10);    
            fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule.eContourMHToMH] =
                        ReadGeneralClearanceInteger(section, 12);    
            fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule.eContourMHToNPConductor] =
                        ReadGeneralClearanceInteger(section, 13);    
            fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule.eContourMHToPConductor] =
                        ReadGeneralClearanceInteger(section, 15);    
            fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule.eTPCenterToTPCenter] =
                        ReadGeneralClearanceInteger(section, 16);    
        }
        private void ReadRuleSets(MEReader.TMEReader mEReaderNetClasses, int maxSignalLayer)
        {
            MEReader.TSection v2RuleSetName;
            MEClearanceRuleSet.TMEClearanceRuleSet ruleSet;

            // Builds fClearanceRuleSets indexed by each name item's stored index, each rule set
            // sized for maxSignalLayer layers. An empty section leaves the array as it was, so
            // ReadClearanceRules then finds no rule sets to fill.
            v2RuleSetName = mEReaderNetClasses.FindSection("V2RuleSetName");
            if (MEReader.IsSectionEmpty(v2RuleSetName))
                return;

            // The starting size is the last item's index plus one, at least 1; an item with a
            // larger index earlier in the list still fits because of the size check inside the
            // loop.
            Array.Resize(ref fClearanceRuleSets,
                  Math.Max(v2RuleSetName.Data[v2RuleSetName.Data.Count - 1].FIndex + 1, 1));
            // Slot 0 is cleared because every consumer starts at 1, and a rule set index of 0 then
            // resolves to null unless an item itself carries index 0.
            fClearanceRuleSets[0] = null;
            for (int i = 0; i <= v2RuleSetName.Data.Count - 1; i++)
            {
                // A negative index cannot address the array, so that item is skipped.
                if (v2RuleSetName.Data[i].FIndex < 0)
                    continue;
                Array.Resize(ref fClearanceRuleSets, fClearanceRuleSets.Length+1);
                // Grows the array when this item's index is still beyond the end, so any
                // non-negative index can be stored.
                if (v2RuleSetName.Data[i].FIndex > fClearanceRuleSets.Length - 1)
                    Array.Resize(ref fClearanceRuleSets, v2RuleSetName.Data[i].FIndex + 1);
                // Each rule set starts with only its name and layer count; ReadClearanceRules adds
                // the per-layer values after this method returns.
                ruleSet = new MEClearanceRuleSet.TMEClearanceRuleSet(
                               v2RuleSetName.Data[i].AsString(), maxSignalLayer);
                fClearanceRuleSets[v2RuleSetName.Data[i].FIndex] = ruleSet;
            }
        }
        private void ReadNetClassNames(MEReader.TMEReader mEReaderNetClasses, int maxSignalLayer)
        {
            MEReader.TSection netClassName;
            MENetClassRuleSet.TMENetClassRuleSet ruleSet;

            // Same pattern as ReadRuleSets but for net classes: each name goes into
            // fNetClassRuleSets at its stored index, sized for maxSignalLayer layers.
            netClassName = mEReaderNetClasses.FindSection("NetClassName");
            if (MEReader.IsSectionEmpty(netClassName))
                return;

            // Resizing to 1 drops any classes already loaded and leaves only slot 0, which is
            // cleared; the loop then grows the array as each index requires.
            Array.Resize(ref fNetClassRuleSets, 1);
            fNetClassRuleSets[0] = null;
            for (int i = 0; i <= netClassName.Data.Count - 1; i++)
            {
                // A negative index cannot address the array, so that item is skipped.
                if (netClassName.Data[i].FIndex < 0)
                    continue;
                // The rule set is created before the size check; widths, impedance and spacing are
                // added later by ReadNetClassRules.
                ruleSet = new MENetClassRuleSet.TMENetClassRuleSet(  
                                  netClassName.Data[i].AsString(), maxSignalLayer);
                if (netClassName.Data[i].FIndex > fNetClassRuleSets.Length - 1)
                    Array.Resize(ref fNetClassRuleSets, netClassName.Data[i].FIndex + 1);
                fNetClassRuleSets[netClassName.Data[i].FIndex] = ruleSet;
            }
        }
        private void ReadClearanceRules(MEReader.TMEReader mEReaderNetClasses,
                                                            int maxSignalLayer)
        {
            MEReader.TSection v2Rules, 
                              v2TraceToTrace, v2TraceToPad, v2TraceToVia,
                              v2PadToPad, v2ViaToVia, v2ViaToPad,
                              v3PlaneToTrace, v3PlaneToPad, v3PlaneToVia,
                              v3PlaneToPlane;
            int[] layerRuleIndices = System.Array.Empty<int>();
            MEClearanceRuleSet.TMEClearanceRuleSet ruleSet;

            // Rule sets are loaded first and kept even if the value sections below are missing, so
            // named rule sets with no layer values can still reach ImportToAD and the
            // class-to-class pairings.
            ReadRuleSets(mEReaderNetClasses, maxSignalLayer);
            v2Rules = mEReaderNetClasses.FindSection("V2Rules");
            v2TraceToTrace =  mEReaderNetClasses.FindSection("V2TraceToTrace");
            v2TraceToPad =  mEReaderNetClasses.FindSection("V2TraceToPad");
            v2TraceToVia =  mEReaderNetClasses.FindSection("V2TraceToVia");
            v2ViaToVia =  mEReaderNetClasses.FindSection("V2ViaToVia");
            v2ViaToPad =  mEReaderNetClasses.FindSection("V2ViaToPad");
            v2PadToPad =  mEReaderNetClasses.FindSection("V2PadToPad");
            v3PlaneToTrace =  mEReaderNetClasses.FindSection("V3PlaneToTrace");
            v3PlaneToPad =  mEReaderNetClasses.FindSection("V3PlaneToPad");
            v3PlaneToVia =  mEReaderNetClasses.FindSection("V3PlaneToVia");
            v3PlaneToPlane =  mEReaderNetClasses.FindSection("V3PlaneToPlane");

            // All eleven value sections must be present; if any one of them is empty, no rule set
            // receives any clearance value at all.
            if (MEReader.IsSectionEmpty(v2Rules) ||
                MEReader.IsSectionEmpty(v2TraceToTrace) || 
                MEReader.IsSectionEmpty(v2TraceToPad) || 
                MEReader.IsSectionEmpty(v2TraceToVia) || 
                MEReader.IsSectionEmpty(v2ViaToVia) || 
                MEReader.IsSectionEmpty(v2ViaToPad) || 
                MEReader.IsSectionEmpty(v2PadToPad) || 
                MEReader.IsSectionEmpty(v3PlaneToTrace) || 
                MEReader.IsSectionEmpty(v3PlaneToPad) || 
                MEReader.IsSectionEmpty(v3PlaneToVia) || 
                MEReader.IsSectionEmpty(v3PlaneToPlane))
                return;

            // Starts at 1 because slot 0 holds no rule set; null slots are indices that no name
            // item used.
            for (int i = 1; i <= fClearanceRuleSets.Length - 1; i++)
            {
                int ruleSetIndex;

                ruleSet = fClearanceRuleSets[i];
                if (ruleSet != null)
                {
                    // For rule set i, the V2Rules item with index i lists, per layer, which entry
                    // of every clearance section applies.
                    ReadLayerRuleIndices(i, v2Rules, ref layerRuleIndices);
                    for (int j = 1; j <= layerRuleIndices.Length - 1; j++)
                    {
                        // Holds the entry index into each value section, shared by all ten
                        // clearance kinds on layer j.
                        ruleSetIndex = layerRuleIndices[j];
                        // j is the 1-based layer number; an entry missing from a value section
                        // reads as 0 and is still added to the rule set.
                        ruleSet.AddTraceTraceClearance(j, 
                                 ReadSectionInteger(v2TraceToTrace, ruleSetIndex));
                        ruleSet.AddTracePadClearance(j,  
                                 ReadSectionInteger(v2TraceToPad, ruleSetIndex));
                        ruleSet.AddTraceViaClearance(j,  
                                 ReadSectionInteger(v2TraceToVia, ruleSetIndex));
                        ruleSet.AddViaViaClearance(j,  
                                 ReadSectionInteger(v2ViaToVia, ruleSetIndex));
                        ruleSet.AddViaPadClearance(j,  
                                 ReadSectionInteger(v2ViaToPad, ruleSetIndex));
                        ruleSet.AddPadPadClearance(j,  
                                 ReadSectionInteger(v2PadToPad, ruleSetIndex));
                        ruleSet.AddPlaneTraceClearance(j,  
                                 ReadSectionInteger(v3PlaneToTrace, ruleSetIndex));
                        ruleSet.AddPlanePadClearance(j,  
                                 ReadSectionInteger(v3PlaneToPad, ruleSetIndex));
                        ruleSet.AddPlaneViaClearance(j,  
                                 ReadSectionInteger(v3PlaneToVia, ruleSetIndex));
                        ruleSet.AddPlanePlaneClearance(j,  
                                 ReadSectionInteger(v3PlaneToPlane, ruleSetIndex));
                    }
                }
            }
        }
        private void ReadNetClassRules(MEReader.TMEReader mEReaderNetClasses, 
                                                                int maxSignalLayer)
        {
            MEReader.TSection lyrRules, lyr, 
                           minimumWidth, defaultWidth, maximumWidth, impedance, 
                           diffPairSpacing;
            int[] layerRuleIndices = System.Array.Empty<int>();
            MENetClassRuleSet.TMENetClassRuleSet ruleSet;
            int layerIndex;

            // Class names are loaded first; if a required value section is missing below, the
            // classes stay with names only.
            ReadNetClassNames(mEReaderNetClasses, maxSignalLayer);

            lyrRules = mEReaderNetClasses.FindSection("LyrRules");
            lyr = mEReaderNetClasses.FindSection("Lyr");
            minimumWidth = mEReaderNetClasses.FindSection("MinimumWidth");
            defaultWidth = mEReaderNetClasses.FindSection("DefaultWidth");
            maximumWidth = mEReaderNetClasses.FindSection("MaximumWidth");
            impedance = mEReaderNetClasses.FindSection("Impedance");
            diffPairSpacing = mEReaderNetClasses.FindSection("V2DiffPairSpacing");

            // The diff pair spacing section is left out of this check because it is optional and
            // tested per layer below.
            if (MEReader.IsSectionEmpty(lyrRules) || MEReader.IsSectionEmpty(lyr) ||
                MEReader.IsSectionEmpty(minimumWidth) || 
                MEReader.IsSectionEmpty(defaultWidth) || 
                MEReader.IsSectionEmpty(maximumWidth) || 
                MEReader.IsSectionEmpty(impedance))
                return;

            // Starts at 1 because slot 0 holds no class; null slots are indices that no name item
            // used.
            for (int i = 1; i <= fNetClassRuleSets.Length - 1; i++)
            {
                if (fNetClassRuleSets[i] != null)
                {
                    // The LyrRules item with class index i gives, per layer, the entry index into
                    // each width and impedance section.
                    ReadLayerRuleIndices(i, lyrRules, ref layerRuleIndices);
                    ruleSet = fNetClassRuleSets[i];
                    for (int j = 1; j <= layerRuleIndices.Length - 1; j++)
                    {
                        layerIndex = layerRuleIndices[j];
                        // Each value is added only when layerIndex is below that section's item
                        // count, so a layer pointing past a short section gets no value of that
                        // kind while the others are still added.
                        if (layerIndex < minimumWidth.DataCount)
                            ruleSet.AddMinWidth(j, 
                                 ReadSectionInteger(minimumWidth, layerIndex));
                        if (layerIndex < defaultWidth.DataCount)
                            ruleSet.AddDefaultWidth(j, 
                                 ReadSectionInteger(defaultWidth, layerIndex));
                        if (layerIndex < maximumWidth.DataCount)
                            ruleSet.AddMaxWidth(j, 
                                 ReadSectionInteger(maximumWidth, layerIndex));
                        // Impedance is read as a double, unlike the integer widths.
                        if (layerIndex < impedance.DataCount)
                            ruleSet.AddImpedance(j, 
                                 ReadSectionDouble(impedance, layerIndex));
                        // When the V2DiffPairSpacing section is empty, no class gets a spacing
                        // value, but the other values are still added.
                        if (!MEReader.IsSectionEmpty(diffPairSpacing) &&
                            layerIndex < diffPairSpacing.DataCount)
                            ruleSet.AddDiffPairSpacing(j,
                                 ReadSectionInteger(diffPairSpacing, layerIndex));
                    }
                }
            }
        }
        private void ReadNetClassToNetClassRules(MEReader.TMEReader mEReaderNetClasses)
        {
            MEReader.TSection v2FromNetClass, v2ToNetClass, v2ClrRuleSet;
            int fromIndex, toIndex, ruleSetIndex, i;

            // Three parallel sections: position j in each of them together describes one pairing.
            v2FromNetClass = mEReaderNetClasses.FindSection("V2FromNetClass");
            v2ToNetClass = mEReaderNetClasses.FindSection("V2ToNetClass");
            v2ClrRuleSet = mEReaderNetClasses.FindSection("V2ClrRuleSet");

            if (MEReader.IsSectionEmpty(v2FromNetClass) ||
                MEReader.IsSectionEmpty(v2ToNetClass) ||
                MEReader.IsSectionEmpty(v2ClrRuleSet))
                return;

            // Resets to a single slot 0 that holds no pairing; the log loop starts at 1, and a
            // second call drops pairings kept earlier.
            Array.Resize(ref fNetClassToNetClassRules, 1);

            // The loop stops at the shortest of the three sections, so extra items in a longer one
            // are ignored.
            for (int j = 0; j <= v2FromNetClass.Data.Count - 1 &&
                            j <= v2ToNetClass.Data.Count - 1 &&
                            j <= v2ClrRuleSet.Data.Count - 1; j++)
            {
                fromIndex = v2FromNetClass.Data[j].AsInteger();
                toIndex = v2ToNetClass.Data[j].AsInteger();
                ruleSetIndex= v2ClrRuleSet.Data[j].AsInteger();
                // Class index 0 stands for all classes and needs no rule set; any other class
                // index must name a loaded class, and the rule set index must name a loaded
                // clearance rule set, or the pairing is dropped. Example: from 0, to 2, rule set 1
                // gives "(All)", class 2's name and rule set 1's name, provided class 2 and rule
                // set 1 exist.
                if ((fromIndex != 0 && NetClassRuleSetAt(fromIndex) == null) ||
                    (toIndex != 0 && NetClassRuleSetAt(toIndex) == null) ||
                    ClearanceRuleSetAt(ruleSetIndex) == null)
                    continue;

                // Grows by one for each kept pairing and writes into the new last slot.
                Array.Resize(ref fNetClassToNetClassRules, 
                             fNetClassToNetClassRules.Length + 1);
                i = fNetClassToNetClassRules.Length - 1;
                if (fromIndex == 0)
                    fNetClassToNetClassRules[i].FFromNetClass = "(All)";
                else
                    fNetClassToNetClassRules[i].FFromNetClass = 
                                   fNetClassRuleSets[fromIndex].Name;
                if (toIndex == 0)
                    fNetClassToNetClassRules[i].FToNetClass = "(All)";
                else
                    fNetClassToNetClassRules[i].FToNetClass = 
                                   fNetClassRuleSets[toIndex].Name;

                fNetClassToNetClassRules[i].FRuleSet = 
                               fClearanceRuleSets[ruleSetIndex].Name;
            }
        }

        private void InitializeDiffPairs(int maxIndex)
        {
            // Resizes to maxIndex + 1 and nulls every slot, so pairs from an earlier call are
            // dropped.
            Array.Resize(ref fDiffPairs, maxIndex + 1);
            for (int i = 0; i <= fDiffPairs.Length - 1; i++)
                fDiffPairs[i] = null;
        }
        private void ReadDiffPairNumber(MEReader.TMEReader mEReaderNets)
        {
            MEReader.TSection diffPairNumber;
            MEDiffPair.TMEDiffPair diffPair;

            // Each DiffPairNumber item becomes a TMEDiffPair stored at the item's index.
            diffPairNumber = mEReaderNets.FindSection("DiffPairNumber");
            if (MEReader.IsSectionEmpty(diffPairNumber))
                return;

            // The size comes from the last item's index, with a negative index clamped to 0 giving
            // one slot; a larger index earlier in the list grows the array inside the loop.
            InitializeDiffPairs(Math.Max(diffPairNumber.Data[diffPairNumber.Data.Count - 1].FIndex, 0));
            for (int i = 0; i <= diffPairNumber.Data.Count - 1; i++)
            {
                // A negative index cannot address the array, so that item is skipped.
                if (diffPairNumber.Data[i].FIndex < 0)
                    continue;
                if (diffPairNumber.Data[i].FIndex > fDiffPairs.Length - 1)
                    Array.Resize(ref fDiffPairs, diffPairNumber.Data[i].FIndex + 1);
                diffPair = new MEDiffPair.TMEDiffPair();
                // The item's value becomes the pair number; the two nets are filled in later by
                // ReadDiffPairNets.
                diffPair.DiffPairNumber = diffPairNumber.Data[i].AsInteger();
                fDiffPairs[diffPairNumber.Data[i].FIndex] = diffPair;
            }
        }
        private void ReadDiffPairNets(MEReader.TMEReader mEReaderNets,
                                      MENetDefs.TMENetDefs netDefs)
        {
            MEReader.TSection net1Section, net2Section, netNumberSection, pCBNetNameSection;
            MEDiffPair.TMEDiffPair diffPair;
            string net1name, net2name;
            int diffPairIndex;

            // Net1 and Net2 hold, per pair, a net number for each side; NetNumber and PCBNetName
            // turn those numbers into names.
            net1Section = mEReaderNets.FindSection("Net1");
            net2Section = mEReaderNets.FindSection("Net2");
            netNumberSection = mEReaderNets.FindSection("NetNumber");
            pCBNetNameSection = mEReaderNets.FindSection("PCBNetName");
            if (MEReader.IsSectionEmpty(net1Section) || MEReader.IsSectionEmpty(net2Section) ||
                MEReader.IsSectionEmpty(netNumberSection) || MEReader.IsSectionEmpty(pCBNetNameSection))
                return;

            // Net1 and Net2 are read position by position up to the shorter section, and the pair
            // is chosen by the Net1 item's index only.
            for (int i = 0; i <= net1Section.Data.Count - 1 && i <= net2Section.Data.Count - 1; i++)
            {
                diffPairIndex = net1Section.Data[i].FIndex;
                // Indices outside the array, or slots not created by ReadDiffPairNumber, are
                // skipped, so this method must run after it.
                if (diffPairIndex < 0 || diffPairIndex > fDiffPairs.Length - 1)
                    continue;
                diffPair = fDiffPairs[diffPairIndex];
                if (diffPair == null)
                    continue;
                // A net number of 0 on either side clears both nets, leaving a pair with no nets.
                if (net1Section.Data[i].AsInteger() == 0 ||
                    net2Section.Data[i].AsInteger() == 0)
                {
                    diffPair.OneNet = null;
                    diffPair.OtherNet = null;
                }
                else
                {
                    // Net numbers are turned into names through GetNetNameByNumber and then into
                    // net objects by name from netDefs; if either name is empty, both nets are
                    // cleared.
                    net1name = GetNetNameByNumber(netNumberSection, pCBNetNameSection,
                                                        net1Section.Data[i].AsInteger());
                    net2name = GetNetNameByNumber(netNumberSection, pCBNetNameSection,
                                                        net2Section.Data[i].AsInteger());
                    if (string.IsNullOrEmpty(net1name) || string.IsNullOrEmpty(net2name))
                    {
                        diffPair.OneNet = null;
                        diffPair.OtherNet = null;
                    }
                    else
                    {
                        diffPair.OneNet = netDefs.FindNetByName(net1name);
                        diffPair.OtherNet = netDefs.FindNetByName(net2name);
                    }
                }
            }
        }
        private void ReadDiffPairs(MEReader.TMEReader mEReaderNets,
                                      MENetDefs.TMENetDefs netDefs)
        {
            // Order matters: ReadDiffPairNets only fills pairs that ReadDiffPairNumber has already
            // created.
            ReadDiffPairNumber(mEReaderNets);
            ReadDiffPairNets(mEReaderNets, netDefs);
        }
        
        private void ReadNetIndices(MEReader.TMEReader mEReaderNets,
                 MENetDefs.TMENetDefs netDefs, ref MENet.TMENet[] netIdToMENetMap)
        {
            MEReader.TSection netNumber, pCBNetName;
            MENet.TMENet netPtr;
            string netName;
            int indexNumber;

            // Builds netIdToMENetMap, indexed by net number, which every later per-net reader uses
            // to reach the net object for a stored item index.
            netNumber = mEReaderNets.FindSection("NetNumber");
            pCBNetName = mEReaderNets.FindSection("PCBNetName");
            if (MEReader.IsSectionEmpty(netNumber) || MEReader.IsSectionEmpty(pCBNetName))
                return;

            // Walks both sections position by position up to the shorter one.
            for (int i = 0; i <= pCBNetName.Data.Count - 1 && i <= netNumber.Data.Count - 1; i++)
            {
                // Each NetNumber value is used both as the map slot and as the index given to
                // GetNetNameByNumber, which looks up the NetNumber item with that index before
                // reading PCBNetName.
                indexNumber = netNumber.Data[i].AsInteger();
                if (indexNumber < 0)
                    continue;
                // Reset for each item, so a net whose name is empty or not found stays null in the
                // map and NetByIndex later yields null for it.
                netPtr = null;

                netName = GetNetNameByNumber(netNumber, pCBNetName, indexNumber);
                if (!string.IsNullOrEmpty(netName))
                    netPtr = netDefs.FindNetByName(netName);
                // The map grows to fit the largest net number seen; slots never written stay null.
                if (indexNumber > netIdToMENetMap.Length - 1)
                    Array.Resize(ref netIdToMENetMap, indexNumber + 1);
                netIdToMENetMap[indexNumber] = netPtr;
            }
        }
        private void ReadTopology(MEReader.TMEReader mEReaderNets,
                 MENetDefs.TMENetDefs netDefs, ref MENet.TMENet[] netIdToMENetMap)
        {
            MEReader.TSection netLineOrderType;
            int index;
            MENet.TMENet netPtr;

            // Each item's index is a net number, and its value is stored unchanged as that net's
            // topology.
            netLineOrderType = mEReaderNets.FindSection("NetLineOrderType");
            if (MEReader.IsSectionEmpty(netLineOrderType))
                return;

            for (int i = 0; i <= netLineOrderType.Data.Count - 1; i++)
            {
                index = netLineOrderType.Data[i].FIndex;
                netPtr = NetByIndex(netIdToMENetMap, index);
                if (netPtr != null)
                    netPtr.Topology = netLineOrderType.Data[i].AsInteger();
            }
        }
        private void ReadMaxStubLength(MEReader.TMEReader mEReaderNets,
                 MENetDefs.TMENetDefs netDefs, ref MENet.TMENet[] netIdToMENetMap)
        {
            MEReader.TSection maxStubLength, maxStubLengthUnits;
            int index;
            MENet.TMENet netPtr;
            int maxStubLengthInt;
            string maxStubLengthStr;

            maxStubLength = mEReaderNets.FindSection("MaxStubLength");
            maxStubLengthUnits = mEReaderNets.FindSection("MaxStubLengthUnits");
            // The length values and their unit section must both be present, since every length is
            // formatted with its own unit.
            if (MEReader.IsSectionEmpty(maxStubLength) || 
                MEReader.IsSectionEmpty(maxStubLengthUnits))
                return;

            for (int i = 0; i <= maxStubLength.Data.Count - 1; i++)
            {
                maxStubLengthInt = maxStubLength.Data[i].AsInteger();
                // Only positive lengths are applied; zero or negative values leave the net's
                // string untouched.
                if (maxStubLengthInt > 0)
                {
                    index = maxStubLength.Data[i].FIndex;
                    netPtr = NetByIndex(netIdToMENetMap, index);
                    if (netPtr != null)
                    {
                        // The unit is looked up with the same index as the net, so each net
                        // carries its own unit; see ConvertMECoordToString.
                        maxStubLengthStr = ConvertMECoordToString(maxStubLengthInt,
                                                       maxStubLengthUnits, index);
                        netPtr.MaxStubLengthStr = maxStubLengthStr;
                    }
                }
            }
        }
        private void ReadSupplyVoltage(MEReader.TMEReader mEReaderNets, 
                 MENetDefs.TMENetDefs netDefs, ref MENet.TMENet[] netIdToMENetMap)
        {
            MEReader.TSection supplyVoltage;
            int index;
            MENet.TMENet netPtr;
            double supplyVoltageDouble;

            supplyVoltage = mEReaderNets.FindSection("SupplyVoltage");
            if (MEReader.IsSectionEmpty(supplyVoltage))
                return;

            for (int i = 0; i <= supplyVoltage.Data.Count - 1; i++)
            {
                index = supplyVoltage.Data[i].FIndex;
                // The value is fetched by this item's own index, so it is this item's first
                // element.
                supplyVoltageDouble = ReadSectionDouble(supplyVoltage, index);
                // Zero leaves the net's string untouched; negative values are still formatted.
                if (supplyVoltageDouble != 0)
                {
                    netPtr = NetByIndex(netIdToMENetMap, index);
                    if (netPtr != null)
                    {
                        // A magnitude above 1 is formatted with MEVoltabeToV, anything else with
                        // MEVoltabeTomV; for example 3.3 takes the first branch, while 0.5 and
                        // -0.5 take the second.
                        if (Math.Abs(supplyVoltageDouble) > 1)
                            netPtr.SupplyVoltageStr = 
                                         TranslateUtils.MEVoltabeToV(supplyVoltageDouble);
                        else
                            netPtr.SupplyVoltageStr =
                                        TranslateUtils.MEVoltabeTomV(supplyVoltageDouble);
                    }
                }
            }            
        }
        private void ReadMaxNumVias(MEReader.TMEReader mEReaderNets,
                 MENetDefs.TMENetDefs netDefs, ref MENet.TMENet[] netIdToMENetMap)
        {
            MEReader.TSection maxNumVias;
            int index;
            MENet.TMENet netPtr;

            maxNumVias = mEReaderNets.FindSection("MaxNumVias");
            if (MEReader.IsSectionEmpty(maxNumVias))
                return;

            for (int i = 0; i <= maxNumVias.Data.Count - 1; i++)
            {
                // Each item's index is a net number; its integer value is cast to uint and stored
                // as that net's via count limit.
                index = maxNumVias.Data[i].FIndex;
                netPtr = NetByIndex(netIdToMENetMap, index);
                if (netPtr != null)
                    netPtr.MaxNumVias = (uint)maxNumVias.Data[i].AsInteger();
            }
        }
        private string ConvertMECoordToString(int mECoord, MEReader.TSection traceLengthUnits,
                                              int unitIndex)
        {
            int traceLengthUnit;
            string traceLengthUnitStr = "";

            // The unit item is found by the same index as the value being converted; a missing
            // unit item returns an empty string.
            MEReader.TDataItem unitItem = traceLengthUnits.FindDataItemByIndex(unitIndex);
            if (unitItem == null)
                return traceLengthUnitStr;
            traceLengthUnit =  unitItem.AsInteger();
            // Unit codes 0 to 3 choose inch, mm, um and mil formatting; any other code matches no
            // case and the empty string is returned, which callers store as is.
            switch (traceLengthUnit)
            {
                case 0 :
                    traceLengthUnitStr = TranslateUtils.MECoordToInch(mECoord);
                    break;
                case 1 :
                    traceLengthUnitStr = TranslateUtils.MECoordToMM(mECoord);
                    break;
                case 2 :
                    traceLengthUnitStr = TranslateUtils.MECoordToUM(mECoord);
                    break;
                case 3 :
                    traceLengthUnitStr = TranslateUtils.MECoordToMil(mECoord);
                    break;
            }
            return traceLengthUnitStr;
        }
        private void ReadMinLength(MEReader.TMEReader mEReaderNets,
                 MENetDefs.TMENetDefs netDefs, ref MENet.TMENet[] netIdToMENetMap)
        {
            MEReader.TSection minTraceLength, minTraceLengthUnits;
            int index;
            MENet.TMENet netPtr;
            int minTraceLengthInt;
            string minTraceLengthStr;

            minTraceLength = mEReaderNets.FindSection("MinTraceLength");
            minTraceLengthUnits = mEReaderNets.FindSection("MinTraceLengthUnits");
            // The length values and their unit section must both be present, since every length is
            // formatted with its own unit.
            if (MEReader.IsSectionEmpty(minTraceLength) || 
                MEReader.IsSectionEmpty(minTraceLengthUnits))
                return;

            for (int i = 0; i <= minTraceLength.Data.Count - 1; i++)
            {
                minTraceLengthInt = minTraceLength.Data[i].AsInteger();
                // Only positive lengths are applied; zero or negative values leave the net's
                // string untouched.
                if (minTraceLengthInt > 0)
                {
                    index = minTraceLength.Data[i].FIndex;
                    netPtr = NetByIndex(netIdToMENetMap, index);
                    if (netPtr != null)
                    {
                        // The unit is taken from the unit item with the same index as the net.
                        minTraceLengthStr = ConvertMECoordToString(minTraceLengthInt,
                                                      minTraceLengthUnits, index);
                        netPtr.MinLengthStr = minTraceLengthStr;
                    }
                }
            }
        }
        private void ReadMaxLength(MEReader.TMEReader mEReaderNets,
                 MENetDefs.TMENetDefs netDefs, ref MENet.TMENet[] netIdToMENetMap)
        {
            MEReader.TSection maxTraceLength, maxTraceLengthUnits;
            int index;
            MENet.TMENet netPtr;
            int maxTraceLengthInt;
            string maxTraceLengthStr;

            maxTraceLength = mEReaderNets.FindSection("MaxTraceLength");
            maxTraceLengthUnits = mEReaderNets.FindSection("MaxTraceLengthUnits");
            // The length values and their unit section must both be present, since every length is
            // formatted with its own unit.
            if (MEReader.IsSectionEmpty(maxTraceLength) || 
                MEReader.IsSectionEmpty(maxTraceLengthUnits))
                return;

            for (int i = 0; i <= maxTraceLength.Data.Count - 1; i++)
            {
                maxTraceLengthInt = maxTraceLength.Data[i].AsInteger();
                // Only positive lengths are applied; zero or negative values leave the net's
                // string untouched.
                if (maxTraceLengthInt > 0)
                {
                    index = maxTraceLength.Data[i].FIndex;
                    netPtr = NetByIndex(netIdToMENetMap, index);
                    if (netPtr != null)
                    {
                        // The unit is taken from the unit item with the same index as the net.
                        maxTraceLengthStr = ConvertMECoordToString(maxTraceLengthInt,
                                                      maxTraceLengthUnits, index);
                        netPtr.MaxLengthStr = maxTraceLengthStr;
                    }
                }
            }
        }
        private void ReadMinDelay(MEReader.TMEReader mEReaderNets,
                 MENetDefs.TMENetDefs netDefs, ref MENet.TMENet[] netIdToMENetMap)
        {
            MEReader.TSection minDelay, minDelayUnitPrefix;
            int index;
            MENet.TMENet netPtr;
            double minDelayInt;
            string minDelayStr;

            minDelay = mEReaderNets.FindSection("MinDelay");
            minDelayUnitPrefix = mEReaderNets.FindSection("MinDelayUnitPrefix");
            // Both the delay section and its unit prefix section must be non-empty for any delay
            // to be read.
            if (MEReader.IsSectionEmpty(minDelay) || MEReader.IsSectionEmpty(minDelayUnitPrefix))
                return;

            for (int i = 0; i <= minDelay.Data.Count - 1; i++)
            {
                index = minDelay.Data[i].FIndex;
                // The delay is a double read from the item with this index; only positive values
                // are converted by MEDelayToNS and stored.
                minDelayInt = ReadSectionDouble(minDelay, index);
                if (minDelayInt > 0)
                {
                    netPtr = NetByIndex(netIdToMENetMap, index);
                    if (netPtr != null)
                    {
                        minDelayStr = TranslateUtils.MEDelayToNS(minDelayInt);
                        netPtr.MinDelayStr = minDelayStr;
                    }
                }
            }
        }
        private void ReadMaxDelay(MEReader.TMEReader mEReaderNets,
                 MENetDefs.TMENetDefs netDefs, ref MENet.TMENet[] netIdToMENetMap)
        {
            MEReader.TSection maxDelay, maxDelayUnitPrefix;
            int index;
            MENet.TMENet netPtr;
            double maxDelayInt;
            string maxDelayStr;

            maxDelay = mEReaderNets.FindSection("MaxDelay");
            maxDelayUnitPrefix = mEReaderNets.FindSection("MaxDelayUnitPrefix");
            // Both the delay section and its unit prefix section must be non-empty for any delay
            // to be read.
            if (MEReader.IsSectionEmpty(maxDelay) || MEReader.IsSectionEmpty(maxDelayUnitPrefix))
                return;

            for (int i = 0; i <= maxDelay.Data.Count - 1; i++)
            {
                index = maxDelay.Data[i].FIndex;
                // The delay is a double read from the item with this index; only positive values
                // are converted by MEDelayToNS and stored.
                maxDelayInt = ReadSectionDouble(maxDelay, index);
                if (maxDelayInt > 0)
                {
                    netPtr = NetByIndex(netIdToMENetMap, index);
                    if (netPtr != null)
                    {
                        maxDelayStr = TranslateUtils.MEDelayToNS(maxDelayInt);
                        netPtr.MaxDelayStr = maxDelayStr;
                    }
                }
            }
        }
        private void ReadPercentManhattan(MEReader.TMEReader mEReaderNets,
                 MENetDefs.TMENetDefs netDefs, ref MENet.TMENet[] netIdToMENetMap)
        {
            MEReader.TSection percentManhattan;
            int index;
            MENet.TMENet netPtr;
            double percentManhattanDouble;

            percentManhattan = mEReaderNets.FindSection("PercentManhattan");
            if (MEReader.IsSectionEmpty(percentManhattan))
                return;

            for (int i = 0; i <= percentManhattan.Data.Count - 1; i++)
            {
                index = percentManhattan.Data[i].FIndex;
                // The value is read from the item with this index; only positive values are
                // formatted by MEDoubleToStr with "%" appended.
                percentManhattanDouble = ReadSectionDouble(percentManhattan, index);
                if (percentManhattanDouble > 0)
                {
                    netPtr = NetByIndex(netIdToMENetMap, index);
                    if (netPtr != null)
                        netPtr.MaxLengthPercentManhattanStr = 
                                TranslateUtils.MEDoubleToStr(percentManhattanDouble) + "%";
                }
            }
        }
        private void ReadMatchSetTolerance(MEReader.TMEReader mEReaderNets,
                 MENetDefs.TMENetDefs netDefs, ref MENet.TMENet[] netIdToMENetMap)
        {
            MEReader.TSection groupNumber, groupToleranceDist, 
                              groupToleranceDistUnits, groupToleranceDelay, nets;
            int[] groupNets = null;
            int oneGroupIndex, oneGroupNumber;
            MENet.TMENet netPtr;
            int netIndex, distance;
            double delay;

            // GroupNumber items, keyed by group index, give the group number; the Nets item with
            // the same index lists the member net numbers, and the tolerance sections are keyed by
            // group index too.
            groupNumber = mEReaderNets.FindSection("GroupNumber");
            groupToleranceDist = mEReaderNets.FindSection("GroupToleranceDist");
            groupToleranceDistUnits = mEReaderNets.FindSection("GroupToleranceDistUnits");
            groupToleranceDelay = mEReaderNets.FindSection("GroupToleranceDelay");
            nets = mEReaderNets.FindSection("Nets");

            // All five sections must be present, or no net gets any match set data.
            if (MEReader.IsSectionEmpty(groupNumber) || MEReader.IsSectionEmpty(groupToleranceDist) ||
                MEReader.IsSectionEmpty(groupToleranceDistUnits) ||
                MEReader.IsSectionEmpty(groupToleranceDelay) || MEReader.IsSectionEmpty(nets))
                return;

            for (int i = 0; i <= groupNumber.Data.Count - 1; i++)
            {
                oneGroupIndex = groupNumber.Data[i].FIndex;
                oneGroupNumber = groupNumber.Data[i].AsInteger();
                MEReader.TDataItem groupNetsItem = nets.FindDataItemByIndex(oneGroupIndex);
                // A group with no Nets item, or whose net array comes back null, is skipped.
                if (groupNetsItem == null)
                    continue;
                groupNetsItem.AsIntegerArray(out groupNets);
                if (groupNets == null)
                    continue;

                for (int j = 0; j <= groupNets.Length - 1; j++)
                {
                    // Each member net found in the map gets the group number, so a net listed in
                    // two groups ends up with the number of the later group.
                    netIndex = groupNets[j];
                    netPtr = NetByIndex(netIdToMENetMap, netIndex);
                    if (netPtr != null)
                    {
                        netPtr.MatchSetNumStr = oneGroupNumber.ToString();
                        // Tolerances depend only on the group but are read again for each member;
                        // the distance uses the group's own unit item, and zero or missing values
                        // leave the net's fields unchanged.
                        distance = ReadSectionInteger(groupToleranceDist, oneGroupIndex);
                        if (distance > 0)
                            netPtr.MatchSetToleraceStr = 
                                               ConvertMECoordToString(distance,
                                                                 groupToleranceDistUnits,
                                                                 oneGroupIndex);
                        delay = ReadSectionDouble(groupToleranceDelay, oneGroupIndex);
                        if (delay > 0)
                            netPtr.MatchSetDelayStr = TranslateUtils.MEDelayToNS(delay);
                    }
                }
            }
        }
        private void ReadDiffPairTolerance(MEReader.TMEReader mEReaderNets,
                 MENetDefs.TMENetDefs netDefs, ref MENet.TMENet[] netIdToMENetMap)
        {
            MEReader.TSection diffPairNumber, diffPairToleranceDist, 
                              diffPairToleranceDistUnits, diffPairToleranceDelay, net1, net2;
            int oneDiffPairIndex, oneDiffPairNumber, net1Index, net2Index;
            MENet.TMENet net1Ptr, net2Ptr;
            int distance;
            double delay;

            // Pair-level data keyed by pair index: the pair number, tolerance distance, its units,
            // tolerance delay, and the net numbers on each side.
            diffPairNumber = mEReaderNets.FindSection("DiffPairNumber");
            diffPairToleranceDist = mEReaderNets.FindSection("DiffPairToleranceDist");
            diffPairToleranceDistUnits= mEReaderNets.FindSection("DiffPairToleranceDistUnits");
            diffPairToleranceDelay = mEReaderNets.FindSection("DiffPairToleranceDelay");
            net1 = mEReaderNets.FindSection("Net1");
            net2 = mEReaderNets.FindSection("Net2");

            if (MEReader.IsSectionEmpty(diffPairNumber) || 
                MEReader.IsSectionEmpty(diffPairToleranceDist) ||
                MEReader.IsSectionEmpty(diffPairToleranceDistUnits) ||
                MEReader.IsSectionEmpty(diffPairToleranceDelay) || 
                MEReader.IsSectionEmpty(net1) ||
                MEReader.IsSectionEmpty(net2))
                return;

            for (int i = 0; i <= diffPairNumber.Data.Count - 1; i++)
            {
                oneDiffPairIndex = diffPairNumber.Data[i].FIndex;
                oneDiffPairNumber = diffPairNumber.Data[i].AsInteger();
                // Net1 and Net2 items are found by the pair index, and their values are net
                // numbers looked up directly in netIdToMENetMap rather than through net names.
                MEReader.TDataItem net1Item = net1.FindDataItemByIndex(oneDiffPairIndex);
                MEReader.TDataItem net2Item = net2.FindDataItemByIndex(oneDiffPairIndex);
                if (net1Item == null || net2Item == null)
                    continue;
                net1Index = net1Item.AsInteger();
                net1Ptr = NetByIndex(netIdToMENetMap, net1Index);
                net2Index = net2Item.AsInteger();
                net2Ptr = NetByIndex(netIdToMENetMap, net2Index);

                // Both nets must exist in the map; both then receive the same pair number and
                // tolerance strings, computed once for net1 and copied to net2.
                if (net1Ptr != null && net2Ptr != null)
                {
                    net1Ptr.DiffPairNumStr =  oneDiffPairNumber.ToString();
                    net2Ptr.DiffPairNumStr = net1Ptr.DiffPairNumStr;
                
                    distance = ReadSectionInteger(diffPairToleranceDist, oneDiffPairIndex);
                    if (distance > 0)
                    {
                        net1Ptr.DiffPairToleraceStr = 
                                             ConvertMECoordToString(distance,
                                                             diffPairToleranceDistUnits,
                                                             oneDiffPairIndex);
                        net2Ptr.DiffPairToleraceStr = net1Ptr.DiffPairToleraceStr;
                    }
                    delay = ReadSectionDouble(diffPairToleranceDelay, oneDiffPairIndex);
                    if (delay > 0)
                    {
                        net1Ptr.DiffPairDelayStr = TranslateUtils.MEDelayToNS(delay);
                        net2Ptr.DiffPairDelayStr = net1Ptr.DiffPairDelayStr;
                    }
                }
            }
        }
        private void ReadMaxCrosstalk(MEReader.TMEReader mEReaderNets,
                 MENetDefs.TMENetDefs netDefs, ref MENet.TMENet[] netIdToMENetMap)
        {
            MEReader.TSection maxCrosstalk;
            int index;
            MENet.TMENet netPtr;
            double maxCrosstalkDbl;

            maxCrosstalk = mEReaderNets.FindSection("MaxCrosstalk");
            if (MEReader.IsSectionEmpty(maxCrosstalk))
                return;

            for (int i = 0; i <= maxCrosstalk.Data.Count - 1; i++)
            {
                index = maxCrosstalk.Data[i].FIndex;
                // The value is read from the item with this index; only positive values are
                // formatted.
                maxCrosstalkDbl = ReadSectionDouble(maxCrosstalk, index);
                if (maxCrosstalkDbl > 0)
                {
                    netPtr = NetByIndex(netIdToMENetMap, index);
                    if (netPtr != null)
                    {
                        // Above 1 the value is formatted with MEVoltabeToV, otherwise with
                        // MEVoltabeTomV; since only positive values reach here, the absolute value
                        // equals the value.
                        if (Math.Abs(maxCrosstalkDbl) > 1)
                            netPtr.MaxCrosstalkStr =
                                          TranslateUtils.MEVoltabeToV(maxCrosstalkDbl);
                        else
                            netPtr.MaxCrosstalkStr =
                                          TranslateUtils.MEVoltabeTomV(maxCrosstalkDbl);
                    }
                }
            }
        }

        private void ReadNetRules(MEReader.TMEReader mEReaderNets, MENetDefs.TMENetDefs netDefs)
        {
            // The map is local to this call and starts empty; ReadNetIndices must run first
            // because every following reader finds nets only through it. The other readers each
            // write different net fields, so their order among themselves does not change the
            // result.
            MENet.TMENet[] netIdToMENetMap = System.Array.Empty<MENet.TMENet>();

            ReadNetIndices(mEReaderNets, netDefs, ref netIdToMENetMap);
            ReadTopology(mEReaderNets, netDefs, ref netIdToMENetMap);
            ReadMinLength(mEReaderNets, netDefs, ref netIdToMENetMap);
            ReadMaxLength(mEReaderNets, netDefs, ref netIdToMENetMap);
            ReadMinDelay(mEReaderNets, netDefs, ref netIdToMENetMap);
            ReadMaxDelay(mEReaderNets, netDefs, ref netIdToMENetMap);
            ReadPercentManhattan(mEReaderNets, netDefs, ref netIdToMENetMap);
            ReadMatchSetTolerance(mEReaderNets, netDefs, ref netIdToMENetMap);
            ReadDiffPairTolerance(mEReaderNets, netDefs, ref netIdToMENetMap);
            ReadMaxCrosstalk(mEReaderNets, netDefs, ref netIdToMENetMap);
            ReadMaxStubLength(mEReaderNets, netDefs, ref netIdToMENetMap);
            ReadSupplyVoltage(mEReaderNets, netDefs, ref netIdToMENetMap);
            ReadMaxNumVias(mEReaderNets, netDefs, ref netIdToMENetMap);
        }
        
        
        //  Log
        //
        private void WriteGeneralClearanceRulesToLog()
        {
            RT_Importer.ILogSection parentSection, subSection;

            // Keeps the section that was current on entry, writes under a new subsection, and
            // restores the kept section at the end so later log writes go to it again.
            parentSection = TranslateUtils.GetLogSection();
            subSection = parentSection.AddSubSection("General Clearance Rules:");
            // Each value is converted by MECoordToDisplayUnit; the lines appear in a different
            // order from the enum, and the padded labels keep the colons aligned.
            subSection.AddLogMessage(
                "Contour & Mounting Hole To Mounting Hole       : " +
                 TranslateUtils.MECoordToDisplayUnit(
                 fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule.eContourMHToMH]));
            subSection.AddLogMessage(
                "Contour & Mounting Hole To Non-Plane Conductor : " +
                 TranslateUtils.MECoordToDisplayUnit(
                  fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule
                                                        .eContourMHToNPConductor]));
            subSection.AddLogMessage(
                "Contour & Mounting Hole To Plane Conductor     : " +
                 TranslateUtils.MECoordToDisplayUnit(
                  fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule
                                                        .eContourMHToPConductor]));
            subSection.AddLogMessage(
                "Placement Outline To Placement Outline         : " +
                 TranslateUtils.MECoordToDisplayUnit(
                  fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule
                                                        .ePlacementOutToPlacementOut]));
            subSection.AddLogMessage(
                "Placement Outline To Placement Obstruct        : " +
                 TranslateUtils.MECoordToDisplayUnit(
                  fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule
                                                        .ePlacementOutToPlacementObs]));
            subSection.AddLogMessage(
                "Placement Outline To Board Edge                : " +
                 TranslateUtils.MECoordToDisplayUnit(
                  fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule
                                                        .ePlacementOutToBoard]));
            subSection.AddLogMessage(
                "Trace To Resistor                              : " +
                 TranslateUtils.MECoordToDisplayUnit(
                  fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule
                                                        .eTraceToResistor]));
            subSection.AddLogMessage(
                "Pad To Resistor                                : " +
                 TranslateUtils.MECoordToDisplayUnit(
                  fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule
                                                        .ePadToResistor]));
            subSection.AddLogMessage(
                "Testpoint Center To Testpoint Center           : " +
                 TranslateUtils.MECoordToDisplayUnit(
                  fGeneralClearanceRules[(int)MERuleDefs.TMEGeneralClearanceRule
                                                        .eTPCenterToTPCenter]));
            TranslateUtils.SetLogSection(parentSection);
        }
        private void WriteNetClassToNetClassRuleLog(MELayerDefs.TMELayerDefs layerDefs)
        {
            RT_Importer.ILogSection parentSection, subSection;

            parentSection = TranslateUtils.GetLogSection();
            subSection = parentSection.AddSubSection("Net Class to Net Class Rules:");
            // One line per kept pairing, starting at 1 because slot 0 is the empty placeholder
            // made by ReadNetClassToNetClassRules.
            for (int i = 1; i <= fNetClassToNetClassRules.Length - 1; i++)
                subSection.AddLogMessage(fNetClassToNetClassRules[i].FFromNetClass + " To "
                          + fNetClassToNetClassRules[i].FToNetClass + " : Rule = "
                          + fNetClassToNetClassRules[i].FRuleSet);

            TranslateUtils.SetLogSection(parentSection);
        }
        private void SetDefaultPolygonConnectRule(RT_PCB.IPCB_Board board)
        {
            RT_PCB.IPCB_PolygonConnectStyleRule polyConnect;

            // Reuses a board rule named PolygonConnect when one exists, otherwise asks the PCB
            // server's rule factory for a new polygon connect style rule; if neither gives a rule,
            // the board is left unchanged.
            polyConnect = (RT_PCB.IPCB_PolygonConnectStyleRule)Common.Utils.ImporterUtil.FindRuleByName(
                           board, "PolygonConnect");
            if (polyConnect == null)
                polyConnect = PCB.GlobalVars.PCBServer.PCBRuleFactory(
                           RT_PCB.TRuleKind.eRule_PolygonConnectStyle) 
                           as RT_PCB.IPCB_PolygonConnectStyleRule;
            if (polyConnect != null)
            {
                polyConnect.SetState_Name("PolygonConnect");
                // Through-hole pads and vias get the same relief settings: relief connection, four
                // entries, a 45 degree angle, and the conductor width and air gap values given
                // here.
                polyConnect.SetState_ConnectStyleByType(
                            RT_PCB.TPolygonConnectPrimitiveType.ePolyTHPad,
                            RT_PCB.TPlaneConnectStyle.eReliefConnectToPlane);
                polyConnect.SetState_ReliefConductorWidthByType(
                            RT_PCB.TPolygonConnectPrimitiveType.ePolyTHPad,
                            50000);
                polyConnect.SetState_ReliefEntriesByType(
                            RT_PCB.TPolygonConnectPrimitiveType.ePolyTHPad,
                            4);
                polyConnect.SetState_PolygonReliefAngleByType(
                            RT_PCB.TPolygonConnectPrimitiveType.ePolyTHPad,
                            RT_PCB.TPolygonReliefAngle.ePolygonReliefAngle_45);
                polyConnect.SetState_ReliefAirGapByType(
                            RT_PCB.TPolygonConnectPrimitiveType.ePolyTHPad,
                            60000);
                polyConnect.SetState_ConnectStyleByType(
                            RT_PCB.TPolygonConnectPrimitiveType.ePolyVia,
                            RT_PCB.TPlaneConnectStyle.eReliefConnectToPlane);
                polyConnect.SetState_ReliefConductorWidthByType(
                            RT_PCB.TPolygonConnectPrimitiveType.ePolyVia,
                            50000);
                polyConnect.SetState_ReliefEntriesByType(
                            RT_PCB.TPolygonConnectPrimitiveType.ePolyVia,
                            4);
                polyConnect.SetState_PolygonReliefAngleByType(
                            RT_PCB.TPolygonConnectPrimitiveType.ePolyVia,
                            RT_PCB.TPolygonReliefAngle.ePolygonReliefAngle_45);
                polyConnect.SetState_ReliefAirGapByType(
                            RT_PCB.TPolygonConnectPrimitiveType.ePolyVia,
                            60000);
                // Internal plane connections use a direct connection, so no relief values are set
                // for them.
                polyConnect.SetState_ConnectStyleByType(
                            RT_PCB.TPolygonConnectPrimitiveType.ePolyConnect_InternalPlane,
                            RT_PCB.TPlaneConnectStyle.eDirectConnectToPlane);
                // The rule is added to the board whether it was found on the board or newly
                // created.
                board.AddPCBObject(polyConnect);
            }
        }


        /// <summary>
        /// Sized 9 to hold one slot per general clearance kind, indexed by the enum value.
        /// </summary>
        private int[] fGeneralClearanceRules = new int[9];
        //  General Clearance Rules of EE are saved in TMEGeneralClearanceRule
        //  as Integer.
        private MEClearanceRuleSet.TMEClearanceRuleSet[] fClearanceRuleSets = System.Array.Empty<MEClearanceRuleSet.TMEClearanceRuleSet>();
        /// <summary>
        /// Net class rule sets by stored class index; slot 0 is cleared when names are loaded and
        /// skipped by every loop.
        /// </summary>
        private MENetClassRuleSet.TMENetClassRuleSet[] fNetClassRuleSets = System.Array.Empty<MENetClassRuleSet.TMENetClassRuleSet>();
        /// <summary>
        /// Pairings kept by ReadNetClassToNetClassRules; slot 0 is a placeholder and the log loop
        /// starts at 1.
        /// </summary>
        private MERuleDefs.TMENetClassToNetClassRule[] fNetClassToNetClassRules = System.Array.Empty<MERuleDefs.TMENetClassToNetClassRule>();
        /// <summary>
        /// Differential pairs by pair index; null slots are indices that no DiffPairNumber item
        /// used.
        /// </summary>
        private MEDiffPair.TMEDiffPair[] fDiffPairs = System.Array.Empty<MEDiffPair.TMEDiffPair>();

        public TMERuleDefs()
        {
            // Zeroes every general clearance slot; subtracting First's value, which is 0, keeps
            // each slot number equal to its enum value.
            for (MERuleDefs.TMEGeneralClearanceRule aRule =
                 MERuleDefs.TMEGeneralClearanceRule_First;
                 aRule <= MERuleDefs.TMEGeneralClearanceRule_Last;
                 aRule++)
            {
                fGeneralClearanceRules[(int)aRule -
                             (int)MERuleDefs.TMEGeneralClearanceRule_First] = 0;
            }
        }

        //  Public Methods
        //
        public void CreateRules(MEReader.TMEReader mEReaderNetClasses,
                 MEReader.TMEReader mEReaderNets, MENetDefs.TMENetDefs netDefs,
                 int maxSignalLayer)
        {
            // PercentBegin(6) matches the six PercentInc calls below, one per read step.
            // ReadNetClassToNetClassRules must come after ReadClearanceRules and ReadNetClassRules
            // because it resolves indices against both arrays, and the net readers need netDefs to
            // already hold the nets they look up by name.
            TranslateUtils.Gv_Handler.PercentBegin(6);
            TranslateUtils.Gv_Handler.StatusText1 = "Analyzing Rules...";
            ReadGeneralClearanceRules(mEReaderNetClasses);
            TranslateUtils.Gv_Handler.PercentInc(1);
            ReadClearanceRules(mEReaderNetClasses, maxSignalLayer);
            TranslateUtils.Gv_Handler.PercentInc(1);
            ReadNetRules(mEReaderNets, netDefs);
            TranslateUtils.Gv_Handler.PercentInc(1);
            ReadNetClassRules(mEReaderNetClasses, maxSignalLayer);
            TranslateUtils.Gv_Handler.PercentInc(1);
            ReadNetClassToNetClassRules(mEReaderNetClasses);
            TranslateUtils.Gv_Handler.PercentInc(1);
            ReadDiffPairs(mEReaderNets, netDefs);
            TranslateUtils.Gv_Handler.PercentInc(1);
            TranslateUtils.Gv_Handler.PercentEnd();
        }
        
        public void ImportToAD(RT_PCB.IPCB_Board board, MELayerDefs.TMELayerDefs layerDefs,
                                              MENetDefs.TMENetDefs netDefs)
        {
            RT_PCB.IPCB_ClearanceConstraint clearanceConstraint;
            RT_PCB.IPCB_DifferentialPair differentialPair = null;
            MEClearanceRuleSet.TMEClearanceRuleSet ruleSet;
            MENetClassRuleSet.TMENetClassRuleSet netClassRuleSet;
            MEDiffPair.TMEDiffPair diffPair;
            
            TranslateUtils.Gv_Handler.StatusText1 = "Importing Rules...";
            // The progress total is the number of slots past 0 in the three arrays; the clearance
            // and class loops step only for non-null slots, while the diff pair loop steps for
            // every slot.
            TranslateUtils.Gv_Handler.PercentBegin(
                fClearanceRuleSets.Length - 1 + fNetClassRuleSets.Length - 1 +
                fDiffPairs.Length - 1);
            // Everything logged between here and EndLogSection is grouped under "Design Rules".
            TranslateUtils.BeginLogSection();
            WriteGeneralClearanceRulesToLog();
            netDefs.WriteRulesToLog();
            for (int i = 1; i <= fClearanceRuleSets.Length - 1; i++)
            {
                ruleSet = fClearanceRuleSets[i];
                if (ruleSet != null)
                {
                    ruleSet.WriteLog(layerDefs);
                    // Only a rule set that reports itself as default becomes a board object: a
                    // clearance constraint whose gap is that set's minimum clearance converted by
                    // MECoordToAD. Other rule sets are only logged.
                    if (ruleSet.IsDefaultRuleSet())
                    {
                        clearanceConstraint = GetClearanceRule(board);
                        clearanceConstraint.SetState_Gap(
                            TranslateUtils.MECoordToAD(ruleSet.MinClearance()));
                        board.AddPCBObject(clearanceConstraint);
                    }
                    TranslateUtils.Gv_Handler.PercentInc(1);
                }
            }
            for (int i = 1; i <= fNetClassRuleSets.Length - 1; i++)
            {
                netClassRuleSet = fNetClassRuleSets[i];
                if (netClassRuleSet != null)
                {
                    netClassRuleSet.WriteLog(layerDefs);
                    TranslateUtils.Gv_Handler.PercentInc(1);
                }
            }
            WriteNetClassToNetClassRuleLog(layerDefs);
            for (int i = 1; i <= fDiffPairs.Length - 1; i++)
            {
                diffPair = fDiffPairs[i];
                if (diffPair != null)
                {
                    // Translate may return null, in which case nothing is added for this pair.
                    differentialPair = diffPair.Translate();
                    if (differentialPair != null)
                        board.AddPCBObject(differentialPair);
                }
                TranslateUtils.Gv_Handler.PercentInc(1);
            }
            // The polygon connect rule is set after the rule sets and pairs, still inside the log
            // section.
            SetDefaultPolygonConnectRule(board);
            TranslateUtils.EndLogSection("Design Rules");
            TranslateUtils.Gv_Handler.PercentEnd();
        }
    }

    #endregion
    }

}
