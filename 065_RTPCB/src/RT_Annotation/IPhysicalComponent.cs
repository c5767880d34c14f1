using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_Annotation
{
    /// <summary>
    /// Provides a set of methods and properties that represent a component being annotated.
    /// This interface replaces the The IPhysicalComponent2 interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("EB425FDA-2B1B-4826-A5BE-B9A317F19BD8")]
    public interface IPhysicalComponent
    {
        /// <summary>
        /// Determines whether the derived physical component
        /// contains the passed physical part.
        /// </summary>
        /// <param name="argPhysicalPart"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsPhysicalPart([In][MarshalAs(UnmanagedType.Interface)] IPhysicalPart argPhysicalPart);

        /// <summary>
        /// Clears the new physical designator in object fields.
        /// </summary>
        void ResetNewPhysicalDesignator();

        /// <summary>
        /// Gets the document owner of this physical component.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument GetOwnerDocument();

        /// <summary>
        /// Returns the GlobaIndex field.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGlobalIndex();

        /// <summary>
        /// Get the Room name.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRoomName();

        /// <summary>
        /// Returns the design item hierarchical path for the component.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHierarchyPath();

        /// <summary>
        /// Gets the design item's owner document name.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOwnerDocumentName();

        /// <summary>
        /// Gets the design item's owner document path.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOwnerDocumentPath();

        /// <summary>
        /// Gets the design's sheet designator path.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSheetDesignator();

        /// <summary>
        /// Gets the physical designator before annotation.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOrigPhysicalDesignator();

        /// <summary>
        /// Returns the new logical designator.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNewLogicalDesignator();

        /// <summary>
        /// Returns whether the new physical designator has a target.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetNewHasDesignatorRecord();

        /// <summary>
        /// Returns whether or not the physical component has been processed.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsInAnnotationScope();

        /// <summary>
        /// Gets the new physical designator. Note that this
        /// is only set if the user targets is the component.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNewPhysicalDesignator();

        /// <summary>
        /// Sets the new physical designator from an incoming, unmatched component.
        /// </summary>
        /// <param name="argDesignator">Newly established physical designator.</param>
        void SetNewPhysicalDesignator_Index([In][MarshalAs(UnmanagedType.BStr)] string argDesignator);

        /// <summary>
        /// Sets the new physical designator from the source component.
        /// </summary>
        /// <param name="argNamingFormat">The channel annotation naming format.</param>
        void SetNewPhysicalDesignator_Channel([In][MarshalAs(UnmanagedType.BStr)] string argNamingFormat);

        /// <summary>
        /// Gets whether the new physical designator has been calculated.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCalculateNewPhysicalDesignator();

        /// <summary>
        /// Sets whether or not the physical component has been processed.
        /// </summary>
        /// <param name="argCalculated">True to mark the component as processed.</param>
        void SetCalculateNewPhysicalDesignator([MarshalAs(UnmanagedType.I1)] bool argCalculated);

        /// <summary>
        /// Gets the number of physical parts this component has.
        /// </summary>
        /// <returns></returns>
        int GetPhysicalPartsCount();

        /// <summary>
        /// Gets the physical part object at the given o index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPhysicalPart GetPhysicalPart(int argIndex);
    }
}
