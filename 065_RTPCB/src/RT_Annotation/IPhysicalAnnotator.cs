using System;
using System.Runtime.InteropServices;
using RT_Workspace;
using rt_basic;

namespace RT_Annotation
{
    /// <summary>
    /// Provides a set of methods and properties that govern the physical annotation process.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9C385F8E-6A52-47EB-87F3-43DFF01CB02E")]
    public interface IPhysicalAnnotator
    {
        /// <summary>
        /// Performs the initial setup before entering the physical annotation
        /// phase of the workflow process.
        /// </summary>
        /// <param name="argProject">The project to be processed.</param>
        /// <param name="argFocusedDocument">The document that has the focus when the Physical Components Annotator is invoked.</param>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Initialize([In][MarshalAs(UnmanagedType.Interface)] IProject argProject, [In][MarshalAs(UnmanagedType.Interface)] IDocument argFocusedDocument);

        /// <summary>
        /// Performs the initial setup before entering the physical annotation
        /// for each physical part.
        /// </summary>
        void InitializeForOnePart([In][MarshalAs(UnmanagedType.Interface)] IProject argProject,
                                  [In][MarshalAs(UnmanagedType.BStr)] string argLogicalDesignator,
                                  [In][MarshalAs(UnmanagedType.BStr)] string argPhysicalDesignator,
                                  [In][MarshalAs(UnmanagedType.BStr)] string argDocumentName,
                                  [In][MarshalAs(UnmanagedType.BStr)] string argPhysicalSheetName);

        /// <summary>
        /// Performs any required work before the Physical Annotation process begins to run.
        /// </summary>
        /// <param name="argLabel">The Label control that will receive the "annotation is running" message.</param>
        void SetStatusLabel([In][MarshalAs(UnmanagedType.Interface)] IXPLabel argLabel);

        /// <summary>
        /// Rebuilds the physical parts according to the naming scheme that this object currently holds.
        /// </summary>
        void RebuildPhysicalComponents();

        /// <summary>
        /// Increment the physical components global index field.
        /// </summary>
        void SetPhysicalComponentsGlobalIndex();

        /// <summary>
        /// Transfer the stored document annotation options (naming scheme) to the focused sheet and/or the whole project.
        /// </summary>
        void LoadPhysicalDocumentOptions();

        /// <summary>
        /// Store and apply the current naming scheme options to the focused document
        /// and/or the whole project. Also establish stored values that determine
        /// when naming scheme options are in a state where the annotation processes
        /// should commence taking into account physical document changes.
        /// </summary>
        void SavePhysicalDocumentOptions();

        /// <summary>
        /// Set the append annotation string in the Place menu (on the main menu) to use the physical
        /// components' room name.
        /// </summary>
        void SetPhysicalPartsRoomName();

        /// <summary>
        /// Create and update all the logical part, physical compone and physical parts names. Some data
        /// may be stored into queues to be processed once the user approves the proposed changes.
        /// </summary>
        /// <param name="argShowECO">True if proposed changes should be shown in the change order document
        /// once venting of queues is complete.</param>
        /// <returns>True if the function completed successfully.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Finish([MarshalAs(UnmanagedType.I1)] bool argShowECO, [In][MarshalAs(UnmanagedType.Interface)] IChangeManager argChangeManager);

        /// <summary>
        /// Locate a physical component given a set physical attributes.
        /// This function is typically used later on when matching backannotation
        /// records to objects in the system.
        /// </summary>
        /// <param name="argNewLogicalDesignator"></param>
        /// <param name="argNewPhysicalDesignator"></param>
        /// <param name="argPartID"></param>
        /// <param name="argPartCount"></param>
        /// <param name="argPhysicalOwnerDocument"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPhysicalComponent FindPhysicalComponent([In][MarshalAs(UnmanagedType.BStr)] string argNewLogicalDesignator, [In][MarshalAs(UnmanagedType.BStr)] string argNewPhysicalDesignator, int argPartID, int argPartCount, [In][MarshalAs(UnmanagedType.Interface)] IDocument argPhysicalOwnerDocument);

        /// <summary>
        /// Locate a physical component given a physical designator.
        /// </summary>
        /// <param name="argNewPhysicalDesignator"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPhysicalComponent FindPhysicalComponent([In][MarshalAs(UnmanagedType.BStr)] string argNewPhysicalDesignator);

        /// <summary>
        /// Extract the alpha and numeric parts from a designator.
        /// </summary>
        /// <param name="argDesignator"></param>
        /// <param name="argPrefix"></param>
        /// <param name="argIndex"></param>
        void ExtractPrefixAndIndex([MarshalAs(UnmanagedType.BStr)] string argDesignator, [MarshalAs(UnmanagedType.BStr)] ref string argPrefix, [MarshalAs(UnmanagedType.BStr)] ref string argIndex);

        /// <summary>
        /// Get the project that is being physically annotated.
        /// </summary>
        /// <remarks>
        /// Not in documentation.
        /// </remarks>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject GetProject();

        /// <summary>
        /// Get the document currently focused when the annotation interfaces are invoked.
        /// </summary>
        /// <remarks>
        /// Not in documentation.
        /// </remarks>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument GetFocusedDocument();

