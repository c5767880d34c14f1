/*
 * Declares the COM view of a converter for special strings. Its names are listed by calling
 * FirstSpecialStringName and then NextSpecialStringName. Text is converted against a primitive,
 * and static values are pushed and popped per special string. Caches and forbidden parameter lists
 * are attached with Add calls and detached with argument-free Remove calls.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    [Guid("81BD3F50-7D49-4835-968D-CC5E6D9D46A2")]
    public interface IPCB_SpecialStringConverter
    {
        IntPtr I_ObjectAddress();
        string FirstSpecialStringName();
        string NextSpecialStringName();
        /// <summary>
        /// Both Convert overloads report success as a one-byte bool and return the text through the
        /// out parameter. The second overload adds argWholeString.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Convert([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, [In] string argString, out string argConvertedString);
        /// <summary>
        /// Push and Pop are both keyed by the special string name, so each pushed value is later
        /// undone by a Pop for the same name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PushStaticStringValue([In] string argSpecialString, [In] string argNewValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PopStaticStringValue([In] string argSpecialString);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Convert([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, [In] string argString, [MarshalAs(UnmanagedType.I1)] bool argWholeString, out string argConvertedString);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsVCSRevisionSpecialString([In, MarshalAs(UnmanagedType.BStr)] string argString);
        /// <summary>
        /// The board whose special strings are wanted is passed in, and the strings come back as an
        /// IPCB_WideStrings collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WideStrings GetBoardSpecificSpecialStrings([In][MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        void AddSpecialStringConverterCache([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argData);
        void RemoveSpecialStringConverterCache();
        void AddForbiddenParamList([In][MarshalAs(UnmanagedType.Interface)] IPCB_ParameterList argData);
        void RemoveForbiddenParamList();
    }
}
