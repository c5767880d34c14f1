using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_Annotation
{
    /// <summary>
    /// The annotation options of one schematic document: whether it is annotated, in which scope
    /// and order, and the index start value and suffix when index control is on.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocumentAnnotationOptions
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetAnnotationEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetAnnotationIndexControlEnabled();
        int GetAnnotationOrder();
        TDocAnnotationScope GetAnnotationScope();
        int GetAnnotationStartValue();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAnnotationSuffix();
        void SetAnnotationEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetAnnotationIndexControlEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetAnnotationOrder(int argValue);
        void SetAnnotationScope(TDocAnnotationScope argValue);
        void SetAnnotationStartValue(int argValue);
        void SetAnnotationSuffix([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
