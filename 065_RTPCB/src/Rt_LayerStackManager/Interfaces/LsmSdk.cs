/*
 * Declares the IUnknown-based COM interfaces of the layer stack SDK: drill spans, layers,
 * impedance profiles and a document editor that hands out four sub-editors. ILsmSdkLayer extends
 * IXLibEntity with getters only, and ILsmSdkLayer2 adds its parent stack, position and
 * getter/setter pairs for editable properties. Booleans are marshalled as one byte and strings as
 * BSTR. Because binding is by vtable slot, each interface's declared order is part of the
 * contract.
 */
using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using Basic;
using RT_PCB;
using RT_GenericInterface;
using RT_Database;
using RT_XLibrariesInterfaces;

namespace Rt_LayerStackManager.Interfaces

{
    /// <summary>
    /// A span carries a BSTR id, separate custom and automatic names, a TLsmSdkDrillSpanType and a
    /// one-byte symmetry flag.
    /// </summary>
    [ComVisible(true)]
    [Guid("C369B638-0506-4539-BC63-1C2C05727D98")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILsmSdkDrillSpan
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Id();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_CustomName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AutoName();

        TLsmSdkDrillSpanType GetState_Type();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSymmetric();
    }

    /// <summary>
    /// COM interop does not place base-interface methods in a derived IUnknown interface's vtable,
    /// so the first thirteen members repeat ILsmSdkLayer's declarations in the same order. Changing
    /// ILsmSdkLayer without mirroring it here shifts every later slot.
    /// </summary>
    [ComVisible(true)]
    [Guid("996EA043-94F0-44B2-A061-6760F1CD88FE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILsmSdkLayer2 : ILsmSdkLayer
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Id();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TypeId();

        int GetState_RevisionId();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Source();

        [return: MarshalAs(UnmanagedType.Interface)]
        IXLibEntityReference GetState_Reference();

        [return: MarshalAs(UnmanagedType.Interface)]
        IXLibTypeMetadata GetState_TypeMetadata();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DisplayName();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsReadOnly();

        [return: MarshalAs(UnmanagedType.Interface)]
        IXLibReadOnlyDictionaryByString GetState_Properties();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_CategoryId();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEnabled();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HasPrimitives();

        /// <summary>
        /// Members new to this interface start here; ParentStack and PositionInStack have no
        /// setter, so a layer's stack and position cannot be changed through it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkLayerStack GetState_ParentStack();

        /// <summary>
        /// Each setter takes the type its getter returns; for Name and IsEnabled the getter sits in
        /// the repeated block above rather than next to the setter.
        /// </summary>
        void SetState_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Note();

        void SetState_Note([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Comment();

        void SetState_Comment([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_IsEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_MaterialName();

        void SetState_MaterialName([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        TLsmSdkLengthValue GetState_Thickness();

        void SetState_Thickness([In] TLsmSdkLengthValue argValue);

        /// <summary>
        /// Dielectric constant and loss tangent use TLsmSdkNullableDouble rather than a plain
        /// double, while lengths such as coverlay expansion and pullback distance use
        /// TLsmSdkLengthValue.
        /// </summary>
        TLsmSdkNullableDouble GetState_DielectricConstant();
        
        void SetState_DielectricConstant([In] TLsmSdkNullableDouble argValue);

        TLsmSdkNullableDouble GetState_LossTangent();
        
        void SetState_LossTangent([In] TLsmSdkNullableDouble argValue);

        TLsmSdkLengthValue GetState_CoverlayExpansion();
        
        void SetState_CoverlayExpansion([In] TLsmSdkLengthValue argValue);

        TLsmSdkLengthValue GetState_PullbackDistance();
        
        void SetState_PullbackDistance([In] TLsmSdkLengthValue argValue);

        TLsmSdkCopperOrientation GetState_CopperOrientation();
        
        void SetState_CopperOrientation([In] TLsmSdkCopperOrientation argValue);

        TLsmSdkComponentPlacement GetState_ComponentPlacement();
        
        void SetState_ComponentPlacement([In] TLsmSdkComponentPlacement argValue);

        int GetState_PositionInStack();

        /// <summary>
        /// Weight is a TLsmSdkMassValue here, whereas ILayerInfo.GetState_Weight returns a BSTR
        /// string.
        /// </summary>
        TLsmSdkMassValue GetState_Weight();

        void SetState_Weight([In] TLsmSdkMassValue argValue);
    }

    /// <summary>
    /// Getter-only layer view on top of IXLibEntity; any change to these members or their order
    /// must also be made in the repeated block at the top of ILsmSdkLayer2.
    /// </summary>
    [ComVisible(true)]
    [Guid("69EAEB21-B5F5-420D-BC51-6475378F9889")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILsmSdkLayer : IXLibEntity
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Id();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TypeId();

        int GetState_RevisionId();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Source();

        [return: MarshalAs(UnmanagedType.Interface)]
        IXLibEntityReference GetState_Reference();

        [return: MarshalAs(UnmanagedType.Interface)]
        IXLibTypeMetadata GetState_TypeMetadata();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DisplayName();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsReadOnly();

        [return: MarshalAs(UnmanagedType.Interface)]
        IXLibReadOnlyDictionaryByString GetState_Properties();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_CategoryId();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEnabled();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HasPrimitives();
    }

    /// <summary>
    /// The impedance target is a plain double whose unit is given only by the _ohm suffix, and the
    /// tolerance is a separate double percentage.
    /// </summary>
    [ComVisible(true)]
    [Guid("6C19AB67-DC8A-4C4E-A486-F6DC475E3A4B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILsmSdkImpedanceProfile
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Id();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_CustomName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AutoName();

        TLsmSdkImpedanceProfileType GetState_Type();

        double GetState_Impedance_ohm();

        double GetState_TolerancePercent();
    }

    /// <summary>
    /// Each of the four getters returns its own editor interface pointer;
    /// ILayerStackDocument.GetDocumentEditor is where this editor is obtained.
    /// </summary>
    [ComVisible(true)]
    [Guid("0D4F8CCD-CDA1-48FE-8BE0-106669ECB2F3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILsmSdkDocumentEditor
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkStackupEditor GetStackupEditor();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkLayerStackEditor GetLayerStackEditor();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkLayerEditor GetLayerEditor();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkViaSpanEditor GetViaSpanEditor();
    }
} // Rt_LayerStackManager.Interfaces
