/*
 * Exposes a wrapped Net object through the workspace data-model interfaces, so callers read it
 * only through DM_ methods. Most accessors forward one property, method result or computed state
 * from the adapted object. Collections are offered as pairs: a count method and an indexed getter
 * that passes the element to BasicUtils.ObjectSupports and returns its out value. Several members
 * return fixed results (zero counts, null items, false, zero coordinates) without consulting the
 * object. DM_HasItemOnDocument and DM_SuppressERC build on these accessors and stop scanning at
 * the first match.
 */
using Autofac;
using Melnotro.DotNetSupport;
using FileSystemUtilities;
using RT_Workspace;
using Rt_Util;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class NetAdapter : ConnectiveAdapter, RT_Workspace.INet, RT_Workspace.IDMObject, WS_Interfaces.IWSM_Net
    {
        /// <summary>
        /// Re-declares the base AdaptedObject with `new` and reads it as a Net through
        /// GetAdaptedObject&lt;Net&gt;(); every accessor below goes through this getter on each
        /// call rather than holding a cached field.
        /// </summary>
        private new Net AdaptedObject { get { return GetAdaptedObject<Net>(); } }

        /// <summary>
        /// The object is handed to the base unchanged; it is only read as a Net later, through
        /// AdaptedObject.
        /// </summary>
        public NetAdapter(AbstractObject aAdaptedObject) 
            : base(aAdaptedObject) {
        }
            
        public int DM_AllNetItemCount()
        {
            return AdaptedObject.NetItems.Count;
        }
            
        /// <summary>
        /// Valid indexes run from 0 to DM_AllNetItemCount() - 1; other values go straight to the
        /// NetItems indexer.
        /// </summary>
        public RT_Workspace.INetItem DM_AllNetItems(int argIndex)
        {
            RT_Workspace.INetItem retVal;
            BasicUtils.ObjectSupports<RT_Workspace.INetItem>(AdaptedObject.NetItems[argIndex], out retVal);
            return retVal;
        }
            
        /// <summary>
        /// The auto number is the flat net index kept on the adapted object.
        /// </summary>
        public int DM_AutoNumber()
        {
            return AdaptedObject.NetIndex_Flat;
        }
            
        public int DM_BusIndex()
        {
            return AdaptedObject.BusIndex;
        }
            
        public Rt_Util.TBusKind DM_BusKind()
        {
            return AdaptedObject.BusKind;
        }
            
        public string DM_BusPrefix()
        {
            return AdaptedObject.GetPrefix();
        }
            
        public string DM_BusRange1()
        {
            return AdaptedObject.Range1;
        }
            
        public string DM_BusRange2()
        {
            return AdaptedObject.Range2;
        }
            
        public int DM_BusRangeValue1()
        {
            return AdaptedObject.RangeValue1;
        }
            
        public int DM_BusRangeValue2()
        {
            return AdaptedObject.RangeValue2;
        }

        public RT_Workspace.INet DM_BusSectionParent()
        {
            RT_Workspace.INet retVal;
            BasicUtils.ObjectSupports<RT_Workspace.INet>(AdaptedObject.BusSectionParent, out retVal);
            return retVal;
        }
            
        public int DM_BusWidth()
        {
            return AdaptedObject.BusWidth;
        }
            
        /// <summary>
        /// Same result as DM_NetName, since both delegate to DM_FullNetName.
        /// </summary>
        public string DM_CalculatedNetName()
        {
            return DM_FullNetName();
        }
            
        public int DM_CountOfElectricalType(RT_Workspace.TPinElectrical argElectric)
        {
            // Passing BasicDeclarations.AllObjectIDs makes the count cover all object IDs rather
            // than a subset.
            return AdaptedObject.CountOfElectricalType(argElectric, BasicDeclarations.AllObjectIDs);
        }
            
        public int DM_CountOfNonPinItems()
        {
            return AdaptedObject.CountOfNonPinItems();
        }
            
        public int DM_CrossSheetConnectorCount()
        {
            // CrossSheets() is called again by both the count and the item getter, so an index
            // from this count applies to a freshly returned list.
            return AdaptedObject.CrossSheets().Count;
        }
            
        public RT_Workspace.ICrossSheet DM_CrossSheetConnectors(int argIndex)
        {
            RT_Workspace.ICrossSheet retVal;
            BasicUtils.ObjectSupports<RT_Workspace.ICrossSheet>(AdaptedObject.CrossSheets()[argIndex], out retVal);
            return retVal;
        }
            
        /// <summary>
        /// Both designator coordinates are the constant 0 for a net.
        /// </summary>
        public int DM_DesignatorLocationX()
        {
            return 0;
        }
            
        public int DM_DesignatorLocationY()
        {
            return 0;
        }
            
        public int DM_DirectiveCount()
        {
            return AdaptedObject.SavedDirectives.Count;
        }
            
        public RT_Workspace.INetItem DM_Directives(int argIndex)
        {
            RT_Workspace.INetItem retVal;
            BasicUtils.ObjectSupports<RT_Workspace.INetItem>(AdaptedObject.SavedDirectives[argIndex], out retVal);
            return retVal;
        }
            
        public void DM_DoCrossProbe()
        {
            AdaptedObject.DoCrossProbe();
        }
            
        public RT_Workspace.TPinElectrical DM_Electric()
        {
            return AdaptedObject.Electric;
        }
            
        public string DM_ElectricalString()
        {
            // The Electric value is used as the key into cElectricalStrings, so the text always
            // tracks DM_Electric().
            return RT_Workspace.Consts.cElectricalStrings[AdaptedObject.Electric];
        }
            
        public string DM_FullNetName()
        {
            return AdaptedObject.GetState_FullNetName();
        }
            
        public string DM_HarnessType()
        {
            return AdaptedObject.HarnessId;
        }
            
        /// <summary>
        /// Searches four collections in turn: current net items, removed net items, removed harness
        /// entries and lines. Each later collection is scanned only if the earlier ones found
        /// nothing. An item matches when its owner document's full path equals argDocument's full
        /// path under DXP.StringUtils.SameText. For example, if net item 0 matches, the first loop
        /// exits with i = 1 and the other three collections are never read.
        /// </summary>
        public bool DM_HasItemOnDocument(RT_Workspace.IDocument argDocument)
        {
            bool hasItemOnDocument = false;
            int i = 0;
            int count = DM_AllNetItemCount();
            // The test runs before each element, so an empty collection leaves the flag false and
            // the next collection is tried.
            while (!hasItemOnDocument 
                    &&  (i < count))
            {
                // argDocument.DM_FullPath() is fetched again on every comparison, and each element
                // is resolved through DM_AllNetItems, so a null from ObjectSupports reaches the
                // DM_OwnerDocument call.
                hasItemOnDocument = DXP.StringUtils.SameText(DM_AllNetItems(i).DM_OwnerDocument().DM_FullPath(), argDocument.DM_FullPath());
                ++i;
            }
            
            if (!hasItemOnDocument)
            {
                i = 0;
                count = DM_RemovedNetItemCount();
                while (!hasItemOnDocument 
                        &&  (i < count))
                {
                    hasItemOnDocument = DXP.StringUtils.SameText(DM_RemovedNetItems(i).DM_OwnerDocument().DM_FullPath(), argDocument.DM_FullPath());
                    ++i;
                }
            }
            
            if (!hasItemOnDocument)
            {
                i = 0;
                count = DM_RemovedHarnessEntryCount();
                while (!hasItemOnDocument 
                        &&  (i < count))
                {
                    hasItemOnDocument = DXP.StringUtils.SameText(DM_RemovedHarnessEntries(i).DM_OwnerDocument().DM_FullPath(), argDocument.DM_FullPath());
                    ++i;
                }
            }
            
            if (!hasItemOnDocument)
            {
                i = 0;
                count = DM_LineCount();
                while (!hasItemOnDocument 
                        &&  (i < count))
                {
                    hasItemOnDocument = DXP.StringUtils.SameText(DM_Lines(i).DM_OwnerDocument().DM_FullPath(), argDocument.DM_FullPath());
                    ++i;
                }
            }
            
            return hasItemOnDocument;
        }
            
        public string DM_HiddenNetName()
        {
            return AdaptedObject.HiddenNetName;
        }
            
        /// <summary>
        /// Inline splices, splices and no-connects all report a count of 0 with null items, so a
        /// caller that loops up to the count never calls these item getters.
        /// </summary>
        public int DM_InlineSpliceCount()
        {
            return 0;
        }
            
        public RT_Workspace.IInlineSplice DM_InlineSplices(int argIndex)
        {
            return null;
        }
            
        public bool DM_IsAutoGenerated()
        {
            return AdaptedObject.IsAutoGenerated;
        }
            
        public bool DM_IsBusElement()
        {
            return AdaptedObject.IsBusElement;
        }
            
        public bool DM_IsBusMember()
        {
            return AdaptedObject.MemberOfBus();
        }
            
        public bool DM_IsBusSection()
        {
            return AdaptedObject.IsBusSection;
        }
            
        public bool DM_IsLocal()
        {
            return AdaptedObject.IsLocal();
        }
            
        /// <summary>
        /// Returns false whatever the adapted object holds.
        /// </summary>
        public bool DM_IsPowerOrGroundNet()
        {
            return false;
        }
            
        public int DM_LineCount()
        {
            return AdaptedObject.Lines.Count;
        }
            
        public RT_Workspace.ILine DM_Lines(int argIndex)
        {
            RT_Workspace.ILine retVal;
            BasicUtils.ObjectSupports<RT_Workspace.ILine>(AdaptedObject.Lines[argIndex], out retVal);
            return retVal;
        }
            
        public uint DM_NetColor()
        {
            return AdaptedObject.GetState_NetColor();
        }
            
        /// <summary>
        /// This count is also what lets DM_TooltipText prefer the full net name over the harness
        /// type.
        /// </summary>
        public int DM_NetLabelCount()
        {
            return AdaptedObject.NetLabels().Count;
        }
            
        public RT_Workspace.INetItem DM_NetLabels(int argIndex)
        {
            RT_Workspace.INetItem retVal;
            BasicUtils.ObjectSupports<RT_Workspace.INetItem>(AdaptedObject.NetLabels()[argIndex], out retVal);
            return retVal;
        }
            
        public string DM_NetName()
        {
            // Delegates to DM_FullNetName, so the plain, full and calculated names always agree.
            return DM_FullNetName();
        }
            
        public string DM_NetNumber()
        {
            return AdaptedObject.GetState_NetNumber();
        }
            
        public int DM_NoConnectCount()
        {
            return 0;
        }
            
        public RT_Workspace.INoConnect DM_NoConnects(int argIndex)
        {
            return null;
        }
            
        public int DM_PinCount()
        {
            return AdaptedObject.Pins().Count;
        }
            
        public RT_Workspace.INetItem DM_Pins(int argIndex)
        {
            RT_Workspace.INetItem retVal;
            BasicUtils.ObjectSupports<RT_Workspace.INetItem>(AdaptedObject.Pins()[argIndex], out retVal);
            return retVal;
        }
            
        public int DM_PortCount()
        {
            return AdaptedObject.Ports().Count;
        }
            
        public RT_Workspace.INetItem DM_Ports(int argIndex)
        {
            RT_Workspace.INetItem retVal;
            BasicUtils.ObjectSupports<RT_Workspace.INetItem>(AdaptedObject.Ports()[argIndex], out retVal);
            return retVal;
        }
            
        public int DM_PowerObjectCount()
        {
            return AdaptedObject.PowerObjects().Count;
        }
            
        public RT_Workspace.INetItem DM_PowerObjects(int argIndex)
        {
            RT_Workspace.INetItem retVal;
            BasicUtils.ObjectSupports<RT_Workspace.INetItem>(AdaptedObject.PowerObjects()[argIndex], out retVal);
            return retVal;
        }
            
        public bool DM_RangeDefinedByValue()
        {
            return AdaptedObject.RangeDefinedByValue();
        }
            
        public RT_Workspace.INetItem DM_RemovedHarnessEntries(int argIndex)
        {
            RT_Workspace.INetItem retVal;
            BasicUtils.ObjectSupports<RT_Workspace.INetItem>(AdaptedObject.RemovedHarnessEntries[argIndex], out retVal);
            return retVal;
        }
            
        public int DM_RemovedHarnessEntryCount()
        {
            return AdaptedObject.RemovedHarnessEntries.Count;
        }
            
        public int DM_RemovedNetItemCount()
        {
            return AdaptedObject.RemovedNetItems.Count;
        }
            
        public RT_Workspace.INetItem DM_RemovedNetItems(int argIndex)
        {
            RT_Workspace.INetItem retVal;
            BasicUtils.ObjectSupports<RT_Workspace.INetItem>(AdaptedObject.RemovedNetItems[argIndex], out retVal);
            return retVal;
        }
            
        public RT_Workspace.TNetScope DM_Scope()
        {
            return AdaptedObject.Scope;
        }
            
        public int DM_SheetEntryCount()
        {
            return AdaptedObject.SheetEntrys().Count;
        }
            
        public RT_Workspace.INetItem DM_SheetEntrys(int argIndex)
        {
            RT_Workspace.INetItem retVal;
            BasicUtils.ObjectSupports<RT_Workspace.INetItem>(AdaptedObject.SheetEntrys()[argIndex], out retVal);
            return retVal;
        }
            
        public string DM_SignalType()
        {
            return AdaptedObject.SignalType;
        }
            
        public int DM_SpliceCount()
        {
            return 0;
        }
            
        public RT_Workspace.ISplice DM_Splices(int argIndex)
        {
            return null;
        }
            
        public int DM_SubWireCount()
        {
            return AdaptedObject.SubWires.Count;
        }
            
        public RT_Workspace.INet DM_SubWires(int argIndex)
        {
            RT_Workspace.INet retVal;
            BasicUtils.ObjectSupports<RT_Workspace.INet>(AdaptedObject.SubWires[argIndex], out retVal);
            return retVal;
        }
            
        /// <summary>
        /// Returns true if any error kind from eErr_Zero through eErr_Last is suppressed on the
        /// net. Otherwise it tests connection-code pairs (c1, c2) with c1 &lt;= c2, from
        /// eCC_PinInput up to CC_NoReport. The pair scan runs only when no error kind matched, and
        /// both loops stop at the first suppressed entry.
        /// </summary>
        public bool DM_SuppressERC()
        {
            bool suppressErc = false;
            TErrorKind errorKind = TErrorKind.eErr_Zero;
            while ((!suppressErc) && (errorKind <= TErrorKind.eErr_Last))
            {
                suppressErc = AdaptedObject.IsErrorKindSuppressed(errorKind);
                // ++ on an enum steps its underlying integer, so every value between the bounds is
                // visited, including any that have no named member.
                ++errorKind;
            }

            if (!suppressErc)
            {
                TConnectionCode connectionCode1 = TConnectionCode.eCC_PinInput;
                while ((!suppressErc) && (connectionCode1 <= TConnectionCode.CC_NoReport))
                {
                    // Starting the inner loop at connectionCode1 tests each unordered pair once,
                    // including a code paired with itself; (B, A) is never checked after (A, B).
                    for (TConnectionCode connectionCode2 = connectionCode1; (!suppressErc) && (connectionCode2 <= TConnectionCode.CC_NoReport); ++connectionCode2)
                    {
                        suppressErc = AdaptedObject.IsConnectionPairSuppressed(connectionCode1, connectionCode2);
                    }
                    ++connectionCode1;
                }
            }
            return suppressErc;
        }
            
        /// <summary>
        /// Uses the full net name when no harness type is set or the net has at least one net
        /// label; otherwise it uses the harness type. " (Logical Name)" is appended in both cases.
        /// For example, harness type "H1" with zero labels gives "H1 (Logical Name)", while the
        /// same net with one label gives its full net name plus the suffix.
        /// </summary>
        public string DM_TooltipText(string argPhysicalRoomName)
        {
            string retVal;
            string harnessType = DM_HarnessType();
            if (string.IsNullOrEmpty(harnessType) 
                    || DM_NetLabelCount() > 0)
            {
                retVal = DM_FullNetName();
            }
            else
            {
                retVal = harnessType;
            }
            retVal += " (Logical Name)";
            return retVal;
        }
            
        public string GetOverrideNetName()
        {
            return AdaptedObject.OverrideNetName;
        }
            
        /// <summary>
        /// A null argument passes through DXP.StringUtils.Unnull before it is stored on the adapted
        /// object.
        /// </summary>
        public void SetOverrideNetName(string argValue)
        {
            AdaptedObject.OverrideNetName = DXP.StringUtils.Unnull(argValue);
        }

    }
}
