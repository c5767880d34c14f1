/*
 * Describes one document parameter: a BSTR name and value, each with a getter and a setter, plus
 * three read-only flags for editable, system and project parameters.
 */
using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    [Guid("96828561-5bc9-4f9c-8097-342483717279")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingDocumentParameter
    {
        bool GetIsEditable();

        bool GetIsSystem();

        bool GetIsProject();


        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        /// <summary>
        /// IDrawingDocument.RemoveParameter removes a parameter by this name.
        /// </summary>
        void SetName([MarshalAs(UnmanagedType.BStr)] string name);


        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue();

        void SetValue([MarshalAs(UnmanagedType.BStr)] string name);
    }
}
