/*
 * Exposes a COM object holding an enabled flag, a model type, a new model implementation, and new
 * and original model names, each as a get/set pair. It also has two further queries, IsNull and
 * ModelName.
 */
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    [ComVisible(true)]
    [Guid("7760d81b-42b3-4592-a946-64231e9809c2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICurrentModelChange
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetEnabled();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModelType();

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentImplementation GetNewModel();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNewModelName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOrigModelName();

        /// <summary>
        /// Each setter marks its value [In], so the string, interface or one-byte flag is passed to
        /// the callee and nothing is copied back.
        /// </summary>
        void SetEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetModelType([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetNewModel([In][MarshalAs(UnmanagedType.Interface)] IComponentImplementation argValue);

        void SetNewModelName([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetOrigModelName([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsNull();

        [return: MarshalAs(UnmanagedType.BStr)]
        string ModelName();
    }
}
