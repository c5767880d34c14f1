/*
 * Declares int-backed enumerations that are passed across the interop boundary, each paired with a
 * static class whose First and Last constants name its lowest and highest member. It also declares
 * a delegate type for a function that builds an IChangeManager from two projects and update
 * options. Every enum is numbered contiguously from zero with explicit values, so a loop or bounds
 * check from First to Last visits exactly the declared members, and any int inside that range
 * casts to one of them.
 */
namespace RT_Workspace
{
    /// <summary>
    /// Declared with an int base, so values cross interop as 4-byte integers; the explicit numbers
    /// are what the other side sees, so renumbering changes their meaning there.
    /// </summary>
    public enum TAddRemoveParameterOption : int
    {
        eAddRemoveYes = 0,
        eAddRemoveNo = 1,
        eAddRemoveBlankConditional = 2,
        aroReplaceValue = 3,
        aroDontReplaceValue = 4
    }

    public static class TAddRemoveParameterOptionConsts
    {
        /// <summary>
        /// With First 0 and Last 4, a range check First &lt;= v &amp;&amp; v &lt;= Last accepts
        /// five values; appending a member requires moving Last to it.
        /// </summary>
        public const TAddRemoveParameterOption First = TAddRemoveParameterOption.eAddRemoveYes;
        public const TAddRemoveParameterOption Last = TAddRemoveParameterOption.aroDontReplaceValue;
    }

    public enum TChannelRoomNamingStyle : int
    {
        eChannelRoomNamingStyle_FlatNumericWithNames = 0,
        eChannelRoomNamingStyle_FlatAlphaWithNames = 1,
        eChannelRoomNamingStyle_NumericNamePath = 2,
        eChannelRoomNamingStyle_AlphaNamePath = 3,
        eChannelRoomNamingStyle_MixedNamePath = 4,
        OnlyChildSheetName = 5,
        RoomName = 6,
        // Another version's style with no declared style of the same meaning (channels named by their unique item id; part 149).
        E_UniqueItemId = 7,
        // Part 138's style with no declared style of the same meaning.
        ProjectChannelSheet = 8
    }

    public static class TChannelRoomNamingStyleConsts
    {
        public const TChannelRoomNamingStyle First = TChannelRoomNamingStyle.eChannelRoomNamingStyle_FlatNumericWithNames;
        /// <summary>
        /// Last points at ProjectChannelSheet (8), so the range covers nine styles, including the
        /// two appended after RoomName.
        /// </summary>
        public const TChannelRoomNamingStyle Last = TChannelRoomNamingStyle.ProjectChannelSheet;
    }

    public enum TChooseDocumentMode : int
    {
        eChooseDocument_AllOpen = 0,
        eChooseDocument_ProjectDocuments = 1,
        eChooseDocument_ProjectAndDeviceDocuments = 2
    }

    public static class TChooseDocumentModeConsts
    {
        public const TChooseDocumentMode First = TChooseDocumentMode.eChooseDocument_AllOpen;
        public const TChooseDocumentMode Last = TChooseDocumentMode.eChooseDocument_ProjectAndDeviceDocuments;
    }

    public enum TCompilationStage : int
    {
        eCompilationStage_Compiling = 0,
        eCompilationStage_Flattening = 1,
        // Part 086's stage of a violation found when the project is released, after the last.
        eCompilationStage_Release = 2
    }

    public static class TCompilationStageConsts
    {
        public const TCompilationStage First = TCompilationStage.eCompilationStage_Compiling;
        /// <summary>
        /// Last is eCompilationStage_Release (2), so the range spans all three stages, not just
        /// compiling and flattening.
        /// </summary>
        public const TCompilationStage Last = TCompilationStage.eCompilationStage_Release;
    }

    public enum TCompileMode : int
    {
        eCompile_None = 0,
        eCompile_Document = 1,
        eCompile_All = 2,
        eCompile_Smart = 3
    }

