using System;
using System.Runtime.InteropServices;

namespace RT_Annotation
{
    /// <summary>
    /// The logical annotation of a project's sheets the annotator factory makes: annotate the parts,
    /// reset the designators (all, or the invalid and duplicate ones), apply a was-is file.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnnotator
    {
        void AnnotateParts();
        void ResetDesignators();
        void ResetInvalid();
        void ProcessWasIsFile([MarshalAs(UnmanagedType.BStr)] string wasIsFile);
    }
}
