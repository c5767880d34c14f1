/*
 * Declares the COM contract of a named-field reader and writer for schematic data. Streams are
 * named by a section and a name. Fields are written through Export_ members and read through
 * Import_ members, and each call takes the value and the field's name. Every schematic field type
 * has its own pair of slots, and the ASCIIOnly and WithDefault forms are further separate slots.
 * ExportToSingleString hands back the written data as one string. Interop binds by vtable
 * position, so member order must not change.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_SchDataModel
{
    /// <summary>
    /// Reader and writer of schematic data streams: named values of each schematic field type, in binary or ASCII form.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchDataSerializer
    {
        /// <summary>
        /// The serializer type comes back as the TSerializerType enum's underlying integer.
        /// </summary>
        TSerializerType GetSerializerType();

        /// <summary>
        /// StartStream and StreamExists take the same section-and-name pair. EndStream takes no
        /// arguments, so nothing ties it to a particular StartStream call.
        /// </summary>
        void StartStream([MarshalAs(UnmanagedType.BStr)] string argSection, [MarshalAs(UnmanagedType.BStr)] string argName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool StreamExists([MarshalAs(UnmanagedType.BStr)] string argSection, [MarshalAs(UnmanagedType.BStr)] string argName);

        void EndStream();

        /// <summary>
        /// Every Export_ member takes the value first and the field name second, both by value.
        /// Strings cross as BSTRs and enums as their underlying integers.
        /// </summary>
        void ExportDistanceFromTop(int argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_Text([MarshalAs(UnmanagedType.BStr)] string argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_ASCIIOnlyFontID(int argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_FontID(int argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_Angle(double argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_ASCIIOnlyLongInt(int argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// Bytes cross as one unsigned byte, colors as an unsigned 32-bit uint, and coordinates as
        /// a signed 32-bit int.
        /// </summary>
        void Export_ASCIIOnlyByte(byte argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_ASCIIOnlyColor(uint argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_ASCIIOnlyCoord(int argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_ASCIIOnlyString([MarshalAs(UnmanagedType.BStr)] string argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// Boolean exports use the one-byte I1 form. Export_Boolean_WithDefault takes no default
        /// argument, unlike its import counterpart.
        /// </summary>
        void Export_Boolean([MarshalAs(UnmanagedType.I1)] bool argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_Boolean_WithDefault([MarshalAs(UnmanagedType.I1)] bool argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_ASCIIOnlyBoolean([MarshalAs(UnmanagedType.I1)] bool argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_Byte(byte argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_Color(uint argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_HarnessSpliceStyle(Rt_Schematic.THarnessSpliceStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_HarnessLayoutConnectionPointStyle(Rt_Schematic.THarnessLayoutConnectionPointStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_HarnessShieldStyle(Rt_Schematic.THarnessShieldStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_HarnessWireLengthType(Rt_Schematic.THarnessWireLengthType argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_HarnessLengthUnit(Rt_Schematic.THarnessLengthUnit argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_Coord(int argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_DisplayMode(byte argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_DisplayUnit(Rt_Schematic.TUnit argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// Export_Long takes a 64-bit long, while Export_LongInt and Export_ShortInt both take a
        /// 32-bit int.
        /// </summary>
        void Export_Long(long argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_DynamicString([MarshalAs(UnmanagedType.BStr)] string argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// The error kind set is passed by reference even though this is an export, so the native
        /// side receives a pointer to the caller's TErrorKindSet.
        /// </summary>
        void Export_ErrorKindSet(ref RT_Workspace.TErrorKindSet argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_HorizontalAlign(Rt_Schematic.THorizontalAlign argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_IeeeSymbol(Rt_Schematic.TIeeeSymbol argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_Instruction(byte argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_LeftRightSide(Rt_Schematic.TLeftRightSide argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_LineShape(Rt_Schematic.TLineShape argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_LineStyle(Rt_Schematic.TLineStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_LongInt(int argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_NoERCSymbol(Rt_Schematic.TNoERCSymbol argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_ParameterKind(Rt_Schematic.TParameterType argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_ParameterReadOnlyState(Rt_Schematic.TParameter_ReadOnlyState argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_ParameterSetStyle(Rt_Schematic.TParameterSetStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_PinElectrical(RT_Workspace.TPinElectrical argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_PortArrowStyle(Rt_Schematic.TPortArrowStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_PortIO(Rt_Schematic.TPortIO argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_PowerObjectStyle(Rt_Schematic.TPowerObjectStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_ReferenceZoneStyle(Rt_Schematic.TSheetReferenceZoneStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_RotationBy90(Rt_Schematic.TRotationBy90 argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_SheetDocumentBorderStyle(Rt_Schematic.TSheetDocumentBorderStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_SheetOrientation(Rt_Schematic.TSheetOrientation argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_ShortInt(int argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_Size(Rt_Schematic.TSize argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_String([MarshalAs(UnmanagedType.BStr)] string argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_TextHorizontalAnchor(Rt_Schematic.TTextHorzAnchor argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_TextJustification(Rt_Schematic.TTextJustification argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Export_TextVerticalAnchor(Rt_Schematic.TTextVertAnchor argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// The byte array has no MarshalAs attribute, so it uses the COM interface default for
        /// arrays, a SAFEARRAY of bytes.
        /// </summary>
        void Export_Binary(byte[] argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// Takes no field name and returns a BSTR, which interop converts to a string and then
        /// frees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToSingleString();

        /// <summary>
        /// Import_ members take the value by ref. C# requires the variable to be assigned before
        /// the call, its value is sent in, and it holds whatever the implementer writes back
        /// afterwards.
        /// </summary>
        void ImportDistanceFromTop(ref int argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// A ref BSTR crosses both ways: the caller's string goes in, and the BSTR handed back
        /// replaces it after the call.
        /// </summary>
        void Import_Text([MarshalAs(UnmanagedType.BStr)] ref string argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_ASCIIOnlyFontID(ref int argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// Unlike the neighbouring imports, this one also returns a one-byte bool alongside the ref
        /// value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FontID(ref int argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_Angle(ref double argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_ASCIIOnlyLongInt(ref int argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_ASCIIOnlyByte(ref byte argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// The default colour is passed by value after the name. Import_Color and
        /// Import_ASCIIOnlyColor take no default.
        /// </summary>
        void Import_ColorWithDefaultValue(ref uint argN, [MarshalAs(UnmanagedType.BStr)] string argName, uint argDefaultValue);

        void Import_ASCIIOnlyColor(ref uint argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_ASCIIOnlyCoord(ref int argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_ASCIIOnlyString([MarshalAs(UnmanagedType.BStr)] ref string argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_Boolean([MarshalAs(UnmanagedType.I1)] ref bool argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// The boolean default is itself passed as a one-byte I1 value, after the name.
        /// </summary>
        void Import_Boolean_WithDefault([MarshalAs(UnmanagedType.I1)] ref bool argN, [MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.I1)] bool argDefault);

        void Import_ASCIIOnlyBoolean([MarshalAs(UnmanagedType.I1)] ref bool argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_Byte(ref byte argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_Color(ref uint argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_HarnessSpliceStyle(ref Rt_Schematic.THarnessSpliceStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_HarnessLayoutConnectionPointStyle(ref Rt_Schematic.THarnessLayoutConnectionPointStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_HarnessShieldStyle(ref Rt_Schematic.THarnessShieldStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_HarnessWireLengthType(ref Rt_Schematic.THarnessWireLengthType argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_HarnessLengthUnit(ref Rt_Schematic.THarnessLengthUnit argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_DisplayMode(ref byte argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// The default unit is the third argument and crosses by value as the TUnit enum's
        /// underlying integer.
        /// </summary>
        void Import_DisplayUnit(ref Rt_Schematic.TUnit argN, [MarshalAs(UnmanagedType.BStr)] string argName, Rt_Schematic.TUnit argDefault);

        void Import_Long(ref long argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_DynamicString([MarshalAs(UnmanagedType.BStr)] ref string argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// Both the target and the default are passed by reference, so the default reaches the
        /// native side as a pointer to the caller's set.
        /// </summary>
        void Import_ErrorKindSet_WithDefault(ref RT_Workspace.TErrorKindSet argN, [MarshalAs(UnmanagedType.BStr)] string argName, ref RT_Workspace.TErrorKindSet argDefault);

        void Import_Coord(ref int argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// This uses out rather than ref, so the caller's variable need not be assigned first and
        /// its prior value is not sent across.
        /// </summary>
        void Import_Coord_WithDefault(out int argN, [MarshalAs(UnmanagedType.BStr)] string argName, int argDefault);

        void Import_HorizontalAlign(ref Rt_Schematic.THorizontalAlign argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_IeeeSymbol(ref Rt_Schematic.TIeeeSymbol argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_Instruction(ref byte argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_LeftRightSide(ref Rt_Schematic.TLeftRightSide argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_LineShape(ref Rt_Schematic.TLineShape argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_LineStyle(ref Rt_Schematic.TLineStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_LongInt(ref int argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_NoERCSymbol(ref Rt_Schematic.TNoERCSymbol argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_ParameterKind(ref Rt_Schematic.TParameterType argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_ParameterReadOnlyState(ref Rt_Schematic.TParameter_ReadOnlyState argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_ParameterSetStyle(ref Rt_Schematic.TParameterSetStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_PinElectrical(ref RT_Workspace.TPinElectrical argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_PortArrowStyle(ref Rt_Schematic.TPortArrowStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_PortIO(ref Rt_Schematic.TPortIO argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_PowerObjectStyle(ref Rt_Schematic.TPowerObjectStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// As with Import_DisplayUnit, the default is a by-value enum placed after the name.
        /// </summary>
        void Import_ReferenceZoneStyle(ref Rt_Schematic.TSheetReferenceZoneStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName, Rt_Schematic.TSheetReferenceZoneStyle argDefault);

        void Import_RotationBy90(ref Rt_Schematic.TRotationBy90 argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_SheetDocumentBorderStyle(ref Rt_Schematic.TSheetDocumentBorderStyle argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_SheetOrientation(ref Rt_Schematic.TSheetOrientation argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_ShortInt(ref int argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_Size(ref Rt_Schematic.TSize argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_String([MarshalAs(UnmanagedType.BStr)] ref string argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// The default string crosses as a separate by-value BSTR after the name.
        /// </summary>
        void Import_String_WithDefault([MarshalAs(UnmanagedType.BStr)] ref string argN, [MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argDefault);

        void Import_TextHorizontalAnchor(ref Rt_Schematic.TTextHorzAnchor argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_TextJustification(ref Rt_Schematic.TTextJustification argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        void Import_TextVerticalAnchor(ref Rt_Schematic.TTextVertAnchor argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// Declared out, so no array goes in. The bytes come back in the default COM interface
        /// array form, a SAFEARRAY.
        /// </summary>
        void Import_Binary(out byte[] argN, [MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// Both switches cross as one-byte bools and return nothing. GetIsBOC, the matching getter,
        /// sits far below among the unattributed members.
        /// </summary>
        void SetIsBOC([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetUseMBCS([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Flush and DoFinalize take and return nothing, so any failure surfaces only as an
        /// exception raised from a failing HRESULT.
        /// </summary>
        void Flush();

        void DoFinalize();

        /// <summary>
        /// These parameters are named value and name rather than argN and argName. Interop binds by
        /// position, so the names do not change the call.
        /// </summary>
        void Export_ASCIIOnlyDouble(double value, [MarshalAs(UnmanagedType.BStr)] string name);

        void Import_ASCIIOnlyDouble(ref double value, [MarshalAs(UnmanagedType.BStr)] string name);
        /// <summary>
        /// From here on the members carry no MarshalAs attributes. Strings take the COM default of
        /// BSTR, and bools take the two-byte VARIANT_BOOL default instead of the one-byte I1 used
        /// above, so the native slots must match these defaults.
        /// </summary>
        void Export_InstructionEx(int argN, string argName);
        /// <summary>
        /// FindFirstStream takes a name, while FindNextStream and FindCloseStream take none, and
        /// both finds return a bool. No search handle passes through these calls.
        /// </summary>
        void FindCloseStream();
        bool FindFirstStream(string argName);
        bool FindNextStream();
        bool GetBreakLongLines();
        bool GetIsBOC();
        /// <summary>
        /// This returns its data through out, so nothing is sent in. Import_StringWithSpaces, by
        /// contrast, takes its string by ref.
        /// </summary>
        void Import_FullLine(out string argData, string argName);
        void Import_InstructionEx(ref int argN, string argName);
        void Import_StringWithSpaces(ref string argN, string argName);
        void Peek_Instruction(ref int argN, string argName);
        /// <summary>
        /// Position, Seek and Size use 32-bit ints, so no offset or size above int.MaxValue can
        /// pass through these slots.
        /// </summary>
        int Position();
        void Seek(int argPosition);
        /// <summary>
        /// SetBreakLongLines and GetBreakLongLines form a getter and setter pair across separate
        /// slots, as do SetIsBOC and GetIsBOC.
        /// </summary>
        void SetBreakLongLines(bool argValue);
        int Size();
    }
}
