using Basic;
using rt_basic;
using RT_Workspace;
using System;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// RT_PropertiesDataModel namespace
/// </summary>
namespace RT_PropertiesDataModel
{
    /// <summary>
    /// Defines the <see cref="INetProperties" />
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("6FDFA4EA-F536-4637-B258-59C609305421")]
    [ComVisible(true)]
    public interface INetProperties
    {
        /// <summary>
        /// The GetGlobalName
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGlobalName();

        /// <summary>
        /// The GetLocalName
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalName();

        /// <summary>
        /// The IsPowerNet
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPowerNet();

        /// <summary>
        /// The IsHighSpeedNet
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHighSpeedNet();

        /// <summary>
        /// The GetDifferentialPairName
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDifferentialPairName();

        /// <summary>
        /// The GetParameter
        /// </summary>
        /// <param name="argIndex">The argIndex<see cref="int"/></param>
        /// <returns>The <see cref="IParameterProperties"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterProperties GetParameter(int argIndex);

        /// <summary>
        /// The GetParametersCount
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int GetParametersCount();

        /// <summary>
        /// The GetRule
        /// </summary>
        /// <param name="argIndex">The argIndex<see cref="int"/></param>
        /// <returns>The <see cref="IParameterProperties"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterProperties GetRule(int argIndex);

        /// <summary>
        /// The GetRulesCount
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int GetRulesCount();

        /// <summary>
        /// The GetClass
        /// </summary>
        /// <param name="argIndex">The argIndex<see cref="int"/></param>
        /// <returns>The <see cref="IParameterProperties"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterProperties GetClass(int argIndex);

        /// <summary>
        /// The GetClassesCount
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int GetClassesCount();

        /// <summary>
        /// The GetConstraintRule
        /// </summary>
        /// <param name="argIndex">The argIndex<see cref="int"/></param>
        /// <returns>The <see cref="object"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetConstraintRule(int argIndex);

        /// <summary>
        /// The GetConstraintRulesCount
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int GetConstraintRulesCount();

        /// <summary>
        /// The GetConstraintNetClass
        /// </summary>
        /// <param name="argIndex">The argIndex<see cref="int"/></param>
        /// <returns>The <see cref="object"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetConstraintNetClass(int argIndex);

        /// <summary>
        /// The GetConstraintNetClassesCount
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int GetConstraintNetClassesCount();

        /// <summary>
        /// The GetConstraintDiffPair
        /// </summary>
        /// <param name="argIndex">The argIndex<see cref="int"/></param>
        /// <returns>The <see cref="object"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetConstraintDiffPair(int argIndex);

        /// <summary>
        /// The GetConstraintDiffPairsCount
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int GetConstraintDiffPairsCount();

        /// <summary>
        /// The GetConstraintDiffPairClass
        /// </summary>
        /// <param name="argIndex">The argIndex<see cref="int"/></param>
        /// <returns>The <see cref="object"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetConstraintDiffPairClass(int argIndex);

        /// <summary>
        /// The GetConstraintDiffPairClassesCount
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int GetConstraintDiffPairClassesCount();

        /// <summary>
        /// The GetConstraintCleranceMatrixRule
        /// </summary>
        /// <param name="argIndex">The argIndex<see cref="int"/></param>
        /// <returns>The <see cref="object"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetConstraintCleranceMatrixRule(int argIndex);

        /// <summary>
        /// The GetConstraintCleranceMatrixRulesCount
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int GetConstraintCleranceMatrixRulesCount();

        /// <summary>
        /// The AddOrUpdateConstraintRule
        /// </summary>
        /// <param name="argUniqueId">The argUniqueId<see cref="string"/></param>
        /// <param name="argKind">The argKind<see cref="int"/></param>
        /// <param name="argName">The argName<see cref="string"/></param>
        /// <param name="argDescription">The argDescription<see cref="string"/></param>
        /// <param name="argttributes">The argttributes<see cref="string"/></param>
        /// <returns>The <see cref="object"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        object AddOrUpdateConstraintRule(
          [In, MarshalAs(UnmanagedType.BStr)] string argUniqueId,
          int argKind,
          [In, MarshalAs(UnmanagedType.BStr)] string argName,
          [In, MarshalAs(UnmanagedType.BStr)] string argDescription,
          [In, MarshalAs(UnmanagedType.BStr)] string argttributes);

        /// <summary>
        /// The RemoveConstraintRule
        /// </summary>
        /// <param name="argSchConstraint">The argSchConstraint<see cref="object"/></param>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveConstraintRule([In, MarshalAs(UnmanagedType.Interface)] object argSchConstraint);

        /// <summary>
        /// The GetConstraintObjectVisibility
        /// </summary>
        /// <param name="argSchConstraint">The argSchConstraint<see cref="object"/></param>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetConstraintObjectVisibility([In, MarshalAs(UnmanagedType.Interface)] object argSchConstraint);

        /// <summary>
        /// The SetConstraintObjectVisibility
        /// </summary>
        /// <param name="argSchConstraint">The argSchConstraint<see cref="object"/></param>
        /// <param name="argVisible">The argVisible<see cref="bool"/></param>
        void SetConstraintObjectVisibility(
          [In, MarshalAs(UnmanagedType.Interface)] object argSchConstraint,
          [MarshalAs(UnmanagedType.I1)] bool argVisible);

        /// <summary>
        /// The SetConstraintObjectName
        /// </summary>
        /// <param name="argSchConstraintClass">The argSchConstraintClass<see cref="object"/></param>
        /// <param name="argNewName">The argNewName<see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetConstraintObjectName(
          [In, MarshalAs(UnmanagedType.Interface)] object argSchConstraintClass,
          [In, MarshalAs(UnmanagedType.BStr)] string argNewName);

        /// <summary>
        /// The IsConstraintObjectNameValid
        /// </summary>
        /// <param name="argNewName">The argNewName<see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsConstraintObjectNameValid([In, MarshalAs(UnmanagedType.BStr)] string argNewName);

        /// <summary>
        /// The IsLockedByImportToConstraintManager
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsLockedByImportToConstraintManager();

        /// <summary>
        /// The GetNetColor
        /// </summary>
        /// <returns>The <see cref="uint"/></returns>
        uint GetNetColor();

        /// <summary>
        /// The SetNetColor
        /// </summary>
        /// <param name="argNetColorIndex">The argNetColorIndex<see cref="uint"/></param>
        void SetNetColor(uint argNetColorIndex);

        /// <summary>
        /// The SetCustomNetColor
        /// </summary>
        /// <param name="argCustomNetColor">The argCustomNetColor<see cref="uint"/></param>
        void SetCustomNetColor(uint argCustomNetColor);

        /// <summary>
        /// The ClearNetColor
        /// </summary>
        void ClearNetColor();

        /// <summary>
        /// The GetParameterSet
        /// </summary>
        /// <returns>The <see cref="object"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetParameterSet();
    }

    /// <summary>
    /// Defines the <see cref="IParameterProperties" />
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("25BA42D3-FF50-465F-9B79-6E8054E6B4E8")]
    [ComVisible(true)]
    public interface IParameterProperties
    {
        /// <summary>
        /// The GetName
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        /// <summary>
        /// The GetValue
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue();

        /// <summary>
        /// The GetParameter
        /// </summary>
        /// <returns>The <see cref="object"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetParameter();

        /// <summary>
        /// The IsReadOnly
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsReadOnly();

        /// <summary>
        /// The GetParameterSet
        /// </summary>
        /// <returns>The <see cref="object"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetParameterSet();
    }
}