        /// <summary>
        /// Get the global annotation options.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnnotateOptions GetAnnotateOptions();

        /// <summary>
        /// Retrieve the PCB naming scheme that is currently being used during the annotation phase.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBComponentsNamingScheme GetPCBComponentsNamingScheme();

        /// <summary>
        /// Get the naming scheme that will be used to name back annotation
        /// records as they are brought into the system.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnnotationNamingScheme GetBackAnnotateNamingScheme();

        /// <summary>
        /// Return the number of naming schemes.
        /// </summary>
        /// <returns></returns>
        int GetPhysicalNamingSchemeCount();

        /// <summary>
        /// Return the naming scheme at the given object index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnnotationNamingScheme GetPhysicalNamingScheme(int argIndex);

        /// <summary>
        /// Get the number of physical parts.
        /// </summary>
        /// <returns></returns>
        int GetPhysicalPartsCount();

        /// <summary>
        /// Get the physical part at the given object index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPhysicalPart GetPhysicalPart(int argIndex);

        /// <summary>
        /// Get the number of logical parts that were physically annotated.
        /// </summary>
        /// <returns></returns>
        int GetLogicalPartsCount();

        /// <summary>
        /// Get the logical part that was physically annotated at the given object index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILogicalPart GetLogicalPart(int argIndex);

        /// <summary>
        /// Get the number of physical components that were annotated.
        /// </summary>
        /// <returns></returns>
        int GetPhysicalComponentsCount();

        /// <summary>
        /// Get the physical component at the given object index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPhysicalComponent GetPhysicalComponent(int argIndex);
        
        /// <summary>
        /// Get information about the physical document that contains physical annotation
        /// components.
        /// </summary>
        /// <param name="argDocument">The document to retrieve information about.</param>
        /// <param name="argDocumentOptions">A collection of variables where the document's information will be stored.</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryGetPhysicalDocumentInfo([In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument, [MarshalAs(UnmanagedType.Interface)] ref IDocumentAnnotationOptions argDocumentOptions);



        /// <summary>
        /// Adds a physical document to this annotation process.
        /// </summary>
        /// <param name="argDocument">The physical document to add.</param>
        /// <param name="argDocumentOptions"></param>
        void AddPhysicalDocumentInfo([In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument, [In][MarshalAs(UnmanagedType.Interface)] IDocumentAnnotationOptions argDocumentOptions);

        /// <summary>
        /// Gets the logical documents in the project hierarchy from the
        /// physical document, ordered in hierarchy order that can be
        /// annotated.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISheetList GetOrderedAnnotatableLogicalDocuments();

        /// <summary>
        /// Logical Only Annotation. Generate logical annotations for unchecked designators. Usually used during schematic sheet drawing.
        /// </summary>
        void AnnotateNewLogical(out int argChangeCountFromPrevious, out int argChangeCountFromOriginal);

        /// <summary>
        /// Logical Only Annotation: Annotate the 'Only New' flagged records. This allows finishing the assignment process for the newly added components.
        /// </summary>
        void AnnotateUnlockedLogical(out int argChangeCountFromPrevious, out int argChangeCountFromOriginal);

        /// <summary>
        /// Update logical part designators and part IDs for parts that don't already
        /// have a designator.
        /// </summary>
        /// <param name="argParts"></param>
        /// <param name="argChangeCountFromPrevious"></param>
        /// <param name="argChangeCountFromOriginal"></param>
        void AnnotateForcedLogical([In][MarshalAs(UnmanagedType.Interface)] IInterfaceList argParts, out int argChangeCountFromPrevious, out int argChangeCountFromOriginal);

        /// <summary>
        /// Logical Only Annotation: Reset designators to an unannotated state (generate a logical designator unable to be matched to a physical designator)
        /// </summary>
        void ResetAllLogical(out int argChangeCountFromPrevious, out int argChangeCountFromOriginal);

        /// <summary>
        /// Reset the logical part designator and part ID to '?'.
        /// </summary>
        /// <param name="argParts"></param>
        /// <param name="argChangeCountFromPrevious"></param>
        /// <param name="argChangeCountFromOriginal"></param>
        void ResetForcedLogical([In][MarshalAs(UnmanagedType.Interface)] IInterfaceList argParts, out int argChangeCountFromPrevious, out int argChangeCountFromOriginal);

        /// <summary>
        /// Logical Only Annotation: Reset duplicate designators to an unannotated state
        /// </summary>
        void ResetDuplicateLogical(out int argChangeCountFromPrevious, out int argChangeCountFromOriginal);

        /// <summary>
        /// (For BA) Assign new logical designators to a design item.
        /// </summary>
        /// <param name="argWasIsFilePath"></param>
        /// <param name="argChangeCountFromPrevious"></param>
        /// <param name="argChangeCountFromOriginal"></param>
        void BackAnnotateLogical([In][MarshalAs(UnmanagedType.BStr)] string argWasIsFilePath, out int argChangeCountFromPrevious, out int argChangeCountFromOriginal);
    }
}
