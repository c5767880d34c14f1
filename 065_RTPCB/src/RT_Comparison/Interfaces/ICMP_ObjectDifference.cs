using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces {

	/// <summary>
	/// COM interface for object differences.
	/// </summary>
	[Guid("88A46B2F-8B1B-407E-BA4C-F93FD03DDD2D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface ICMP_ObjectDifference : ICMP_Difference
	{
		/// <summary>Gets the ID of the difference.</summary>
		uint GetId();
		/// <summary>Gets the name.</summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetName();
		/// <summary>Sets the name.</summary>
		void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		/// <summary>Gets the display text.</summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetDisplayText();
		/// <summary>Sets the display text.</summary>
		void SetDisplayText([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		/// <summary>Copies from another difference.</summary>
		void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] ICMP_Difference argSourceDifference);
		/// <summary>Gets the tag.</summary>
		[return: MarshalAs(UnmanagedType.Interface)] object GetTag();
		/// <summary>Sets the tag.</summary>
		void SetTag([In, MarshalAs(UnmanagedType.Interface)] object argTag);
		/// <summary>Gets the handle of the difference.</summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetHandle();
		/// <summary>Sets the handle of the difference.</summary>
		void SetHandle([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		/// <summary>Gets the object kind string.</summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetObjectKind();
		/// <summary>Sets the object kind string.</summary>
		void SetObjectKind([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		/// <summary>Gets the object group string.</summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetObjectGroup();
		/// <summary>Sets the object group string.</summary>
		void SetObjectGroup([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		/// <summary>Gets the kind of changes for this object.</summary>
		TCMP_ChangesKind GetChangesKind();
		/// <summary>Sets the kind of changes for this object.</summary>
		void SetChangesKind(TCMP_ChangesKind argValue);
		/// <summary>Gets a property difference by index.</summary>
		[return: MarshalAs(UnmanagedType.Interface)] ICMP_PropertyDifference GetPropertyDifference(int argIndex);
		/// <summary>Gets the count of property differences.</summary>
		int GetPropertyDifferenceCount();
		/// <summary>Adds a property difference.</summary>
		void AddPropertyDifference([In, MarshalAs(UnmanagedType.Interface)] ICMP_PropertyDifference argDifference);
		/// <summary>Adds a new property difference of the specified kind.</summary>
		[return: MarshalAs(UnmanagedType.Interface)] ICMP_PropertyDifference AddNewPropertyDifference(TCMP_PropertyDifferenceKind argKind);
		/// <summary>Deletes a property difference by index.</summary>
		void DeletePropertyDifference(int argIndex);
		/// <summary>Clears all property differences.</summary>
		void ClearPropertyDifferences();
		/// <summary>Gets a property value by index.</summary>
		[return: MarshalAs(UnmanagedType.Interface)] ICMP_PropertyValue GetPropertyValue(int argIndex);
		/// <summary>Gets the count of property values.</summary>
		int GetPropertyValueCount();
		/// <summary>Adds a property value.</summary>
		void AddPropertyValue([In, MarshalAs(UnmanagedType.Interface)] ICMP_PropertyValue argValue);
		/// <summary>Adds a new property value.</summary>
		[return: MarshalAs(UnmanagedType.Interface)] ICMP_PropertyValue AddNewPropertyValue();
		/// <summary>Deletes a property value by index.</summary>
		void DeletePropertyValue(int argIndex);
		/// <summary>Clears all property values.</summary>
		void ClearPropertyValues();
		/// <summary>Gets the old object.</summary>
		[return: MarshalAs(UnmanagedType.Interface)] object GetOldObject();
		/// <summary>Sets the old object.</summary>
		void SetOldObject([In, MarshalAs(UnmanagedType.Interface)] object argValue);
		/// <summary>Gets the new object.</summary>
		[return: MarshalAs(UnmanagedType.Interface)] object GetNewObject();
		/// <summary>Sets the new object.</summary>
		void SetNewObject([In, MarshalAs(UnmanagedType.Interface)] object argValue);
		/// <summary>Gets the old layer ID.</summary>
		int GetOldLayerId();
		/// <summary>Sets the old layer ID.</summary>
		void SetOldLayerId(int argValue);
		/// <summary>Gets the new layer ID.</summary>
		int GetNewLayerId();
		/// <summary>Sets the new layer ID.</summary>
		void SetNewLayerId(int argValue);
		/// <summary>Gets the old net name.</summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetOldNetName();
		/// <summary>Sets the old net name.</summary>
		void SetOldNetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		/// <summary>Gets the new net name.</summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetNewNetName();
		/// <summary>Sets the new net name.</summary>
		void SetNewNetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		/// <summary>Expands nested object differences.</summary>
		[return: MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifferenceList ExpandObjectDifferences([MarshalAs(UnmanagedType.I1)] bool argRecursive);
		/// <summary>Expands object differences with callback filtering.</summary>
		[return: MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifferenceList ExpandObjectDifferencesWithCallback([In, MarshalAs(UnmanagedType.Interface)] ICMP_NeedExpandObjectDiffCallback argNeedExpandCallback);
		/// <summary>Removes a difference.</summary>
		[return: MarshalAs(UnmanagedType.I1)] bool RemoveDifference(uint argDifferenceId);
		/// <summary>Gets the metadata.</summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetMetadata();
		/// <summary>Sets the metadata.</summary>
		void SetMetadata([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		/// <summary>Gets the apply priority.</summary>
		int GetApplyPriority();
		/// <summary>Sets the apply priority.</summary>
		void SetApplyPriority(int argValue);
	}

} //End of namespace RT_Comparison.Interfaces
