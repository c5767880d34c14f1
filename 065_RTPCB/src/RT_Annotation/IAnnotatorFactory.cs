/*
 * Declares the COM factory for annotators, physical annotators and sheet lists. A sheet list from
 * CreateSheetList can be passed to CreateAnnotator along with the project and the annotate
 * options.
 */
using System;
using System.Runtime.InteropServices;
using DMObjectInteraction.Interfaces;
using RT_Workspace;

namespace RT_Annotation
{
    /// <summary>
    /// What the workspace manager creates by name from the annotation assembly
    /// (Melnotro.Sch.Annotation.AnnotatorFactory): logical and physical annotators and sheet lists.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnnotatorFactory
    {
        /// <summary>
        /// dmObjectHelper crosses as a raw IUnknown, so the marshaler accepts any COM object there.
        /// boardLevelAnnotation crosses as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnnotator CreateAnnotator([MarshalAs(UnmanagedType.Interface)] IProject project, [MarshalAs(UnmanagedType.Interface)] IAnnotateOptions annotateOptions, [MarshalAs(UnmanagedType.Interface)] ISheetList sheetList, [MarshalAs(UnmanagedType.IUnknown)] object dmObjectHelper, [MarshalAs(UnmanagedType.I1)] bool boardLevelAnnotation);
        /// <summary>
        /// Takes the same raw IUnknown helper as CreateAnnotator plus a cross-probe helper, but no
        /// project, options or sheet list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPhysicalAnnotator CreatePhysicalAnnotator([MarshalAs(UnmanagedType.IUnknown)] object dmObjectHelper, [MarshalAs(UnmanagedType.Interface)] ICrossProbeHelper crossProbeHelper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISheetList CreateSheetList();
    }
}
