/*
 * Declares COM interfaces that expose a modification and its object-change variant to native code,
 * plus a two-valued level enum and its bounds. Both interfaces derive from IUnknown only, so
 * callers bind by vtable slot, and declaration order fixes each slot. IModification_ChangeObject
 * repeats every IModification2 member in the same order and then appends two object getters. The
 * level constants give the first and last enum values for range checks or loops.
 */
using System;
using System.Runtime.InteropServices;

using RT_Workspace;
using static RT_Workspace.TModificationStatus;

namespace Changes.Interfaces
{
	/// <summary>
	/// The GUID is the interface ID a native caller passes to QueryInterface, and
	/// InterfaceIsIUnknown means no IDispatch. Slots therefore start right after the three IUnknown
	/// methods and follow this declaration order exactly.
	/// </summary>
	[ComVisible(true),
	   Guid("D7AB3C2A-03EC-442A-B4A6-868B0E60B1E6"),
	   InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IModification2:  RT_Workspace.IModification
	{
		// Current reference to owner document. It can become invalid (physically destroyed) after calling IDM_Document.Close method.
		[return: MarshalAs(UnmanagedType.Interface)] IDocument     GetOwnerDocument();
		[return: MarshalAs(UnmanagedType.Interface)] IDocument     GetTargetDocument();
		TModificationStatus GetStatus();
		void SetStatus(TModificationStatus argValue);
		TModificationKind GetModificationKind();
		void SetModificationKind(TModificationKind argValue);
		/// <summary>
		/// I1 marshals the bool as one byte, so the native side must use a one-byte boolean rather
		/// than a four-byte BOOL.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool         GetEnabled();
		void SetEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		// Use it for temporary modification. It changes color of the modification
		[return: MarshalAs(UnmanagedType.I1)] bool         GetUsed();
		// Use it for temporary modification. It changes color of the modification
		void SetUsed([MarshalAs(UnmanagedType.I1)] bool argValue);  
		// image index in Modification List.
		int ImageIndex();   
		/// <summary>
		/// The In attribute marshals argRefObject only into the call, and changes to the reference
		/// are not copied back.
		/// </summary>
		void LoadDocument(TECO_Mode argMode, [MarshalAs(UnmanagedType.Interface), In] IDMObject argRefObject);
		/// <summary>
		/// These methods still hold vtable positions between LoadDocument and ECO_Action. Removing
		/// or reordering them would shift every later slot, so calls would reach the wrong native
		/// method.
		/// </summary>
		void DoNotUse_GetState_ModificationDetails_12();
		void DoNotUse_GetState_AffectedDocumentDescriptorString_13();
		void DoNotUse_GetState_VerbString_14();
		void DoNotUse_GetState_AffectedObjectDescriptorString_15();
		void DoNotUse_GetState_DirectionDescriptorString_16();
		[return: MarshalAs(UnmanagedType.I1)] bool     ECO_Action(TECO_Mode argMode);
		[return: MarshalAs(UnmanagedType.Interface)] IDMObject     GetState_CrossProbeObject1();
		[return: MarshalAs(UnmanagedType.Interface)] IDMObject     GetState_CrossProbeObject2();
		[return: MarshalAs(UnmanagedType.Interface)] IDMObject     GetState_CrossProbeObject3();
		void DoNotUse_GetState_CrossProbeDescriptor1_21();
		void DoNotUse_GetState_CrossProbeDescriptor2_22();
		void DoNotUse_GetState_CrossProbeDescriptor3_23();
		// returns adress of IDM_Object model assigned to the modification.
		nint     DM_ObjectAdress();
		// Use it for clustering
		nint     GetLinkNode();
		void SetLinkNode(nint argValue);
		/// <summary>
		/// BStr makes the marshaler turn the returned BSTR into a managed string and free the
		/// native buffer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] string     GetErrorMessage();
		[return: MarshalAs(UnmanagedType.BStr)] string      GetModificationDetails();
		[return: MarshalAs(UnmanagedType.BStr)] string      GetAffectedDocumentDescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)] string      GetVerbString();
		[return: MarshalAs(UnmanagedType.BStr)] string      GetAffectedObjectDescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)] string      GetDirectionDescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)] string      GetCrossProbeDescriptor1();
		[return: MarshalAs(UnmanagedType.BStr)] string      GetCrossProbeDescriptor2();
		[return: MarshalAs(UnmanagedType.BStr)] string      GetCrossProbeDescriptor3();
	}

	[ComVisible(true),
	   Guid("99F19508-1F1E-42DC-BA5D-4B861FF66B52"),
	   InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IModification_ChangeObject : IModification2, RT_Workspace.IModification
	{
		[return: MarshalAs(UnmanagedType.Interface)] new IDocument     GetOwnerDocument();
		[return: MarshalAs(UnmanagedType.Interface)] new IDocument     GetTargetDocument();
		new TModificationStatus GetStatus();
		new void SetStatus(TModificationStatus argValue);
		new TModificationKind GetModificationKind();
		new void SetModificationKind(TModificationKind argValue);
		[return: MarshalAs(UnmanagedType.I1)] new bool         GetEnabled();
		new void SetEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)] new bool         GetUsed();
		new void SetUsed([MarshalAs(UnmanagedType.I1)] bool argValue);
		new int ImageIndex();
		new void LoadDocument(TECO_Mode argMode, [MarshalAs(UnmanagedType.Interface), In] IDMObject argRefObject);
		new void DoNotUse_GetState_ModificationDetails_12();
		new void DoNotUse_GetState_AffectedDocumentDescriptorString_13();
		new void DoNotUse_GetState_VerbString_14();
		new void DoNotUse_GetState_AffectedObjectDescriptorString_15();
		new void DoNotUse_GetState_DirectionDescriptorString_16();
		[return: MarshalAs(UnmanagedType.I1)] new bool     ECO_Action(TECO_Mode argMode);
		[return: MarshalAs(UnmanagedType.Interface)] new IDMObject     GetState_CrossProbeObject1();
		[return: MarshalAs(UnmanagedType.Interface)] new IDMObject     GetState_CrossProbeObject2();
		[return: MarshalAs(UnmanagedType.Interface)] new IDMObject     GetState_CrossProbeObject3();
		new void DoNotUse_GetState_CrossProbeDescriptor1_21();
		new void DoNotUse_GetState_CrossProbeDescriptor2_22();
		new void DoNotUse_GetState_CrossProbeDescriptor3_23();
		new nint     DM_ObjectAdress();
		new nint     GetLinkNode();
		new void SetLinkNode(nint argValue);
		[return: MarshalAs(UnmanagedType.BStr)] new string     GetErrorMessage();
		[return: MarshalAs(UnmanagedType.BStr)] new string      GetModificationDetails();
		[return: MarshalAs(UnmanagedType.BStr)] new string      GetAffectedDocumentDescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)] new string      GetVerbString();
		[return: MarshalAs(UnmanagedType.BStr)] new string      GetAffectedObjectDescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)] new string      GetDirectionDescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)] new string      GetCrossProbeDescriptor1();
		[return: MarshalAs(UnmanagedType.BStr)] new string      GetCrossProbeDescriptor2();
		[return: MarshalAs(UnmanagedType.BStr)] new string      GetCrossProbeDescriptor3();
		/// <summary>
		/// These two slots come after all the repeated ones, so anything new must be added after
		/// them to keep earlier offsets stable.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] IDMObject     GetObjectToChange();
		[return: MarshalAs(UnmanagedType.Interface)] IDMObject     GetReferenceObject();
	}  

	/// <summary>
	/// A byte base keeps each value one byte wide, and only 0 and 1 are defined.
	/// </summary>
	public enum TModificationLevel : byte
    {
        eModificationLevel_Off = 0,
        eModificationLevel_On = 1,
    }
    
    /// <summary>
    /// A loop from First to Last visits Off (0) and then On (1). Adding a level means moving Last,
    /// or range checks will miss it.
    /// </summary>
    public static class TModificationLevelConsts
    {
    	public const TModificationLevel First = TModificationLevel.eModificationLevel_Off;
    	public const TModificationLevel Last = TModificationLevel.eModificationLevel_On;
    }
}
