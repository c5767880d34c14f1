/*
 * Declares the managed side of a COM contract for comparing PCB data. It contains three
 * IUnknown-based interfaces for text, track and via primitives, plus the enums and sequential
 * structs they and their callers exchange. Every interface carries a fixed GUID and is called
 * through its vtable, so the order of declared methods, not their names, decides which native
 * entry each call reaches. Strings cross as BSTRs, booleans as single bytes, object references as
 * interface pointers, and points and rectangles by value as packed doubles. Each enum has a
 * companion static class whose First and Last constants bound its value range.
 */
namespace RT_Comparison.Interfaces
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Text primitive. The first 29 methods, GetHandle through GetDescription, are declared in the
    /// same order on ICMP_Track and ICMP_Via. .NET builds an IUnknown-based COM interface's vtable
    /// only from members declared on that interface itself, so each derived interface lists them
    /// again. Inserting, removing or reordering any of them shifts every later slot.
    /// </summary>
    [ComVisibleAttribute(true)]
    [GuidAttribute("1CEB41A0-F18A-42A1-833C-C5C1A04EAB70")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_Text : RT_Comparison.Interfaces.ICMP_Primitive, RT_Comparison.Interfaces.ICMP_PCBObject, RT_Comparison.Interfaces.ICMP_Object
    {
        
        /// <summary>
        /// Returned as a COM BSTR; the marshaler builds a managed string from it and releases the
        /// native copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHandle();
        
        /// <summary>
        /// [In] limits marshaling to the caller-to-callee direction, so nothing done to the string
        /// on the native side is copied back.
        /// </summary>
        void SetHandle([In()] [MarshalAs(UnmanagedType.BStr)] string argValue);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetObjectKind();

        /// <summary>
        /// Comes back as a COM interface pointer wrapped for managed use; a null pointer arrives as
        /// null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Object GetParentObject();
        
        /// <summary>
        /// Pointer-sized value passed through with no marshaling, so it is 4 bytes in a 32-bit
        /// process and 8 bytes in a 64-bit one.
        /// </summary>
        System.IntPtr GetTag();
        
        void SetTag(System.IntPtr argValue);
        
        void SetParentObject([In()] [MarshalAs(UnmanagedType.Interface)] RT_Comparison.Interfaces.ICMP_Object argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Object GetTopParent();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Object Clone();

        void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] RT_Comparison.Interfaces.ICMP_Object argSourceObject);
        
        /// <summary>
        /// 64-bit unsigned value returned directly, with no conversion.
        /// </summary>
        ulong GetId();
        
        /// <summary>
        /// TCMP_Point is blittable, holding only two doubles, so it is returned by value with no
        /// conversion and its 16-byte layout has to match the native struct.
        /// </summary>
        RT_Comparison.Interfaces.TCMP_Point GetLocation();
        
        void SetLocation([In()] RT_Comparison.Interfaces.TCMP_Point argValue);
        
        double GetRotation();
        
        void SetRotation(double argValue);
        
        /// <summary>
        /// UnmanagedType.I1 makes the bool a single byte instead of the wider default interop bool;
        /// without it the two sides would disagree on the value's size.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetVisible();
        
        void SetVisible([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Net GetNet();

        void SetNet([In()] [MarshalAs(UnmanagedType.Interface)] RT_Comparison.Interfaces.ICMP_Net argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Layer GetStartLayer();

        void SetStartLayer([In()] [MarshalAs(UnmanagedType.Interface)] RT_Comparison.Interfaces.ICMP_Layer argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Layer GetEndLayer();

        void SetEndLayer([In()] [MarshalAs(UnmanagedType.Interface)] RT_Comparison.Interfaces.ICMP_Layer argValue);
        
        /// <summary>
        /// The point pair and the rotation pair below take and return plain values, TCMP_Point and
        /// double, so no interface pointers or strings cross in these four calls.
        /// </summary>
        RT_Comparison.Interfaces.TCMP_Point GetWorldPoint([In()] RT_Comparison.Interfaces.TCMP_Point argLocalPoint);
        
        RT_Comparison.Interfaces.TCMP_Point GetLocalPoint([In()] RT_Comparison.Interfaces.TCMP_Point argWorldPoint);
        
        double GetWorldRotation([In()] double argLocalRotation);
        
        double GetLocalRotation([In()] double argWorldRotation);
        
        /// <summary>
        /// Returned by value as four doubles, 32 bytes.
        /// </summary>
        RT_Comparison.Interfaces.TCMP_Rect GetBoundingRect();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
        
        /// <summary>
        /// GetStr, SetStr, GetHeight and SetHeight follow the shared block and are the only
        /// text-specific slots. New text members can only be appended after SetHeight without
        /// moving existing entries.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStr();
        
        void SetStr([In()] [MarshalAs(UnmanagedType.BStr)] string argValue);
        
        double GetHeight();
        
        void SetHeight([In()] double argValue);
    }

    /// <summary>
    /// Track primitive with the same 29 shared methods as ICMP_Text, followed by a single
    /// GetGeometry slot in place of the text accessors.
    /// </summary>
    [ComVisibleAttribute(true)]
    [GuidAttribute("831C5A21-F31A-432A-910C-68D0541F2713")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_Track : RT_Comparison.Interfaces.ICMP_Primitive, RT_Comparison.Interfaces.ICMP_PCBObject, RT_Comparison.Interfaces.ICMP_Object
    {
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHandle();
        
        void SetHandle([In()] [MarshalAs(UnmanagedType.BStr)] string argValue);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetObjectKind();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Object GetParentObject();
        
        System.IntPtr GetTag();
        
        void SetTag(System.IntPtr argValue);
        
        void SetParentObject([In()] [MarshalAs(UnmanagedType.Interface)] RT_Comparison.Interfaces.ICMP_Object argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Object GetTopParent();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Object Clone();

        void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] RT_Comparison.Interfaces.ICMP_Object argSourceObject);
        
        ulong GetId();
        
        RT_Comparison.Interfaces.TCMP_Point GetLocation();
        
        void SetLocation([In()] RT_Comparison.Interfaces.TCMP_Point argValue);
        
        double GetRotation();
        
        void SetRotation(double argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetVisible();
        
        void SetVisible([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Net GetNet();

        void SetNet([In()] [MarshalAs(UnmanagedType.Interface)] RT_Comparison.Interfaces.ICMP_Net argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Layer GetStartLayer();

        void SetStartLayer([In()] [MarshalAs(UnmanagedType.Interface)] RT_Comparison.Interfaces.ICMP_Layer argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Layer GetEndLayer();

        void SetEndLayer([In()] [MarshalAs(UnmanagedType.Interface)] RT_Comparison.Interfaces.ICMP_Layer argValue);
        
        RT_Comparison.Interfaces.TCMP_Point GetWorldPoint([In()] RT_Comparison.Interfaces.TCMP_Point argLocalPoint);
        
        RT_Comparison.Interfaces.TCMP_Point GetLocalPoint([In()] RT_Comparison.Interfaces.TCMP_Point argWorldPoint);
        
        double GetWorldRotation([In()] double argLocalRotation);
        
        double GetLocalRotation([In()] double argWorldRotation);
        
        RT_Comparison.Interfaces.TCMP_Rect GetBoundingRect();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();

        /// <summary>
        /// Returns the segment geometry as an interface pointer. ICMP_Via has a GetGeometry in the
        /// same slot position, the 30th after IUnknown, but typed as ICMP_StackGeometry, so the
        /// results of the two are not interchangeable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_SegmentGeometry GetGeometry();
    }

    /// <summary>
    /// Via primitive; unlike the other two it also derives from ICMP_StackPrimitive. After the 29
    /// shared methods and GetGeometry come solder mask expansion and tenting accessors for the top
    /// and bottom sides.
    /// </summary>
    [ComVisibleAttribute(true)]
    [GuidAttribute("7DBB4D57-40FA-48CB-BDBA-9054E1614FCB")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_Via : RT_Comparison.Interfaces.ICMP_StackPrimitive, RT_Comparison.Interfaces.ICMP_Primitive, RT_Comparison.Interfaces.ICMP_PCBObject, RT_Comparison.Interfaces.ICMP_Object
    {

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHandle();

        void SetHandle([In()] [MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetObjectKind();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Object GetParentObject();

        System.IntPtr GetTag();

        void SetTag(System.IntPtr argValue);

        void SetParentObject([In()] [MarshalAs(UnmanagedType.Interface)] RT_Comparison.Interfaces.ICMP_Object argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Object GetTopParent();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Object Clone();

        void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] RT_Comparison.Interfaces.ICMP_Object argSourceObject);

        ulong GetId();

        RT_Comparison.Interfaces.TCMP_Point GetLocation();

        void SetLocation([In()] RT_Comparison.Interfaces.TCMP_Point argValue);

        double GetRotation();

        void SetRotation(double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetVisible();

        void SetVisible([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Net GetNet();

        void SetNet([In()] [MarshalAs(UnmanagedType.Interface)] RT_Comparison.Interfaces.ICMP_Net argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Layer GetStartLayer();

        void SetStartLayer([In()] [MarshalAs(UnmanagedType.Interface)] RT_Comparison.Interfaces.ICMP_Layer argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_Layer GetEndLayer();

        void SetEndLayer([In()] [MarshalAs(UnmanagedType.Interface)] RT_Comparison.Interfaces.ICMP_Layer argValue);

        RT_Comparison.Interfaces.TCMP_Point GetWorldPoint([In()] RT_Comparison.Interfaces.TCMP_Point argLocalPoint);

        RT_Comparison.Interfaces.TCMP_Point GetLocalPoint([In()] RT_Comparison.Interfaces.TCMP_Point argWorldPoint);

        double GetWorldRotation([In()] double argLocalRotation);

        double GetLocalRotation([In()] double argWorldRotation);

        RT_Comparison.Interfaces.TCMP_Rect GetBoundingRect();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Comparison.Interfaces.ICMP_StackGeometry GetGeometry();

        /// <summary>
        /// Each side has its own getter and setter pair, and the order Top then Bottom is part of
        /// the vtable layout.
        /// </summary>
        double GetSolderMaskExpansionTop();

        void SetSolderMaskExpansionTop(double argValue);

        double GetSolderMaskExpansionBottom();

        void SetSolderMaskExpansionBottom(double argValue);

        /// <summary>
        /// The tenting flags cross as single-byte bools, like GetVisible.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsTentedTop();

        void SetIsTentedTop([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsTentedBottom();

        void SetIsTentedBottom([MarshalAs(UnmanagedType.I1)] bool argValue);
    }

    /// <summary>
    /// Values are set explicitly, so reordering the members does not change the numbers that cross
    /// the boundary.
    /// </summary>
    public enum TCMP_ChangesKind
    {
        NotChanged = 0,
        Added = 1,
        Removed = 2,
        Updated = 3,
    }
    
    /// <summary>
    /// First is NotChanged (0) and Last is Updated (3), so a loop from First to Last visits four
    /// values. A member added after Updated stays outside that range until Last is moved to it.
    /// </summary>
    public static class TCMP_ChangesKindConsts
    {
        
        public const RT_Comparison.Interfaces.TCMP_ChangesKind First = RT_Comparison.Interfaces.TCMP_ChangesKind.NotChanged;
        
        public const RT_Comparison.Interfaces.TCMP_ChangesKind Last = RT_Comparison.Interfaces.TCMP_ChangesKind.Updated;
    }
    
    /// <summary>
    /// Values run contiguously from 0 to 14 with no gaps.
    /// </summary>
    public enum TCMP_LayerKind
    {
        Unknown = 0,
        Physical = 1,
        Mechanical = 2,
        Conductive = 3,
        Dielectric = 4,
        InnerDielectric = 5,
        Core = 6,
        Prepreg = 7,
        Cover = 8,
        SolderMask = 9,
        PasteMask = 10,
        SilkScreen = 11,
        Air = 12,
        LAYER_KIND_DRILL = 13,
        LAYER_KIND_SURFACE_FINISH = 14,
    }
    
    /// <summary>
    /// First is Unknown (0) and Last is the member with value 14, giving fifteen kinds. A check
    /// such as kind &gt;= First &amp;&amp; kind &lt;= Last accepts exactly those.
    /// </summary>
    public static class TCMP_LayerKindConsts
    {
        
        public const RT_Comparison.Interfaces.TCMP_LayerKind First = RT_Comparison.Interfaces.TCMP_LayerKind.Unknown;
        
        public const RT_Comparison.Interfaces.TCMP_LayerKind Last = RT_Comparison.Interfaces.TCMP_LayerKind.LAYER_KIND_SURFACE_FINISH;
    }
    
    /// <summary>
    /// NotOriented is 0, so it is the value default(TCMP_LayerOrientation) holds.
    /// </summary>
    public enum TCMP_LayerOrientation
    {
        NotOriented = 0,
        Bottom = 1,
        Top = 2,
    }
    
    public static class TCMP_LayerOrientationConsts
    {
        
        /// <summary>
        /// The range is NotOriented (0) to Top (2), with Bottom at 1 between them.
        /// </summary>
        public const RT_Comparison.Interfaces.TCMP_LayerOrientation First = RT_Comparison.Interfaces.TCMP_LayerOrientation.NotOriented;
        
        public const RT_Comparison.Interfaces.TCMP_LayerOrientation Last = RT_Comparison.Interfaces.TCMP_LayerOrientation.Top;
    }
    
    /// <summary>
    /// Formats are numbered 0 through 23 with no gaps. Unknown is 0, so it is what a
    /// zero-initialized TCMP_OutputFileInfo carries.
    /// </summary>
    public enum TCMP_OutputFileFormat
    {
        Unknown = 0,
        PcbBinary = 1,
        CspcbBinary = 2,
        CmpcbBinary = 3,
        PcbAscii = 4,
        PcbJson = 5,
        Graphite = 6,
        UpverterPolyPour = 7,
        PcbLibrary = 8,
        SchBinary = 9,
        SchAscii = 10,
        SchJson = 11,
        SchLibrary = 12,
        Upverter = 13,
        Svg = 14,
        Png = 15,
        Camtastic = 16,
        Gerber = 17,
        Odb = 18,
        Step = 19,
        SchJsonLibrary = 20,
        PcbJsonLibrary = 21,
        MvSvg = 22,
        GraphiteMetaFile = 23,
    }
    
    /// <summary>
    /// First is 0 and Last is the member with value 23, covering twenty-four formats.
    /// </summary>
    public static class TCMP_OutputFileFormatConsts
    {
        
        public const RT_Comparison.Interfaces.TCMP_OutputFileFormat First = RT_Comparison.Interfaces.TCMP_OutputFileFormat.Unknown;
        
        public const RT_Comparison.Interfaces.TCMP_OutputFileFormat Last = RT_Comparison.Interfaces.TCMP_OutputFileFormat.GraphiteMetaFile;
    }
    
    /// <summary>
    /// The enum field is a 4-byte int and FilePath is a BSTR pointer. With Pack=8, in a 64-bit
    /// process the pointer lands at offset 8 after 4 bytes of padding, for a 16-byte struct; in a
    /// 32-bit process it sits at offset 4, for 8 bytes.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=8)]
    public struct TCMP_OutputFileInfo
    {
        public RT_Comparison.Interfaces.TCMP_OutputFileFormat FileFormat;

        /// <summary>
        /// The string field makes the struct non-blittable, so it is converted to and from a BSTR
        /// each time the struct is marshaled.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string FilePath;
    }
    
    /// <summary>
    /// Two doubles in the order X then Y: 16 bytes, with X at offset 0 and Y at offset 8.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=8)]
    public struct TCMP_Point
    {
        public double X;
        public double Y;
    }
    
    /// <summary>
    /// Values run from 0 to 3, and Unknown (0) is what a default-initialized value holds.
    /// </summary>
    public enum TCMP_PropertyDifferenceKind
    {
        Unknown = 0,
        SimpleProperty = 1,
        ObjectProperty = 2,
        CollectionProperty = 3,
    }
    
    public static class TCMP_PropertyDifferenceKindConsts
    {
        
        public const RT_Comparison.Interfaces.TCMP_PropertyDifferenceKind First = RT_Comparison.Interfaces.TCMP_PropertyDifferenceKind.Unknown;
        
        public const RT_Comparison.Interfaces.TCMP_PropertyDifferenceKind Last = RT_Comparison.Interfaces.TCMP_PropertyDifferenceKind.CollectionProperty;
    }
    
    /// <summary>
    /// Four doubles in the order MinX, MinY, MaxX, MaxY at offsets 0, 8, 16 and 24, 32 bytes in
    /// all; the native struct must list them in the same order.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=8)]
    public struct TCMP_Rect
    {
        public double MinX;
        public double MinY;
        public double MaxX;
        public double MaxY;
    }
}