    public static class TCompileModeConsts
    {
        public const TCompileMode First = TCompileMode.eCompile_None;
        public const TCompileMode Last = TCompileMode.eCompile_Smart;
    }

    public enum TComponentKind : int
    {
        eComponentKind_Standard = 0,
        eComponentKind_Mechanical = 1,
        eComponentKind_Graphical = 2,
        eComponentKind_NetTie_BOM = 3,
        eComponentKind_NetTie_NoBOM = 4,
        eComponentKind_Standard_NoBOM = 5,
        eComponentKind_Jumper = 6,
        ETK_DiPolarComponent = 7,
        ETK_SwapPartComponent = 8,
        eComponentKind_MultipartPackageEmbedded = 9,
        cPortCmp = 10,
        ePowerPartComponent = 11
    }

    public static class TComponentKindConsts
    {
        public const TComponentKind First = TComponentKind.eComponentKind_Standard;
        /// <summary>
        /// Last is ePowerPartComponent (11), giving twelve kinds numbered 0 to 11.
        /// </summary>
        public const TComponentKind Last = TComponentKind.ePowerPartComponent;
    }

    public enum TConnectionCode : int
    {
        eCC_PinInput = 0,
        eCC_PinIO = 1,
        eCC_PinOutput = 2,
        eCC_PinOpenCollector = 3,
        eCC_PinPassive = 4,
        eCC_PinHiZ = 5,
        eCC_PinOpenEmitter = 6,
        eCC_PinPower = 7,
        eCC_PortInput = 8,
        eCC_PortOutput = 9,
        eCC_PortBidirectional = 10,
        eCC_PortUnspecified = 11,
        eCC_SheetEntryInput = 12,
        eCC_SheetEntryOutput = 13,
        eCC_SheetEntryBidirectional = 14,
        eCC_SheetEntryUnspecified = 15,
        eCC_UnConnected = 16,
        /// <summary>
        /// Its value, 17, equals the count of the eCC members declared before it (0 through 16);
        /// the members after it continue the same sequence.
        /// </summary>
        eConnectionCodesPlusOne = 17,
        cIntraPart = 18,
        cBidirectPart = 19,
        cOutputPart = 20,
        cOpenCollectorPart = 21,
        cPassivePart = 22,
        cHighZPart = 23,
        cOpenEmitterPart = 24,
        cHiZCMosPowerPart = 25,
        cIntraPackage = 26,
        cGeneratePackage = 27,
        cBidirectPackage = 28,
        cUnusedPackage = 29,
        cTriStatePart = 30,
        cPowerPart = 31,
        cBidirPartSignal = 32,
        cUnusedSignal = 33,
        cUnusedPart = 34,
        CC_NoReport = 35,
        // Part 138's code with no declared code of the same meaning (the expansion-to-expansion
        // matrix entry).
        eCC_Expansion = 36,
        // Part 150's code of an emitter pin (139's TPinElectrical.eEmitter).
        eCC_PinEmitter = 37
    }

    public static class TConnectionCodeConsts
    {
        public const TConnectionCode First = TConnectionCode.eCC_PinInput;
        /// <summary>
        /// Last is eCC_PinEmitter (37), so a First to Last loop visits 38 codes, including
        /// eConnectionCodesPlusOne and every code from 18 to 36, not only the eCC codes.
        /// </summary>
        public const TConnectionCode Last = TConnectionCode.eCC_PinEmitter;
    }

    /// <summary>
    /// The return attribute sits before the delegate keyword and applies to its result; when the
    /// delegate is marshaled to or from a native function pointer, the IChangeManager result and
    /// the three reference arguments pass as interface pointers and the bool as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public delegate IChangeManager TCreateChangeManagerFunction(
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IProject Project1,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IProject AProject2,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IUpdateParameterOptions UpdateParamOptions,
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ADisplayCompilationErrors
    );
}
