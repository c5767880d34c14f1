/*
 * Holds a pin's properties as plain fields behind getter and setter pairs, plus two function lists
 * and a lazily computed end point. The end point is cached in endLocation: GetEndLocation fills it
 * from location, length and orientation, while SetLocation and any change of length or orientation
 * clear it and MoveByXY shifts it. CopyFieldsTo copies the base fields and then the pin fields
 * onto another ISchDataPin, and SetDefault resets them from unit tables and preference singletons.
 * Saving goes through AddToListForSave, which temporarily adds generated parameters and takes one
 * existing parameter out around the base save, restoring the child list afterward.
 */
using Validations = Rt_Schematic.Validations;
using SCHInterfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Rt_GeneralUtils;
using Rt_Schematic;
using Rt_Schematic.XmlSchema;
using System;
using Consts = Rt_Schematic.Consts;
using RT_SchDataModel;
using RT_SchEditorGeometry;
using rt_basic;
using RT_Workspace;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.Base.Extensions;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataPin : SchDataParametrizedGroup, ISchDataPin
    {
        /// <summary>
        /// Setting null stores an empty string, so the value is never null and
        /// IsConnectedToAnyObject can read its Length directly.
        /// </summary>
        public string ConnectedObjectUniqueId
        {
            get { return connectedObjectUniqueId; }
            set { connectedObjectUniqueId = value ?? string.Empty; }
        }
        public SchDataPin(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
        }


        /// <summary>
        /// The Get and Set methods below read and write single fields with no checks, except where
        /// a setter comment says otherwise.
        /// </summary>
        public string GetDefaultValue()
        {
            return defaultValue;
        }
        public string GetDescription()
        {
            return description;
        }
        public string GetDesignator()
        {
            return designator;
        }
        public uint GetDesignatorCustomColor()
        {
            return designatorCustomColor;
        }
        public int GetDesignatorCustomFontID()
        {
            return designatorCustomFontID;
        }
        public int GetDesignatorCustomPositionHorizontalMargin()
        {
            return designatorCustomPositionHorizontalMargin;
        }
        public int GetDesignatorCustomPositionVerticalMargin()
        {
            return designatorCustomPositionVerticalMargin;
        }
        public TPinTextRotationAnchor GetDesignatorCustomRotationAnchor()
        {
            return designatorCustomRotationAnchor;
        }
        public TRotationBy90 GetDesignatorCustomRotationRelative()
        {
            return designatorCustomRotationRelative;
        }
        public TPinItemMode GetDesignatorFontMode()
        {
            return designatorFontMode;
        }
        public TPinItemMode GetDesignatorPositionMode()
        {
            return designatorPositionMode;
        }
        public TPinElectrical GetElectrical()
        {
            return electrical;
        }
        public TStdLogicState GetFormalType()
        {
            return formalType;
        }
        public String GetHiddenNetName()
        {
            return hiddenNetName;
        }
        public bool GetIsHidden()
        {
            return isHidden;
        }
        public string GetName()
        {
            return name;
        }
        public uint GetNameCustomColor()
        {
            return nameCustomColor;
        }
        public int GetNameCustomFontID()
        {
            return nameCustomFontID;
        }
        public int GetNameCustomPositionHorizontalMargin()
        {
            return nameCustomPositionHorizontalMargin;
        }
        public int GetNameCustomPositionVerticalMargin()
        {
            return nameCustomPositionVerticalMargin;
        }
        public TPinItemMode GetNameFontMode()
        {
            return nameFontMode;
        }
        public TPinItemMode GetNamePositionMode()
        {
            return namePositionMode;
        }
        public TPinTextRotationAnchor GetNameCustomRotationAnchor()
        {
            return nameCustomRotationAnchor;
        }
        public TRotationBy90 GetNameCustomRotationRelative()
        {
            return nameCustomRotationRelative;
        }
        public TRotationBy90 GetOrientation()
        {
            return orientation;
        }
        public int GetPinLength()
        {
            return pinLength;
        }
        public int GetPinPackageLength()
        {
            return pinPackageLength;
        }
        public bool GetShowDesignator()
        {
            return showDesignator;
        }
        public bool GetShowName()
        {
            return showName;
        }
        public string GetSwapIdPair()
        {
            return swapIdPair;
        }
        public string GetSwapIdPartAndPartPin()
        {
            return swapIdPartAndPartPin;
        }
        public string GetSwapIdPin()
        {
            return swapIdPin;
        }
        public TIeeeSymbol GetSymbolInner()
        {
            return symbolInner;
        }
        public TIeeeSymbol GetSymbolInnerEdge()
        {
            return symbolInnerEdge;
        }
        public TSize GetSymbolLineWidth()
        {
            return symbolLineWidth;
        }
        public TIeeeSymbol GetSymbolOuter()
        {
            return symbolOuter;
        }
        public TIeeeSymbol GetSymbolOuterEdge()
        {
            return symbolOuterEdge;
        }
        public bool GetHidePinNameAsFunction()
        {
            return hidePinNameAsFunction;
        }

        public void SetHidePinNameAsFunction(bool argValue)
        {
            hidePinNameAsFunction = argValue;
        }

        public ISchDataPinFunctions GetSelectedFunctions()
        {
            return selectedFunctions;
        }

        public ISchDataPinFunctions GetDefinedFunctions()
        {
            return definedFunctions;
        }

        public void SetDefaultValue(string argValue)
        {
            defaultValue = argValue;
        }
        public void SetDescription(string argValue)
        {
            description = argValue;
        }
        /// <summary>
        /// Null becomes an empty string here, whereas the Set methods for name, description,
        /// default value, hidden net name and swap ids store null as given.
        /// </summary>
        public void SetDesignator(string argValue)
        {
            designator = argValue ?? string.Empty;
        }

        public void SetDesignatorCustomColor(uint argValue)
        {
            designatorCustomColor = argValue;
        }

        public void SetDesignatorCustomFontID(int argValue)
        {
            designatorCustomFontID = argValue;
        }

        public void SetDesignatorCustomPositionHorizontalMargin(int argValue)
        {
            designatorCustomPositionHorizontalMargin = argValue;
        }

        public void SetDesignatorCustomPositionVerticalMargin(int argValue)
        {
            designatorCustomPositionVerticalMargin = argValue;
        }

        public void SetDesignatorFontMode(TPinItemMode argValue)
        {
            designatorFontMode = argValue;
        }

        public void SetDesignatorCustomRotationRelative(TRotationBy90 argValue)
        {
            designatorCustomRotationRelative = argValue;
        }

        public void SetDesignatorCustomRotationAnchor(TPinTextRotationAnchor argValue)
        {
            designatorCustomRotationAnchor = argValue;
        }

        public void SetDesignatorPositionMode(TPinItemMode argValue)
        {
            designatorPositionMode = argValue;
        }

        public void SetElectrical(TPinElectrical argValue)
        {
            electrical = argValue;
        }
        public void SetFormalType(TStdLogicState argValue)
        {
            formalType = argValue;
        }

        public void SetHiddenNetName(String argValue)
        {
            hiddenNetName = argValue;
        }

        public void SetIsHidden(bool argValue)
        {
            isHidden = argValue;
        }

        public void SetName(string argValue)
        {
            name = argValue;
        }

        public void SetNameCustomColor(uint argValue)
        {
            nameCustomColor = argValue;
        }

        public void SetNameCustomFontID(int argValue)
        {
            nameCustomFontID = argValue;
        }

        public void SetNameCustomPositionHorizontalMargin(int argValue)
        {
            nameCustomPositionHorizontalMargin = argValue;
        }

        public void SetNameCustomPositionVerticalMargin(int argValue)
        {
            nameCustomPositionVerticalMargin = argValue;
        }

        public void SetNameCustomRotationAnchor(TPinTextRotationAnchor argValue)
        {
            nameCustomRotationAnchor = argValue;
        }

        public void SetNameCustomRotationRelative(TRotationBy90 argValue)
        {
            nameCustomRotationRelative = argValue;
        }

        public void SetNameFontMode(TPinItemMode argValue)
        {
            nameFontMode = argValue;
        }

        public void SetNamePositionMode(TPinItemMode argValue)
        {
            namePositionMode = argValue;
        }
        /// <summary>
        /// A real change of orientation clears the cached end point, since GetEndLocation derives
        /// it from orientation; setting the same value keeps the cache.
        /// </summary>
        public void SetOrientation(TRotationBy90 argValue)
        {
            if (orientation != argValue)
            {
                endLocation = null;
            }
            orientation = argValue;
        }
        /// <summary>
        /// Same rule as SetOrientation: a different length clears the cached end point, an equal
        /// one keeps it.
        /// </summary>
        public void SetPinLength(int argValue)
        {
            if (pinLength != argValue)
            {
                endLocation = null;
            }
            pinLength = argValue;
        }
        public void SetPinPackageLength(int argValue)
        {
            pinPackageLength = argValue;
        }
        public void SetShowDesignator(bool argValue)
        {
            showDesignator = argValue;
        }
        public void SetShowName(bool argValue)
        {
            showName = argValue;
        }
        public void SetSwapIdPair(string argValue)
        {
            swapIdPair = argValue;
        }
        public void SetSwapIdPartAndPartPin(string argValue)
        {
            swapIdPartAndPartPin = argValue;
        }
        public void SetSwapIdPin(string argValue)
        {
            swapIdPin = argValue;
        }
        public void SetSymbolInner(TIeeeSymbol argValue)
        {
            symbolInner = argValue;
        }
        public void SetSymbolInnerEdge(TIeeeSymbol argValue)
        {
            symbolInnerEdge = argValue;
        }
        public void SetSymbolLineWidth(TSize argValue)
        {
            symbolLineWidth = argValue;
        }
        public void SetSymbolOuter(TIeeeSymbol argValue)
        {
            symbolOuter = argValue;
        }
        public void SetSymbolOuterEdge(TIeeeSymbol argValue)
        {
            symbolOuterEdge = argValue;
        }

        /// <summary>
        /// SetDefault gives swapIdPartAndPartPin this separator as its whole value, while the pin
        /// and pair swap ids default to empty.
        /// </summary>
        private const string SwapIdPartInfoSeparator = "|&|";


        /// <summary>
        /// Lets the base save run with a temporarily altered child list: up to three generated
        /// parameters are added and the OPENBUS~HarnessEntry parameter is taken out, then the
        /// finally block removes the added ones and puts the harness entry back, so the pin's own
        /// children end as they began even when the base save throws.
        /// </summary>
        public override void AddToListForSave(RT_SchDataModel.ISchDataObjectList argBaseList, ISchDataObjectList argAdditionalList)
        {
            var topMostContainer = (GetTopMostContainer() as ISchDataDocument);
            // Each stays null unless its parameter is created below, which is how the finally
            // block knows what to remove.
            SchDataParameter selectionMemParam = null;
            SchDataParameter hiddenNetParameter = null;
            SchDataParameter uniqueIdParameter = null;
            // Add Selection Memory Parameter for the Pins/Symbols only
            if ((GetSelectionMemoryFlags() != 0) && (topMostContainer != null) && topMostContainer.GetObjectID().IsDocumentObjectId())
            {
                // Built with a null owner and then passed to Add on this pin; its text is the
                // ToString() of the selection memory flags.
                selectionMemParam = new SchDataParameter(null, TObjectId.eParameter);
                selectionMemParam.SetName("PinSelectionMemory");
                selectionMemParam.SetText(GetSelectionMemoryFlags().ToString());
                // Each generated parameter gets a freshly generated unique id of its own, separate
                // from the pin's id.
                selectionMemParam.SetUniqueId(SchDataUtils.GenerateNewUniqueId());
                Add(selectionMemParam);
            }

            // The hidden net name is written whenever it is non-empty, without the
            // document-container check the other two generated parameters need.
            if (!String.IsNullOrEmpty(hiddenNetName))
            {
                hiddenNetParameter = new SchDataParameter(null, TObjectId.eParameter);
                hiddenNetParameter.SetName("HiddenNetName");
                hiddenNetParameter.SetText(hiddenNetName);
                hiddenNetParameter.SetUniqueId(SchDataUtils.GenerateNewUniqueId());
                Add(hiddenNetParameter);
            }

            // Written only when the pin's unique id is not the literal "$$$" and the topmost
            // container is a document; the comparison ignores case.
            if (!(String.Equals(GetUniqueId(), "$$$", StringComparison.OrdinalIgnoreCase)) && (topMostContainer != null) && topMostContainer.GetObjectID().IsDocumentObjectId())
            {
                uniqueIdParameter = new SchDataParameter(null, TObjectId.eParameter);
                uniqueIdParameter.SetName("PinUniqueId");
                uniqueIdParameter.SetText(GetUniqueId());
                // This parameter is marked hidden and given the pin's location, unlike the other
                // two generated parameters, which keep what their constructor set.
                uniqueIdParameter.SetIsHidden(true);
                uniqueIdParameter.SetLocation(GetLocation());
                uniqueIdParameter.SetUniqueId(SchDataUtils.GenerateNewUniqueId());
                Add(uniqueIdParameter);
            }

            // An existing parameter with this name is detached for the duration of the base save
            // and re-added in the finally block.
            var harnessEntryParameter = GetParameterByName("OPENBUS~HarnessEntry");
            if (harnessEntryParameter != null)
                Remove(harnessEntryParameter);

            try
            {
                // The base save runs while the generated parameters are present and the harness
                // entry is absent.
                base.AddToListForSave(argBaseList, argAdditionalList);
            }
            finally
            {
                if (selectionMemParam != null)
                    Remove(selectionMemParam);
                if (hiddenNetParameter != null)
                    Remove(hiddenNetParameter);
                if (uniqueIdParameter != null)
                    Remove(uniqueIdParameter);
                if (harnessEntryParameter != null)
                    Add(harnessEntryParameter);
            }
        }

        /// <summary>
        /// UpdateDataFromOwner first sends the owner a before-export event; then each custom font
        /// id is flagged for saving only when its font mode is Custom, so ids left in Auto mode are
        /// not marked by this method.
        /// </summary>
        public override void MarkFontEntryInFontTable()
        {
            UpdateDataFromOwner();
            if (nameFontMode == TPinItemMode.ePinItemMode_Custom)
            {
                SchDataFontManager.Instance.SetSaveFlag(nameCustomFontID);
            }
            if (designatorFontMode == TPinItemMode.ePinItemMode_Custom)
            {
                SchDataFontManager.Instance.SetSaveFlag(designatorCustomFontID);
            }

            base.MarkFontEntryInFontTable();
        }

        /// <summary>
        /// Bit masks for packed pin flags. The first four reuse values of the later seven (0x10 is
        /// both MaskUseCustomFont and MaskShowDesignator), so the two groups cannot share one byte
        /// without ambiguity.
        /// </summary>
        public const byte MaskUseCustomPosition = 0x01;
        public const byte MaskCustomPositionAnchorToComponent = 0x02;
        /// <summary>
        /// Two-bit field read as (b &amp; MaskCustomPositionRotation) &gt;&gt;
        /// OffsetCustomPositionRotation; for b = 0x09 that is 0x08 &gt;&gt; 2 = 2, giving values 0
        /// to 3.
        /// </summary>
        public const byte MaskCustomPositionRotation = 0x0C;
        public const byte MaskUseCustomFont = 0x10;
        /// <summary>
        /// Two-bit field in the low bits, so b &amp; MaskOrientation already yields 0 to 3 with no
        /// shift.
        /// </summary>
        public const byte MaskOrientation = 0x03;
        public const byte MaskIsHidden = 0x04;
        public const byte MaskShowName = 0x08;
        public const byte MaskShowDesignator = 0x10;
        public const byte MaskIsAccessible = 0x20;
        public const byte MaskGraphicallyLocked = 0x40;
        public const byte MaskOwnerIndexAdditionalList = 0x80;

        public const byte OffsetCustomPositionRotation = 2;

        /// <summary>
        /// Copies the base fields, then each pin field through the target's setters, then the
        /// function lists by content and the cached end point. A target that is not an ISchDataPin
        /// gets the base fields only.
        /// </summary>
        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);
            ISchDataPin dataPin = argDataObject as ISchDataPin;
            if (dataPin == null)
            {
                return;
            }
            dataPin.SetFormalType(formalType);
            dataPin.SetDefaultValue(defaultValue);
            dataPin.SetDescription(description);
            dataPin.SetName(name);
            dataPin.SetDesignator(designator);
            dataPin.SetShowName(showName);
            dataPin.SetShowDesignator(showDesignator);
            dataPin.SetElectrical(electrical);
            // SetPinLength and SetOrientation clear the target's cached end point when its value
            // differs, which is why the cache is copied only at the end.
            dataPin.SetPinLength(pinLength);
            dataPin.SetOrientation(orientation);
            dataPin.SetIsHidden(isHidden);
            dataPin.SetSymbolInner(symbolInner);
            dataPin.SetSymbolOuter(symbolOuter);
            dataPin.SetSymbolInnerEdge(symbolInnerEdge);
            dataPin.SetSymbolOuterEdge(symbolOuterEdge);
            dataPin.SetSymbolLineWidth(symbolLineWidth);
            dataPin.SetSwapIdPin(swapIdPin);
            dataPin.SetSwapIdPair(swapIdPair);
            dataPin.SetSwapIdPartAndPartPin(swapIdPartAndPartPin);
            dataPin.SetPinPackageLength(pinPackageLength);
            dataPin.SetPropagationDelay(pinPropagationDelay);
            dataPin.SetHiddenNetName(hiddenNetName);
            dataPin.SetNamePositionMode(namePositionMode);
            dataPin.SetNameCustomPositionHorizontalMargin(nameCustomPositionHorizontalMargin);
            dataPin.SetNameCustomPositionVerticalMargin(nameCustomPositionVerticalMargin);
            dataPin.SetNameCustomRotationRelative(nameCustomRotationRelative);
            dataPin.SetNameCustomRotationAnchor(nameCustomRotationAnchor);
            dataPin.SetNameFontMode(nameFontMode);
            dataPin.SetNameCustomFontID(nameCustomFontID);
            dataPin.SetNameCustomColor(nameCustomColor);
            dataPin.SetDesignatorPositionMode(designatorPositionMode);
            dataPin.SetDesignatorCustomPositionHorizontalMargin(designatorCustomPositionHorizontalMargin);
            dataPin.SetDesignatorCustomPositionVerticalMargin(designatorCustomPositionVerticalMargin);
            dataPin.SetDesignatorCustomRotationRelative(designatorCustomRotationRelative);
            dataPin.SetDesignatorCustomRotationAnchor(designatorCustomRotationAnchor);
            dataPin.SetDesignatorFontMode(designatorFontMode);
            dataPin.SetDesignatorCustomFontID(designatorCustomFontID);
            dataPin.SetDesignatorCustomColor(designatorCustomColor);
            dataPin.SetHidePinNameAsFunction(hidePinNameAsFunction);
            // Function lists are copied by content into the target's own lists, so the two pins do
            // not share them; CopyFrom copies only when given a SchDataPinFunctions, which these
            // fields always are.
            dataPin.GetSelectedFunctions().CopyFrom(selectedFunctions);
            dataPin.GetDefinedFunctions().CopyFrom(definedFunctions);
            dataPin.ConnectedObjectUniqueId = ConnectedObjectUniqueId;
            dataPin.SymbolicName = SymbolicName;
            dataPin.ShowSymbolicNameAsFunction = ShowSymbolicNameAsFunction;
            // The cache is copied directly, possibly as null, because no setter exposes it;
            // assigning it last keeps it from being cleared by the setters above.
            if (dataPin is SchDataPin sp)
            {
                sp.endLocation = endLocation;
            }
        }

        /// <summary>
        /// Resets each pin field: pin length comes from a per-unit default table, custom font ids
        /// from the font manager, margins from the preferences, and both text colors and the object
        /// color from the pin color preference.
        /// </summary>
        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);

            name = "0";
            designator = "0";
            orientation = TRotationBy90.eRotate0;
            electrical = TPinElectrical.eElectricPassive;
            isHidden = false;
            hiddenNetName = string.Empty;
            showName = true;
            showDesignator = true;
            // Indexed by argUnit, so the default length depends on the unit system passed in.
            pinLength = Consts.cDefaultPinLength[argUnit];
            formalType = TStdLogicState.eStdLogicStateU;
            defaultValue = string.Empty;
            description = string.Empty;
            symbolInner = TIeeeSymbol.eNoSymbol;
            symbolOuter = TIeeeSymbol.eNoSymbol;
            symbolInnerEdge = TIeeeSymbol.eNoSymbol;
            symbolOuterEdge = TIeeeSymbol.eNoSymbol;
            symbolLineWidth = TSize.eZeroSize;
            swapIdPin = string.Empty;
            swapIdPair = string.Empty;
            swapIdPartAndPartPin = SwapIdPartInfoSeparator;
            pinPackageLength = 0;
            pinPropagationDelay = 0.0;
            namePositionMode = TPinItemMode.Auto;
            nameCustomRotationRelative = TRotationBy90.eRotate0;
            nameCustomRotationAnchor = TPinTextRotationAnchor.ePinTextRotationAnchorRootFollowsItem;
            nameFontMode = TPinItemMode.Auto;
            // Both custom font ids start at the font manager's default horizontal system font,
            // even though the font modes start at Auto.
            nameCustomFontID = SchDataFontManager.Instance.GetDefaultHorizontalSysFontId();
            designatorPositionMode = TPinItemMode.Auto;
            designatorCustomRotationRelative = TRotationBy90.eRotate0;
            designatorCustomRotationAnchor = TPinTextRotationAnchor.ePinTextRotationAnchorRootFollowsItem;
            designatorFontMode = TPinItemMode.Auto;
            designatorCustomFontID = SchDataFontManager.Instance.GetDefaultHorizontalSysFontId();
            nameCustomPositionHorizontalMargin = Preferences.Preferences.Instance.Get_PinNameHorizontalMargin();
            nameCustomPositionVerticalMargin = Preferences.Preferences.Instance.Get_PinNameVerticalMargin();
            nameCustomColor = SchDataColorPreferences.Instance.GetPin();
            designatorCustomPositionHorizontalMargin = Preferences.Preferences.Instance.Get_PinDesignatorHorizontalMargin();
            designatorCustomPositionVerticalMargin = Preferences.Preferences.Instance.Get_PinDesignatorVerticalMargin();
            designatorCustomColor = SchDataColorPreferences.Instance.GetPin();
            hidePinNameAsFunction = false;
            // The lists are emptied rather than replaced, since the fields are readonly; Clear
            // does nothing on a list that was never created.
            selectedFunctions.Clear();
            definedFunctions.Clear();
            SetColor(SchDataColorPreferences.Instance.GetPin());
            ConnectedObjectUniqueId = string.Empty;
            SymbolicName = string.Empty;
            ShowSymbolicNameAsFunction = false;
            // Cleared directly, because length and orientation above are assigned to fields
            // without going through the setters that would clear it.
            endLocation = null;
        }

        /// <summary>
        /// Sends the before-export event, with an import/export event built for FFV_2_9, to the
        /// owner when the owner implements IDataObjectEventsProcessor; with any other owner, or
        /// none, nothing happens.
        /// </summary>
        private void UpdateDataFromOwner()
        {
            var argevent = new SchDataImportExportEvent(TFileFormatVersion.FFV_2_9, false);
            (GetOwner() as EngineObjects.Interfaces.IDataObjectEventsProcessor)?.HandleEvent(RT_SchDataModel.Consts.cSchDataEventCodeBeforeExport, argevent);
        }

        public double GetPropagationDelay()
        {
            return pinPropagationDelay;
        }

        public void SetPropagationDelay(double argValue)
        {
            pinPropagationDelay = argValue;
        }

        /// <summary>
        /// Relies on the property setter turning null into an empty string, so any non-empty id
        /// counts as connected.
        /// </summary>
        public bool IsConnectedToAnyObject()
        {
            return ConnectedObjectUniqueId.Length > 0;
        }

        /// <summary>
        /// Plain auto-properties with no null handling; CopyFieldsTo and SetDefault carry them like
        /// the other fields.
        /// </summary>
        public string SymbolicName { get; set; }
        public bool ShowSymbolicNameAsFunction { get; set; }

        /// <summary>
        /// Created once and readonly, so they are never null and the pin always hands out the same
        /// list objects; CopyFieldsTo and SetDefault change only their content.
        /// </summary>
        private readonly ISchDataPinFunctions definedFunctions = new SchDataPinFunctions();
        private readonly ISchDataPinFunctions selectedFunctions = new SchDataPinFunctions();

        private string connectedObjectUniqueId = string.Empty;
        private bool hidePinNameAsFunction;
        private string defaultValue;
        private string description;
        private string designator;
        private TPinElectrical electrical;
        private TStdLogicState formalType;
        private string hiddenNetName;
        private bool isHidden;
        private string name;
        private TRotationBy90 orientation;
        private int pinLength;
        private int pinPackageLength;
        private double pinPropagationDelay;
        private bool showDesignator;
        private bool showName;
        private string swapIdPair;
        private string swapIdPartAndPartPin;
        private string swapIdPin;
        private TIeeeSymbol symbolInner;
        private TIeeeSymbol symbolInnerEdge;
        private TSize symbolLineWidth;
        private TIeeeSymbol symbolOuter;
        private TIeeeSymbol symbolOuterEdge;
        private uint nameCustomColor;
        private int nameCustomFontID;
        private int nameCustomPositionHorizontalMargin;
        private int nameCustomPositionVerticalMargin;
        private TRotationBy90 nameCustomRotationRelative;
        private TPinTextRotationAnchor nameCustomRotationAnchor;
        private TPinItemMode nameFontMode;
        private TPinItemMode namePositionMode;
        private uint designatorCustomColor;
        private int designatorCustomFontID;
        private int designatorCustomPositionHorizontalMargin;
        private int designatorCustomPositionVerticalMargin;
        private TRotationBy90 designatorCustomRotationRelative;
        private TPinTextRotationAnchor designatorCustomRotationAnchor;
        private TPinItemMode designatorFontMode;
        private TPinItemMode designatorPositionMode;
        /// <summary>
        /// Cached far end of the pin; null means it must be computed again on the next
        /// GetEndLocation call.
        /// </summary>
        private rt_basic.TLocation? endLocation;

        /// <summary>
        /// A move shifts the cached end point by the same offset instead of dropping it; a null
        /// cache stays null.
        /// </summary>
        public override void MoveByXY(int x, int y)
        {
            endLocation = endLocation?.MoveBy(x, y);
            base.MoveByXY(x, y);
        }

        /// <summary>
        /// An absolute new location has no known offset from the old one, so the cache is cleared
        /// and rebuilt on demand.
        /// </summary>
        public override void SetLocation(TLocation argValue)
        {
            endLocation = null;
            base.SetLocation(argValue);
        }

        /// <summary>
        /// Computes the end point on first use from location, pin length and orientation, then
        /// caches it. Example: location (100, 50) with length 30 gives (130, 50) at eRotate0, (100,
        /// 80) at eRotate90, (70, 50) at eRotate180 and (100, 20) at eRotate270.
        /// </summary>
        public rt_basic.TLocation GetEndLocation()
        {
            if (!endLocation.HasValue)
            {
                var myLoc = GetLocation();
                // These locals shadow the fields of the same names and are read through the
                // getters.
                int pinLength = GetPinLength();
                var orientation = GetOrientation();
                switch (orientation)
                {
                    case TRotationBy90.eRotate0:
                        {
                            var pin = new TLocation { X = myLoc.X + pinLength, Y = myLoc.Y };
                            endLocation = pin;
                            break;
                        }
                    case TRotationBy90.eRotate90:
                        {
                            var pin = new TLocation { X = myLoc.X, Y = myLoc.Y + pinLength };
                            endLocation = pin;
                        }
                        break;
                    case TRotationBy90.eRotate180:
                        {
                            var pin = new TLocation { X = myLoc.X - pinLength, Y = myLoc.Y };
                            endLocation = pin;
                        }
                        break;
                    case TRotationBy90.eRotate270:
                        {
                            var pin = new TLocation { X = myLoc.X, Y = myLoc.Y - pinLength };
                            endLocation = pin;
                        }
                        break;
                    // Any other orientation value throws and leaves the cache empty, so the next
                    // call tries again.
                    default:
                        {
                            throw new ArgumentOutOfRangeException($"Unhandled value for pin orientation: {this.GetOrientation()}");
                        }
                }
            }

            // Reached only with a cached or freshly computed value, since an unhandled orientation
            // threw above.
            return endLocation.Value;
        }
    }
}