/// <summary>
/// SCHPrint namespace
/// </summary>
namespace TeldeZa
{
    /// <summary>
    /// Defines the SCHPrintArea Values
    /// </summary>
    public enum TSCHPrintArea : byte
    {

        /// <summary>
        /// The enum is declared as byte, so each value occupies a single byte on the COM boundary.
        /// Print the whole design extent when this value is selected. It is also the first value,
        /// 0.
        /// </summary>
        eSCHPrintArea_DesignExtent = 0,

        /// <summary>
        /// When this value is selected, print only the rectangle given by Set_PrintAreaRect. It is
        /// the last value, 1. Adding a value after it requires updating TSCHPrintAreaConsts.Last.
        /// </summary>
        eSCHPrintArea_SpecificArea = 1,

        // The names the schematic print preview (142) reads the areas under: the whole sheet, a
        // custom rectangle.
        ePrintArea_AllCurrentSheet = eSCHPrintArea_DesignExtent,
        ePrintArea_Custom = eSCHPrintArea_SpecificArea,

        // Part 167's area of the whole document, which it turns into the sheet area before the
        // print dialog opens.
        eSCHPrintAreaDocument = 2
    }

    /// <summary>
    /// Defines the TSCHPrintAreaConsts
    /// </summary>
    public static class TSCHPrintAreaConsts
    {
        /// <summary>
        /// This lower bound supports range checks and loops over TSCHPrintArea, for example from
        /// First to Last inclusive, which covers the values 0 to 2.
        /// </summary>
        public const TSCHPrintArea First = TSCHPrintArea.eSCHPrintArea_DesignExtent;
        /// <summary>
        /// This upper bound must name the highest enum member. If a new member is added without
        /// updating it, range checks will reject the new value and loops will skip it.
        /// </summary>
        public const TSCHPrintArea Last = TSCHPrintArea.eSCHPrintAreaDocument;
    }

