/*
 * Declares the COM-visible, IUnknown-based interfaces through which clients read a system design:
 * documents, modules, entries, components, connections, nets, conflicts, harness definitions and
 * their parameters. ISdObject is the root, with an id and a path, and ISdParametrizedObject adds
 * indexed parameters to it. Many of the object interfaces extend ISdParametrizedObject. .NET does
 * not place inherited members in an IUnknown interface's vtable, so the derived interfaces
 * redeclare their base members with new, in base order, ahead of their own. Collections are
 * reached through count and indexed getter pairs, starting at ISdDocument.
 */
using System.Runtime.InteropServices;
using RT_Library;
using RT_SystemDesign.ECO;

namespace Rt_SystemDesign.Interfaces
{
    /// <summary>
    /// System Design component
    /// </summary>
    [ComVisible(true)]
    [Guid("1B1F1BDF-3A8B-474A-8A7B-257A3A72CCBE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdComponent : ISdParametrizedObject, ISdObject
    {
        /// <summary>
        /// Redeclared with new so that GetId, GetPath, GetParameterCount and GetParameter take the
        /// first slots after IUnknown in this vtable, in ISdParametrizedObject's order. Moving or
        /// dropping one shifts every later slot for native callers.
        /// </summary>
        new  string GetId();

        new  string GetPath();

        new  int GetParameterCount();

        new  ISdParameter GetParameter([In] int argIndex);

        /// <summary>
        /// Members from here on are ISdComponent's own and follow the inherited slots. Adding new
        /// members at the end keeps the existing slot numbers.
        /// </summary>
        string GetDesignator();

        string GetComment();

        /// <summary>
        /// Pins and entries come back as list interfaces rather than as the count and index pairs
        /// used elsewhere in this file.
        /// </summary>
        ISdPinList GetPins();

        ISdEntryList GetEntries();

        /// <summary>
        /// I1 makes the bool a one-byte value. Without it, COM interop marshals bool as a two-byte
        /// VARIANT_BOOL, and a caller reading one byte would misread it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsWireTermination();
    }

    /// <summary>
    /// System Design component definition
    /// </summary>
    [ComVisible(true)]
    [Guid("56A91EA0-45C4-4974-956E-8D4F2401E784")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdComponentDefinition : ISdObject
    {
        /// <summary>
        /// Only ISdObject's two members come before this interface's own, because definitions carry
        /// no parameter list.
        /// </summary>
        new  string GetId();

        new  string GetPath();

        string GetHarnessNames();

        int GetSdId();

        int GetEntryDefinitionId();

        string GetEntryDesignator();

        int GetTerminationType();

        /// <summary>
        /// The enum crosses the interface as its underlying integer value.
        /// </summary>
        TLibIdentifierKind GetLibraryIdentifierKind();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsManaged();
        
        string GetDesignItemId();

        string GetSourceLibraryName();

        string GetDatabaseTableName();

        string GetVaultGUID();

        string GetItemGUID();

        string GetRevisionId();

        string GetComment();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsComponent();

        string GetMatchingIdSd();

        string GetMatchingIdHar();
    }

    /// <summary>
    /// System Design conflict
    /// </summary>
    [ComVisible(true)]
    [Guid("60A4FCE5-DD18-42F4-8A72-805886623F98")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdConflict : ISdObject
    {
        new  string GetId();

        new  string GetPath();

        TSdConflictKind GetConflictKind();

        /// <summary>
        /// Returns the related object as the root ISdObject type, so a client must query for a more
        /// specific interface to reach any other members.
        /// </summary>
        ISdObject GetRelatedObject();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsValid();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsResolved();
    }

    /// <summary>
    /// System Design connection
    /// </summary>
    [ComVisible(true)]
    [Guid("E13F60BC-002B-496F-B147-08B180474EE9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdConnection : ISdParametrizedObject, ISdObject
    {
        /// <summary>
        /// Same four-slot prefix as ISdComponent. Connection-specific members follow from
        /// GetDesignator on.
        /// </summary>
        new  string GetId();

        new  string GetPath();

        new  int GetParameterCount();

        new  ISdParameter GetParameter([In] int argIndex);

        string GetDesignator();

        TSdConnectionType GetConnectionType();

        string GetSource();

        /// <summary>
        /// Physical connections, entries, components and internal connections are each exposed as a
        /// count plus a getter taking an index, to be read against the matching count.
        /// </summary>
        int GetPhysicalConnectionCount();

        ISdPhysicalConnection GetPhysicalConnection([In] int argIndex);

        int GetEntryCount();

        ISdEntry GetEntry([In] int argIndex);

        int GetComponentCount();

        ISdComponent GetComponent([In] int argIndex);

        int GetInternalConnectionCount();

        ISdInternalConnection GetInternalConnection([In] int argIndex);

        void InitializeTemporaryComponents();
    }

    /// <summary>
    /// System Design connection definition
    /// </summary>
    [ComVisible(true)]
    [Guid("5B6296EB-DEB9-4B21-AA39-D1BD6932500B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdConnectionDefinition : ISdObject
    {
        new  string GetId();

        new  string GetPath();

        string GetHarnessNames();

        int GetSdId();

        int GetEntry1();

        string GetEntry1Name();

        int GetEntry2();

        string GetEntry2Name();

        int GetConnectionCount();

        /// <summary>
        /// Besides the one-byte bool result, the two strings come back through ref BSTR parameters.
        /// They are marked In and Out, so the caller's strings go in and the callee's values
        /// replace them on return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetConnection([In] int argIndex, [MarshalAs(UnmanagedType.BStr), In, Out] ref string argEntry1, [MarshalAs(UnmanagedType.BStr), In, Out] ref string argEntry2);
    }

    /// <summary>
    /// System Design connection entry
    /// </summary>
    [ComVisible(true)]
    [Guid("D1B18A87-9100-4CC5-BA68-14EB037AFD93")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdConnectionEntry : ISdEntry, ISdParametrizedObject, ISdObject
    {
        /// <summary>
        /// Repeats all of ISdEntry's members in ISdEntry's order before adding GetIsSystem, so this
        /// vtable starts with the same layout as ISdEntry's.
        /// </summary>
        new  string GetId();

        new  string GetPath();

        new  int GetParameterCount();

        new  ISdParameter GetParameter([In] int argIndex);

        new  string GetDesignator();

        new  string GetComment();

        new  ISdPinList GetPins();

        new  ISdEntry GetMatedEntry();

        new  TSdEntryType GetEntryType();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsSystem();
    }

    /// <summary>
    /// System document
    /// </summary>
    [ComVisible(true)]
    [Guid("D83ED2E7-9EB1-48D8-89FE-F13F21A98B07")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdDocument : ISdParametrizedObject, ISdObject
    {
        /// <summary>
        /// The document is the top of navigation: modules, placeable components, virtual modules,
        /// connections, conflicts and harness definitions are each reached from here by index.
        /// </summary>
        new  string GetId();

        new  string GetPath();

        new  int GetParameterCount();

        new  ISdParameter GetParameter([In] int argIndex);

        string GetUniqueId();

        /// <summary>
        /// Together with ISdParameter.SetValue, one of the members that writes a value rather than
        /// reads one. The string crosses as a BSTR.
        /// </summary>
        void SetUniqueId([MarshalAs(UnmanagedType.BStr), In] string argValue);

        int GetDocumentId();

        string GetDocumentPath();

        int GetModuleCount();

        ISdModule GetModule([In] int argIndex);

        int GetPlaceableComponentCount();

        ISdPlaceableComponent GetPlaceableComponent([In] int argIndex);

        int GetVirtualModuleCount();

        ISdVirtualModule GetVirtualModule([In] int argIndex);

        int GetConnectionCount();

        ISdConnection GetConnection([In] int argIndex);

        int GetConflictCount();

        ISdConflict GetConflict([In] int argIndex);

        int GetHarnessDefinitionCount();

        ISdHarnessDefinition GetHarnessDefinition([In] int argIndex);
    }

    /// <summary>
    /// System Design entry
    /// </summary>
    [ComVisible(true)]
    [Guid("25DFE167-1294-4697-BF40-CD686E6936C9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdEntry : ISdParametrizedObject, ISdObject
    {
        /// <summary>
        /// ISdConnectionEntry and ISdModuleEntry copy this member order as their prefix, so a
        /// change here must be repeated in both to keep their slots aligned.
        /// </summary>
        new  string GetId();

        new  string GetPath();

        new  int GetParameterCount();

        new  ISdParameter GetParameter([In] int argIndex);

        string GetDesignator();

        string GetComment();

        ISdPinList GetPins();

        /// <summary>
        /// Returns another ISdEntry, so a client can follow an entry to its mate through the same
        /// interface.
        /// </summary>
        ISdEntry GetMatedEntry();

        TSdEntryType GetEntryType();
    }

    /// <summary>
    /// System Design entry definition
    /// </summary>
    [ComVisible(true)]
    [Guid("5B6296EB-DEB9-4B21-AA39-D1BD6932500B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdEntryDefinition : ISdObject
    {
        /// <summary>
        /// Termination and entry types come back as plain int here rather than as enum types.
        /// </summary>
        new  string GetId();

        new  string GetPath();

        string GetHarnessNames();

        int GetSdId();

        string GetDesignator();

        int GetTerminationType();

        int GetEntryType();

        string GetMatchingIdSd();

        string GetMatchingIdHar();

        string GetDisplayName();
    }

    /// <summary>
    /// System Design entry list
    /// </summary>
    [ComVisible(true)]
    [Guid("3CE36BDB-1002-4ACD-A3B0-D9A7BC97D7B0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdEntryList
    {
        /// <summary>
        /// ISdEntryList has no base interface, so GetCount is its first slot after IUnknown and Get
        /// is its second.
        /// </summary>
        int GetCount();

        ISdEntry Get([In] int argIndex);
    }

    /// <summary>
    /// System Design functional block
    /// </summary>
    [ComVisible(true)]
    [Guid("4F31F811-9BE4-44B7-99B1-5A07B7E2DBFE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdFunctionalBlock : ISdParametrizedObject, ISdObject
    {
        new  string GetId();

        new  string GetPath();

        new  int GetParameterCount();

        new  ISdParameter GetParameter([In] int argIndex);

        string GetDesignator();

        string GetTitle();

        string GetSource();
    }

    /// <summary>
    /// System Design harness definition
    /// </summary>
    [ComVisible(true)]
    [Guid("656DE472-749F-40B5-A2FF-DFFD6B6F8CA8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdHarnessDefinition : ISdObject
    {
        /// <summary>
        /// A harness definition lists its entry, component and connection definitions by index. It
        /// is itself reached through ISdDocument.GetHarnessDefinition.
        /// </summary>
        new  string GetId();

        new  string GetPath();

        int GetSdId();

        string GetSource();

        int GetEntryCount();

        ISdEntryDefinition GetEntry([In] int argIndex);

        int GetComponentCount();

        ISdComponentDefinition GetComponent([In] int argIndex);

        int GetConnectionCount();

        ISdConnectionDefinition GetConnection([In] int argIndex);
    }

    /// <summary>
    /// System Design internal connection
    /// </summary>
    [ComVisible(true)]
    [Guid("EE19C251-6051-42AF-B5A9-013911AD3674")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdInternalConnection : ISdPinToPinConnection, ISdPhysicalConnection, ISdParametrizedObject, ISdObject
    {
        /// <summary>
        /// The members redeclared after GetParameter come from its other base interfaces. Their
        /// order here fixes their slots in this interface's vtable.
        /// </summary>
        new  string GetId();

        new  string GetPath();

        new  int GetParameterCount();

        new  ISdParameter GetParameter([In] int argIndex);

        new  string GetDesignator();

        new  ISdNet GetNet();

        new  ISdEntry GetEntry1();

        new  ISdEntry GetEntry2();
    }

    /// <summary>
    /// System Design module
    /// </summary>
    [ComVisible(true)]
    [Guid("0E97B0D9-2B46-417F-94F3-04133C1A2470")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdModule : ISdParametrizedObject, ISdObject
    {
        /// <summary>
        /// Functional blocks, components and entries are each reached by index. Entries come back
        /// as ISdModuleEntry rather than as plain ISdEntry.
        /// </summary>
        new  string GetId();

        new  string GetPath();

        new  int GetParameterCount();

        new  ISdParameter GetParameter([In] int argIndex);

        string GetDesignator();

        string GetTitle();

        string GetSource();

        string GetSourceGUID();

        string GetBoardFileName();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsSystem();

        int GetFunctionalBlockCount();

        ISdFunctionalBlock GetFunctionalBlock([In] int argIndex);

        int GetComponentCount();

        ISdComponent GetComponent([In] int argIndex);

        int GetEntryCount();

        ISdModuleEntry GetEntry([In] int argIndex);
    }

    /// <summary>
    /// System Design module entry
    /// </summary>
    [ComVisible(true)]
    [Guid("5D3D2C41-E12A-46E1-967A-15A4CC0AFE1F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdModuleEntry : ISdEntry, ISdParametrizedObject, ISdObject
    {
        /// <summary>
        /// Same prefix as ISdEntry and the same trailing GetIsSystem as ISdConnectionEntry, so both
        /// entry kinds share one layout.
        /// </summary>
        new  string GetId();

        new  string GetPath();

        new  int GetParameterCount();

        new  ISdParameter GetParameter([In] int argIndex);

        new  string GetDesignator();

        new  string GetComment();

        new  ISdPinList GetPins();

        new  ISdEntry GetMatedEntry();

        new  TSdEntryType GetEntryType();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsSystem();
    }

    /// <summary>
    /// System Design Net
    /// </summary>
    [ComVisible(true)]
    [Guid("35D2A88C-95FC-441C-BA85-32A30E54128B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdNet : ISdParametrizedObject, ISdObject
    {
        new  string GetId();

        new  string GetPath();

        new  int GetParameterCount();

        new  ISdParameter GetParameter([In] int argIndex);

        string GetName();

        string GetDefinedName();

        ISdPinList GetPins();
    }

    /// <summary>
    /// System Design object
    /// </summary>
    [ComVisible(true)]
    [Guid("8F5848BC-3573-4768-A356-2B020CC13137")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdObject
    {
        /// <summary>
        /// GetId and GetPath are the first two slots of every interface in this file that derives
        /// from ISdObject, because each of them redeclares these two first.
        /// </summary>
        string GetId();

        string GetPath();
    }

    /// <summary>
    /// System Design parameter
    /// </summary>
    [ComVisible(true)]
    [Guid("64B58018-98FC-487A-B5C3-743DA3FC8A3F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdParameter : ISdObject
    {
        new  string GetId();

        new  string GetPath();

        string GetName();

        string GetValue();

        /// <summary>
        /// Takes the new value as a BSTR. GetValue reads the value through the same parameter
        /// object.
        /// </summary>
        void SetValue([MarshalAs(UnmanagedType.BStr), In] string argValue);
    }

    /// <summary>
    /// System Design parametrized object
    /// </summary>
    [ComVisible(true)]
    [Guid("3A163579-27A5-4612-9311-8A386F1CE4EF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISdParametrizedObject : ISdObject
    {
        new  string GetId();

        new  string GetPath();

        /// <summary>
        /// The parameter count and index pair that the parametrized interfaces repeat as their
        /// third and fourth slots.
        /// </summary>
        int GetParameterCount();

        ISdParameter GetParameter([In] int argIndex);
    }
}
