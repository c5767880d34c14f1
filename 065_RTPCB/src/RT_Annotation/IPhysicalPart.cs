using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_Annotation
{
	/// <summary>
	/// Provides a set of methods and properties that
    /// represent a physical part being annotated.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("5F89827D-9C82-4B2F-B382-B692F2C8D9D5")]
	public interface IPhysicalPart
	{
        /// <summary>
        /// Get the document that contains the physical part
        /// associated with this object.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument GetOwnerDocument();

        /// <summary>
        /// Get the target physical part.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPart GetPhysicalPart();

        /// <summary>
        /// Get the physical part's room name.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRoomName();

        /// <summary>
        /// Get the design item path.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHierarchyPath();

        /// <summary>
        /// Get the physical designator before annotation.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOrigPhysicalDesignator();

        /// <summary>
        /// Get the new logical designator.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNewLogicalDesignator();

        /// <summary>
        /// Get the new logical part id.
        /// </summary>
        /// <returns></returns>
        int GetNewLogicalPartID();

        /// <summary>
        /// Gets whether or not the new physical designator has been targeted.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetNewHasDesignatorRecord();

        /// <summary>
        /// Get the new physical designator.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNewPhysicalDesignator();

        /// <summary>
        /// Sets the new physical designator from unmatched components.
        /// </summary>
        /// <param name="argDesignator">The designator to use.</param>
        void SetNewPhysicalDesignator_Index([In][MarshalAs(UnmanagedType.BStr)] string argDesignator);

        /// <summary>
        /// Sets the new physical designator from the primary item.
        /// </summary>
        /// <param name="argNamingFormat">The naming format to use.</param>
        void SetNewPhysicalDesignator_Channel([In][MarshalAs(UnmanagedType.BStr)] string argNamingFormat);

        /// <summary>
        /// Gets whether the new physical designator has been calculated.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCalculateNewPhysicalDesignator();

        /// <summary>
        ///  Computes a phsyical designator string.
        /// </summary>
        /// <param name="argDesignator">The old designator name.</param>
        /// <param name="argPartID">The part ID</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string CalculateFullDesignator([In][MarshalAs(UnmanagedType.BStr)] string argDesignator, [In] int argPartID);

        /// <summary>
        /// Not in documentation.
        /// </summary>
        void CrossProbe();
    }
}