    /// <summary>
    /// Defines the <see cref="ISCHPrint_OutputGenerator" />
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("AA263530-3639-483E-82EB-358A32C40CAC")]
    [ComVisible(true)]
    public interface ISCHPrint_OutputGenerator
    {
        /// <summary>
        /// The Get_UsePhysicalDocuments
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_UsePhysicalDocuments();
        /// <summary>
        /// The Get_UseActivePhysicalDocument
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_UseActivePhysicalDocument();
        /// <summary>
        /// The Get_ShowNoERC
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ShowNoERC();
        /// <summary>
        /// The Get_StrNoERCSymbolsToShow
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_StrNoERCSymbolsToShow();
        /// <summary>
        /// The Get_ShowParamSet
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ShowParamSet();
        /// <summary>
        /// The Get_ShowProbe
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ShowProbe();
        /// <summary>
        /// The Get_ShowBlanket
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ShowBlanket();
        /// <summary>
        /// The Get_ShowNote
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ShowNote();
        /// <summary>
        /// The Get_ShowNoteCollapsed
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ShowNoteCollapsed();
        /// <summary>
        /// The Get_ExpandDesignator
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ExpandDesignator();
        /// <summary>
        /// The Get_ExpandNetLabel
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ExpandNetLabel();
        /// <summary>
        /// The Get_ExpandPort
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ExpandPort();
        /// <summary>
        /// The Get_ExpandSheetNum
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ExpandSheetNum();
        /// <summary>
        /// The Get_ExpandDocNum
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ExpandDocNum();
        /// <summary>
        /// This getter has no MarshalAs attribute. The enum crosses the boundary as its underlying
        /// byte type, and TCoordRect is returned as a value. Its place between the boolean getters
        /// and the setters fixes its vtable slot, so moving it changes which native method is
        /// called.
        /// </summary>
        TSCHPrintArea Get_PrintArea();
        /// <summary>
        /// The rectangle is only meaningful when Get_PrintArea returns eSCHPrintArea_SpecificArea,
        /// since that is the value that selects a specific area. When the area is DesignExtent, the
        /// values that are read follow no rule shown here.
        /// </summary>
        TCoordRect Get_PrintAreaRect();
        /// <summary>
        /// The Set_UsePhysicalDocuments
        /// </summary>
        /// <param name="argValue">The argValue<see cref="bool"/></param>
        void Set_UsePhysicalDocuments([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Set_UseActivePhysicalDocument
        /// </summary>
        /// <param name="argValue">The argValue<see cref="bool"/></param>
        void Set_UseActivePhysicalDocument([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Set_ShowNoERC
        /// </summary>
        /// <param name="argValue">The argValue<see cref="bool"/></param>
        void Set_ShowNoERC([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Set_StrNoERCSymbolsToShow
        /// </summary>
        /// <param name="argValue">The argValue<see cref="string"/></param>
        void Set_StrNoERCSymbolsToShow([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The Set_ShowParamSet
        /// </summary>
        /// <param name="argValue">The argValue<see cref="bool"/></param>
        void Set_ShowParamSet([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Set_ShowProbe
        /// </summary>
        /// <param name="argValue">The argValue<see cref="bool"/></param>
        void Set_ShowProbe([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Set_ShowBlanket
        /// </summary>
        /// <param name="argValue">The argValue<see cref="bool"/></param>
        void Set_ShowBlanket([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Set_ShowNote
        /// </summary>
        /// <param name="argValue">The argValue<see cref="bool"/></param>
        void Set_ShowNote([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Set_ShowNoteCollapsed
        /// </summary>
        /// <param name="argValue">The argValue<see cref="bool"/></param>
        void Set_ShowNoteCollapsed([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Set_ExpandDesignator
        /// </summary>
        /// <param name="argValue">The argValue<see cref="bool"/></param>
        void Set_ExpandDesignator([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Set_ExpandNetLabel
        /// </summary>
        /// <param name="argValue">The argValue<see cref="bool"/></param>
        void Set_ExpandNetLabel([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Set_ExpandPort
        /// </summary>
        /// <param name="argValue">The argValue<see cref="bool"/></param>
        void Set_ExpandPort([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Set_ExpandSheetNum
        /// </summary>
        /// <param name="argValue">The argValue<see cref="bool"/></param>
        void Set_ExpandSheetNum([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Set_ExpandDocNum
        /// </summary>
        /// <param name="argValue">The argValue<see cref="bool"/></param>
        void Set_ExpandDocNum([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The value must lie between TSCHPrintAreaConsts.First and Last, which are 0 and 2. It is
        /// passed as one byte, so a value cast from outside that range would still be sent
        /// unchanged. Like its getter, this setter's vtable slot comes from its position in the
        /// declaration order.
        /// </summary>
        void Set_PrintArea(TSCHPrintArea argValue);
        /// <summary>
        /// The rectangle is used together with Set_PrintArea(eSCHPrintArea_SpecificArea). It is
        /// passed by value, so changing the caller's copy afterward has no effect on what was sent.
        /// </summary>
        void Set_PrintAreaRect(TCoordRect argValue);
    }

    /// <summary>
    /// Defines the <see cref="ISCHPrint_Outputer" />
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("6DC5F7E4-3552-4E94-A50A-B6E6760320DC")]
    [ComVisible(true)]
    public interface ISCHPrint_Outputer : IOutputer, IDMObject
    {
        /// <summary>
        /// The DM_ObjectAdress
        /// </summary>
        /// <returns>The <see cref="nint"/></returns>
        nint DM_ObjectAdress();
        /// <summary>
        /// The DM_Parameters
        /// </summary>
        /// <param name="argIndex">The argIndex<see cref="int"/></param>
        /// <returns>The <see cref="IParameter"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        /// <summary>
        /// The DM_ParameterCount
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int DM_ParameterCount();
        /// <summary>
        /// The DM_IsInferredObject
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        /// <summary>
        /// The DM_LocationX
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int DM_LocationX();
        /// <summary>
        /// The DM_LocationY
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int DM_LocationY();
        /// <summary>
        /// The DM_GeneralField
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int DM_GeneralField();
        /// <summary>
        /// The DM_LocationString
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LocationString();
        /// <summary>
        /// The DM_LongDescriptorString
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LongDescriptorString();
        /// <summary>
        /// The DM_ShortDescriptorString
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ShortDescriptorString();
        /// <summary>
        /// The DM_ObjectKindString
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindString();
        /// <summary>
        /// The DM_ObjectKindStringForCrossProbe
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindStringForCrossProbe();
        /// <summary>
        /// The DM_PrimaryCrossProbeString
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PrimaryCrossProbeString();
        /// <summary>
        /// The DM_SecondaryCrossProbeString
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SecondaryCrossProbeString();
        /// <summary>
        /// The DM_FullCrossProbeString
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FullCrossProbeString();
        /// <summary>
        /// The DM_ImageIndex
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int DM_ImageIndex();
        /// <summary>
        /// The DM_OwnerDocument
        /// </summary>
        /// <returns>The <see cref="IDocument"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_OwnerDocument();
        /// <summary>
        /// The DM_OwnerDocumentName
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentName();
        /// <summary>
        /// The DM_OwnerDocumentFullPath
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentFullPath();
        /// <summary>
        /// The DM_CurrentSheetInstanceNumber
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int DM_CurrentSheetInstanceNumber();
        /// <summary>
        /// The DM_ValidForNavigation
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ValidForNavigation();
        /// <summary>
        /// The DM_NetIndex_Flat
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int DM_NetIndex_Flat();
        /// <summary>
        /// The DM_NetIndex_Sheet
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int DM_NetIndex_Sheet();
        /// <summary>
        /// The DM_NetIndex_SubNet
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int DM_NetIndex_SubNet();
        /// <summary>
        /// The DM_SheetIndex_Logical
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int DM_SheetIndex_Logical();
        /// <summary>
        /// The DM_SheetIndex_Physical
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int DM_SheetIndex_Physical();
        /// <summary>
        /// The DM_PCBObjectHandle
        /// </summary>
        /// <returns>The <see cref="nint"/></returns>
        nint DM_PCBObjectHandle();
        /// <summary>
        /// The DM_SCHObjectHandle
        /// </summary>
        /// <returns>The <see cref="nint"/></returns>
        nint DM_SCHObjectHandle();
        /// <summary>
        /// The DM_PcbHandle
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();
        /// <summary>
        /// The DM_SchHandle
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();
        /// <summary>
        /// The DM_VHDLEntity
        /// </summary>
        /// <returns>The <see cref="IVHDLEntity"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();
        /// <summary>
        /// The DM_GetVCSProject
        /// </summary>
        /// <returns>The <see cref="object"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();
        /// <summary>
        /// The DM_SetVCSProject
        /// </summary>
        /// <param name="argValue">The argValue<see cref="object"/></param>
        void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The DM_IsFormulaString
        /// </summary>
        /// <param name="argFormula">The argFormula<see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
        /// <summary>
        /// The DM_CalculateParameterValue
        /// </summary>
        /// <param name="argParameter">The argParameter<see cref="IParameter"/></param>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        /// <summary>
        /// The DM_ObjectKind
        /// </summary>
        /// <returns>The <see cref="TWorkspaceObjectId"/></returns>
        TWorkspaceObjectId DM_ObjectKind();
        /// <summary>
        /// The DM_ParameterChangesClear
        /// </summary>
        void DM_ParameterChangesClear();
        /// <summary>
        /// The DM_GetStringParameterValue
        /// </summary>
        /// <param name="argParameterName">The argParameterName<see cref="string"/></param>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
        /// <summary>
        /// The DM_GetParameterByName
        /// </summary>
        /// <param name="argParameterName">The argParameterName<see cref="string"/></param>
        /// <returns>The <see cref="IParameter"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
        /// <summary>
        /// The DM_AddParameterBase
        /// </summary>
        /// <param name="argName">The argName<see cref="string"/></param>
        /// <param name="argValue">The argValue<see cref="string"/></param>
        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The DM_DoCrossProbeBase
        /// </summary>
        void DM_DoCrossProbeBase();
        /// <summary>
        /// The DM_IsDDMObject
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();
        /// <summary>
        /// The DM_IsDDMHarnessObject
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();
        /// <summary>
        /// The DM_BoundingRectangle
        /// </summary>
        /// <returns>The <see cref="TRect"/></returns>
        TRect DM_BoundingRectangle();
        /// <summary>
        /// The DM_BoundingRectangle_Full
        /// </summary>
        /// <returns>The <see cref="TRect"/></returns>
        TRect DM_BoundingRectangle_Full();
        /// <summary>
        /// The DM_BoundingRectangle_Designator
        /// </summary>
        /// <returns>The <see cref="TRect"/></returns>
        TRect DM_BoundingRectangle_Designator();
        /// <summary>
        /// The DM_IsObjectDestroyed
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();
        /// <summary>
        /// The DM_IsPartOfReuseBlock
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();
        /// <summary>
        /// The DM_ViewName
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ViewName();
        /// <summary>
        /// The DM_GeneratorName
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GeneratorName();
        /// <summary>
        /// The DM_EditProperties
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_EditProperties();
        /// <summary>
        /// The DM_Generate_OutputFilesTo
        /// </summary>
        /// <param name="argOutputDirectory">The argOutputDirectory<see cref="string"/></param>
        /// <param name="argParameterOverrides">The argParameterOverrides<see cref="StringBuilder"/></param>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_Generate_OutputFilesTo([MarshalAs(UnmanagedType.BStr)] string argOutputDirectory, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameterOverrides);
        /// <summary>
        /// The DM_Generate_OutputFiles
        /// </summary>
        /// <param name="argGeneratedFilename">The argGeneratedFilename<see cref="StringBuilder"/></param>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_Generate_OutputFiles([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argGeneratedFilename);
        /// <summary>
        /// The DM_SetPrintScale
        /// </summary>
        /// <param name="argPrintScale">The argPrintScale<see cref="double"/></param>
        void DM_SetPrintScale(double argPrintScale);
        /// <summary>
        /// The DM_SetPrintMode
        /// </summary>
        /// <param name="argFitPrintToPage">The argFitPrintToPage<see cref="bool"/></param>
        void DM_SetPrintMode([MarshalAs(UnmanagedType.I1)] bool argFitPrintToPage);
        /// <summary>
        /// The DM_SetDocumentPath
        /// </summary>
        /// <param name="argDocPath">The argDocPath<see cref="string"/></param>
        void DM_SetDocumentPath([MarshalAs(UnmanagedType.BStr)] string argDocPath);
        /// <summary>
        /// The DM_ClearParameters
        /// </summary>
        void DM_ClearParameters();
        /// <summary>
        /// The DM_AddParameter
        /// </summary>
        /// <param name="argName">The argName<see cref="string"/></param>
        /// <param name="argValue">The argValue<see cref="string"/></param>
        void DM_AddParameter([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The DM_DeleteParameter
        /// </summary>
        /// <param name="argIndex">The argIndex<see cref="int"/></param>
        void DM_DeleteParameter(int argIndex);
        /// <summary>
        /// The DM_Generate_Report
        /// </summary>
        /// <param name="argGeneratedFilename">The argGeneratedFilename<see cref="string"/></param>
        /// <param name="argTemplateFilename">The argTemplateFilename<see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_Generate_Report([MarshalAs(UnmanagedType.BStr)] ref string argGeneratedFilename, [MarshalAs(UnmanagedType.BStr)] ref string argTemplateFilename);
        /// <summary>
        /// The DM_Generate_OutputFiles
        /// </summary>
        /// <param name="argGeneratedFilenames">The argGeneratedFilenames<see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_Generate_OutputFiles([MarshalAs(UnmanagedType.BStr)] ref string argGeneratedFilenames);
        /// <summary>
        /// The DM_PredefinedOutput
        /// </summary>
        /// <returns>The <see cref="IPredefinedOutput"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPredefinedOutput DM_PredefinedOutput();
        /// <summary>
        /// The DM_SupportsVariants
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SupportsVariants();
        /// <summary>
        /// The DM_GetState_VariantName
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetState_VariantName();
        /// <summary>
        /// The DM_SetState_VariantName
        /// </summary>
        /// <param name="argValue">The argValue<see cref="string"/></param>
        void DM_SetState_VariantName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The DM_GetDescription
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetDescription();
        /// <summary>
        /// The DM_GetDocumentPath
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetDocumentPath();
        /// <summary>
        /// The DM_GetDocumentKind
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetDocumentKind();
        /// <summary>
        /// The DM_SetViewName
        /// </summary>
        /// <param name="argValue">The argValue<see cref="string"/></param>
        void DM_SetViewName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The DM_SharedConfiguration
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SharedConfiguration();
        /// <summary>
        /// The DM_SetConfigurationLevelVariant
        /// </summary>
        /// <param name="argVariant">The argVariant<see cref="string"/></param>
        void DM_SetConfigurationLevelVariant([MarshalAs(UnmanagedType.BStr)] string argVariant);
        /// <summary>
        /// The DM_ClearConfigurationLevelVariant
        /// </summary>
        void DM_ClearConfigurationLevelVariant();
        /// <summary>
        /// The DM_GetOutputCategory
        /// </summary>
        /// <returns>The <see cref="TOutputCategory"/></returns>
        TOutputCategory DM_GetOutputCategory();
        /// <summary>
        /// The DM_GetViewName
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetViewName();
        /// <summary>
        /// The DM_GetRawDocumentPath
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetRawDocumentPath();
    }
}

namespace RT_SafeInterfaceList
{
    /// <summary>
    /// This is a list of COM interface pointers. The seventeen DoNotUse entries come first and keep
    /// the native layout. Each is followed, in the same order, by a typed counterpart with the
    /// _ISafeInterfaceList suffix, which callers should use. The GUID and the member order must
    /// match the native object exactly, because an IUnknown interface is bound by vtable offset and
    /// not by name.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7C114595-30F9-46EB-96D7-6194112EA06A")]
    [ComVisible(true)]
    public interface ISafeInterfaceList : IInterfaceList
    {
        /// <summary>
        /// These placeholders exist only to fill vtable slots. The interface is IUnknown-based, and
        /// COM interop in .NET does not lay out inherited interface methods in the derived vtable,
        /// so the slots the native object holds for the list's base methods have to be declared
        /// again here, in the same order. The numeric suffix gives the slot position, counting from
        /// 0 after the IUnknown methods. Removing, renaming or reordering any of them shifts every
        /// typed method below onto the wrong native entry.
        /// </summary>
        void DoNotUse_Get_0();
        /// <summary>
        /// This is slot 1. Like every DoNotUse member, it takes no arguments and returns nothing,
        /// so it cannot carry a real call's inputs or result. Use the matching typed method further
        /// down instead.
        /// </summary>
        void DoNotUse_GetCapacity_1();
        /// <summary>
        /// This is slot 2. It is kept only so that later slots stay at their offsets.
        /// </summary>
        void DoNotUse_GetCount_2();
        /// <summary>
        /// This is slot 3. It is kept only so that later slots stay at their offsets.
        /// </summary>
        void DoNotUse_Put_3();
        /// <summary>
        /// This is slot 4. It is kept only so that later slots stay at their offsets.
        /// </summary>
        void DoNotUse_SetCapacity_4();
        /// <summary>
        /// This is slot 5. It is kept only so that later slots stay at their offsets.
        /// </summary>
        void DoNotUse_SetCount_5();
        /// <summary>
        /// This is slot 6. It is kept only so that later slots stay at their offsets.
        /// </summary>
        void DoNotUse_Clear_6();
        /// <summary>
        /// This is slot 7. It is kept only so that later slots stay at their offsets.
        /// </summary>
        void DoNotUse_Delete_7();
        /// <summary>
        /// This is slot 8. It is kept only so that later slots stay at their offsets.
        /// </summary>
        void DoNotUse_Exchange_8();
        /// <summary>
        /// This is slot 9. It is kept only so that later slots stay at their offsets.
        /// </summary>
        void DoNotUse_First_9();
        /// <summary>
        /// This is slot 10. It is kept only so that later slots stay at their offsets.
        /// </summary>
        void DoNotUse_IndexOf_10();
        /// <summary>
        /// This is slot 11. It is kept only so that later slots stay at their offsets.
        /// </summary>
        void DoNotUse_Add_11();
        /// <summary>
        /// This is slot 12. It is kept only so that later slots stay at their offsets.
        /// </summary>
        void DoNotUse_Insert_12();
        /// <summary>
        /// This is slot 13. It is kept only so that later slots stay at their offsets.
        /// </summary>
        void DoNotUse_Last_13();
        /// <summary>
        /// This is slot 14. It is kept only so that later slots stay at their offsets.
        /// </summary>
        void DoNotUse_Remove_14();
        /// <summary>
        /// This is slot 15. It is kept only so that later slots stay at their offsets.
        /// </summary>
        void DoNotUse_Lock_15();
        /// <summary>
        /// This is slot 16, the last placeholder. The first typed method, Get_ISafeInterfaceList,
        /// therefore sits at slot 17. Its position depends on exactly seventeen entries coming
        /// before it here.
        /// </summary>
        void DoNotUse_Unlock_16();

        /// <summary>
        /// The Get_ISafeInterfaceList
        /// </summary>
        /// <param name="argIndex">The argIndex<see cref="int"/></param>
        /// <returns>The <see cref="object"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        object Get_ISafeInterfaceList(int argIndex);

        /// <summary>
        /// The GetCapacity_ISafeInterfaceList
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int GetCapacity_ISafeInterfaceList();

        /// <summary>
        /// The GetCount_ISafeInterfaceList
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        int GetCount_ISafeInterfaceList();

        /// <summary>
        /// The Put_ISafeInterfaceList
        /// </summary>
        /// <param name="argIndex">The argIndex<see cref="int"/></param>
        /// <param name="argItem">The argItem<see cref="object"/></param>
        void Put_ISafeInterfaceList(int argIndex, [In, MarshalAs(UnmanagedType.Interface)] object argItem);

        /// <summary>
        /// The SetCapacity_ISafeInterfaceList
        /// </summary>
        /// <param name="argNewCapacity">The argNewCapacity<see cref="int"/></param>
        void SetCapacity_ISafeInterfaceList(int argNewCapacity);

        /// <summary>
        /// The SetCount_ISafeInterfaceList
        /// </summary>
        /// <param name="argNewCount">The argNewCount<see cref="int"/></param>
        void SetCount_ISafeInterfaceList(int argNewCount);

        /// <summary>
        /// The Clear_ISafeInterfaceList
        /// </summary>
        void Clear_ISafeInterfaceList();

        /// <summary>
        /// The Delete_ISafeInterfaceList
        /// </summary>
        /// <param name="argIndex">The argIndex<see cref="int"/></param>
        void Delete_ISafeInterfaceList(int argIndex);

        /// <summary>
        /// The Exchange_ISafeInterfaceList
        /// </summary>
        /// <param name="argIndex1">The argIndex1<see cref="int"/></param>
        /// <param name="argIndex2">The argIndex2<see cref="int"/></param>
        void Exchange_ISafeInterfaceList(int argIndex1, int argIndex2);

        /// <summary>
        /// The First_ISafeInterfaceList
        /// </summary>
        /// <returns>The <see cref="object"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        object First_ISafeInterfaceList();

        /// <summary>
        /// The IndexOf_ISafeInterfaceList
        /// </summary>
        /// <param name="argItem">The argItem<see cref="object"/></param>
        /// <returns>The <see cref="int"/></returns>
        int IndexOf_ISafeInterfaceList([In, MarshalAs(UnmanagedType.Interface)] object argItem);

        /// <summary>
        /// The Add_ISafeInterfaceList
        /// </summary>
        /// <param name="argItem">The argItem<see cref="object"/></param>
        /// <returns>The <see cref="int"/></returns>
        int Add_ISafeInterfaceList([In, MarshalAs(UnmanagedType.Interface)] object argItem);

        /// <summary>
        /// The Insert_ISafeInterfaceList
        /// </summary>
        /// <param name="argIndex">The argIndex<see cref="int"/></param>
        /// <param name="argItem">The argItem<see cref="object"/></param>
        void Insert_ISafeInterfaceList(int argIndex, [In, MarshalAs(UnmanagedType.Interface)] object argItem);

        /// <summary>
        /// The Last_ISafeInterfaceList
        /// </summary>
        /// <returns>The <see cref="object"/></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        object Last_ISafeInterfaceList();

        /// <summary>
        /// The Remove_ISafeInterfaceList
        /// </summary>
        /// <param name="argItem">The argItem<see cref="object"/></param>
        /// <returns>The <see cref="int"/></returns>
        int Remove_ISafeInterfaceList([In, MarshalAs(UnmanagedType.Interface)] object argItem);

        /// <summary>
        /// The Lock_ISafeInterfaceList
        /// </summary>
        void Lock_ISafeInterfaceList();

        /// <summary>
        /// The Unlock_ISafeInterfaceList
        /// </summary>
        void Unlock_ISafeInterfaceList();
    }

}
