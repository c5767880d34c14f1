/*
 * Declares a pin of a component symbol: its electrical type, length, orientation, IEEE symbols,
 * swap IDs and propagation delay, plus two text items, the designator and the name. Each text has
 * the same set of custom color, font ID, horizontal and vertical margins, rotation anchor and
 * relative rotation, with separate font and position modes, so a styling member on one has a
 * mirror member on the other. Pin functions come as two ISchDataPinFunctions lists. Connection
 * state is tracked through a connected object's unique ID.
 */
using System;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_Workspace;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Pin object (implemented by Melnotro.Sch.DataModel's SchDataPin).
    /// </summary>
    public interface ISchDataPin : ISchDataParametrizedGroup
    {
        /// <summary>
        /// Holds a unique ID string, the same kind the document resolves with GetObjectByUniqueId.
        /// </summary>
        string ConnectedObjectUniqueId { get; set; }
        string GetDefaultValue();
        string GetDescription();
        string GetDesignator();
        uint GetDesignatorCustomColor();
        int GetDesignatorCustomFontID();
        int GetDesignatorCustomPositionHorizontalMargin();
        int GetDesignatorCustomPositionVerticalMargin();
        TPinTextRotationAnchor GetDesignatorCustomRotationAnchor();
        TRotationBy90 GetDesignatorCustomRotationRelative();
        TPinItemMode GetDesignatorFontMode();
        TPinItemMode GetDesignatorPositionMode();
        TPinElectrical GetElectrical();
        TStdLogicState GetFormalType();
        String GetHiddenNetName();
        bool GetIsHidden();
        string GetName();
        uint GetNameCustomColor();
        int GetNameCustomFontID();
        int GetNameCustomPositionHorizontalMargin();
        int GetNameCustomPositionVerticalMargin();
        TPinItemMode GetNameFontMode();
        TPinItemMode GetNamePositionMode();
        TPinTextRotationAnchor GetNameCustomRotationAnchor();
        TRotationBy90 GetNameCustomRotationRelative();
        TRotationBy90 GetOrientation();
        int GetPinLength();
        int GetPinPackageLength();
        bool GetShowDesignator();
        bool GetShowName();
        /// <summary>
        /// The three swap IDs are kept apart as strings: pin, pair, and part-and-pin.
        /// </summary>
        string GetSwapIdPair();
        string GetSwapIdPartAndPartPin();
        string GetSwapIdPin();
        TIeeeSymbol GetSymbolInner();
        TIeeeSymbol GetSymbolInnerEdge();
        /// <summary>
        /// The line width is an Rt_Schematic.TSize rather than an int.
        /// </summary>
        Rt_Schematic.TSize GetSymbolLineWidth();
        TIeeeSymbol GetSymbolOuter();
        TIeeeSymbol GetSymbolOuterEdge();
        bool GetHidePinNameAsFunction();
        void SetHidePinNameAsFunction(bool argValue);
        /// <summary>
        /// Selected and defined functions come back as two separate lists;
        /// ISchDataPinFunctions.CopyFrom copies one list into another.
        /// </summary>
        ISchDataPinFunctions GetSelectedFunctions();
        ISchDataPinFunctions GetDefinedFunctions();
        void SetDefaultValue(string argValue);
        void SetDescription(string argValue);
        void SetDesignator(string argValue);
        void SetDesignatorCustomColor(uint argValue);
        void SetDesignatorCustomFontID(int argValue);
        void SetDesignatorCustomPositionHorizontalMargin(int argValue);
        void SetDesignatorCustomPositionVerticalMargin(int argValue);
        void SetDesignatorFontMode(TPinItemMode argValue);
        void SetDesignatorCustomRotationRelative(TRotationBy90 argValue);
        void SetDesignatorCustomRotationAnchor(TPinTextRotationAnchor argValue);
        void SetDesignatorPositionMode(TPinItemMode argValue);
        void SetElectrical(TPinElectrical argValue);
        void SetFormalType(TStdLogicState argValue);
        void SetHiddenNetName(String argValue);
        void SetIsHidden(bool argValue);
        void SetName(string argValue);
        void SetNameCustomColor(uint argValue);
        void SetNameCustomFontID(int argValue);
        void SetNameCustomPositionHorizontalMargin(int argValue);
        void SetNameCustomPositionVerticalMargin(int argValue);
        void SetNameCustomRotationAnchor(TPinTextRotationAnchor argValue);
        void SetNameCustomRotationRelative(TRotationBy90 argValue);
        void SetNameFontMode(TPinItemMode argValue);
        void SetNamePositionMode(TPinItemMode argValue);
        void SetOrientation(TRotationBy90 argValue);
        void SetPinLength(int argValue);
        void SetPinPackageLength(int argValue);
        void SetShowDesignator(bool argValue);
        void SetShowName(bool argValue);
        void SetSwapIdPair(string argValue);
        void SetSwapIdPartAndPartPin(string argValue);
        void SetSwapIdPin(string argValue);
        void SetSymbolInner(TIeeeSymbol argValue);
        void SetSymbolInnerEdge(TIeeeSymbol argValue);
        void SetSymbolLineWidth(Rt_Schematic.TSize argValue);
        void SetSymbolOuter(TIeeeSymbol argValue);
        void SetSymbolOuterEdge(TIeeeSymbol argValue);
        /// <summary>
        /// The delay is a double, unlike the integer sizes used elsewhere on the pin.
        /// </summary>
        double GetPropagationDelay();
        void SetPropagationDelay(double argValue);
        /// <summary>
        /// Returns only a bool; the connected object's ID is read from ConnectedObjectUniqueId.
        /// </summary>
        bool IsConnectedToAnyObject();
        /// <summary>
        /// SymbolicName and ShowSymbolicNameAsFunction are properties, while HidePinNameAsFunction
        /// uses a Get/Set pair.
        /// </summary>
        string SymbolicName { get; set; }
        bool ShowSymbolicNameAsFunction { get; set; }
        /// <summary>
        /// Returns an rt_basic.TLocation, the same type graphical objects use for their location.
        /// </summary>
        rt_basic.TLocation GetEndLocation();
        /// <summary>
        /// Write-only here, since no GetHandle is declared.
        /// </summary>
        void SetHandle(string argValue);
    }
}
