/*
 * Declares the COM interfaces for a component template and the pieces it is built from. The
 * template interface hands out, and mostly accepts, sub-objects for target vault, lifecycle
 * definition, revision naming scheme, item naming template, default folder, parameters, model
 * links and component types. It can be filled from a vault revision, a file or a library file, or
 * saved to a file. Each collection is an Add/Remove/Clear/Contains list with an indexed Get and
 * GetCount, and each element interface is a set of Get/Set pairs. All strings cross as BSTRs and
 * all bools as one-byte values.
 */
using System;
using System.Runtime.InteropServices;

using Melnotro;

namespace Rt_ComponentLibrary
{
    /// <summary>
    /// GetModelLinks and GetComponentTypes have no matching setters, unlike the other sub-objects.
    /// Those two lists can only be changed in place through the list interfaces they return.
    /// </summary>
    [Guid("E50BDE79-1BE0-4AE1-8797-7B3CCD2605A1")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentTemplate : IAbstractObject
    {
        /// <summary>
        /// Returns a pointer-sized integer whose width follows the process bitness.
        /// </summary>
        nint I_ObjectAddress();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVersion();

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentTemplateVault GetTargetVault();

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentTemplateLifecyleDefinition GetLifecycleDefinition();

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentTemplateRevisionNamingScheme GetRevisionNamingScheme();

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentTemplateItemNamingTemplate GetItemNamingTemplate();

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentTemplateDefaultFolder GetDefaultFolder();

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentTemplateParameterList GetParameters();

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentTemplateModelLinkList GetModelLinks();

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentTemplateComponentTypeList GetComponentTypes();

        /// <summary>
        /// The setters come after all the getters rather than beside them. Since slots map to
        /// declaration order, adding a member anywhere but the end moves the slots of every member
        /// after it.
        /// </summary>
        void SetVersion([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetTargetVault([MarshalAs(UnmanagedType.Interface)] IComponentTemplateVault argValue);
        void SetLifecycleDefinition([MarshalAs(UnmanagedType.Interface)] IComponentTemplateLifecyleDefinition argValue);
        void SetRevisionNamingScheme([MarshalAs(UnmanagedType.Interface)] IComponentTemplateRevisionNamingScheme argValue);
        void SetItemNamingTemplate([MarshalAs(UnmanagedType.Interface)] IComponentTemplateItemNamingTemplate argValue);
        void SetDefaultFolder([MarshalAs(UnmanagedType.Interface)] IComponentTemplateDefaultFolder argValue);
        void SetParameters([MarshalAs(UnmanagedType.Interface)] IComponentTemplateParameterList argValue);

        /// <summary>
        /// The vault, item and revision identifiers are typed as strings, not System.Guid, so
        /// nothing at this boundary checks that a value is a well-formed GUID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVaultGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRevisionGUID();

        /// <summary>
        /// [In] marks these strings as caller-to-callee only, so the marshaler copies no change
        /// back to the caller's string.
        /// </summary>
        void SetVaultGUID([MarshalAs(UnmanagedType.BStr), In] string argVaultGUID);
        void SetItemGUID([MarshalAs(UnmanagedType.BStr), In] string argItemGUID);
        void SetRevisionGUID([MarshalAs(UnmanagedType.BStr), In] string argRevisionGUID);

        /// <summary>
        /// Each load and save method reports success through a one-byte bool result. This loader
        /// needs both a vault GUID and a revision GUID as separate strings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool LoadComponentTemplateFromRevisionGUID([MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);

        /// <summary>
        /// This method and LoadComponentTemplateFromCmpLibFile take the same single path string.
        /// The caller chooses which one to call, because the interface picks no loader by itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool LoadComponentTemplateFromFile([MarshalAs(UnmanagedType.BStr)] string argFilePath);

        [return: MarshalAs(UnmanagedType.I1)]
        bool LoadComponentTemplateFromCmpLibFile([MarshalAs(UnmanagedType.BStr)] string argFilePath);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SaveComponentTemplateToFile([MarshalAs(UnmanagedType.BStr)] string argFilePath);
    }

    /// <summary>
    /// Each field is a Get/Set pair. The default value here is a plain string, whereas
    /// IComponentTemplateParameter holds its default as an IComponentTemplateParameterValue object.
    /// </summary>
    [Guid("DAD5B22B-8FF1-4A4D-AD00-15A17ECCCB17")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentTemplateComponentType : IAbstractObject
    {
        nint I_ObjectAddress();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        void SetName([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDataType();

        void SetDataType([MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The read-only, hidden and required flags are each one byte because of I1. Without it,
        /// COM interop would marshal them as two-byte VARIANT_BOOL values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsReadOnly();

        void SetIsReadOnly([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsHidden();

        void SetIsHidden([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsRequired();

        void SetIsRequired([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultValue();

        void SetDefaultValue([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();

        void SetDescription([MarshalAs(UnmanagedType.BStr)] string argValue);
    }

    /// <summary>
    /// Elements are typed IComponentTemplateComponentType. Get takes an int index to be used with
    /// GetCount, because no enumerator is exposed and walking the list is done by index.
    /// </summary>
    [Guid("E9982099-5753-47F5-82CA-D5823D053790")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentTemplateComponentTypeList : IAbstractObject
    {
        nint I_ObjectAddress();

        void Add([MarshalAs(UnmanagedType.Interface)] IComponentTemplateComponentType argComponentType);
        void Remove([MarshalAs(UnmanagedType.Interface)] IComponentTemplateComponentType argComponentType);
        void Clear();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Contains([MarshalAs(UnmanagedType.Interface)] IComponentTemplateComponentType argComponentType);

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentTemplateComponentType Get(int argI);

        int GetCount();
    }

    /// <summary>
    /// Pairs a folder GUID string with an AllowOverride flag. The item naming template and
    /// lifecycle definition interfaces below have the same two-member shape with a different value
    /// string.
    /// </summary>
    [Guid("16CCBCC2-20D5-413C-8EAC-5961AE5BEEF1")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentTemplateDefaultFolder : IAbstractObject
    {
        nint I_ObjectAddress();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultFolderGUID();

        void SetDefaultFolderGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetAllowOverride();

        void SetAllowOverride([MarshalAs(UnmanagedType.I1)] bool argValue);
    }

    /// <summary>
    /// Same shape as the default folder interface, but the string is the item naming template
    /// itself rather than a GUID.
    /// </summary>
    [Guid("76B2CB78-4FE3-4C66-B19E-B4CEFF95EDE1")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentTemplateItemNamingTemplate : IAbstractObject
    {
        nint I_ObjectAddress();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemNamingTemplate();

        void SetItemNamingTemplate([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetAllowOverride();

        void SetAllowOverride([MarshalAs(UnmanagedType.I1)] bool argValue);
    }

    [Guid("1B319ED9-9401-4DE3-9727-0D0BA0E5824E")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentTemplateLifecyleDefinition : IAbstractObject
    {
        nint I_ObjectAddress();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLifecycleDefinitionGUID();

        void SetLifecycleDefinitionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetAllowOverride();

        void SetAllowOverride([MarshalAs(UnmanagedType.I1)] bool argValue);
    }

    /// <summary>
    /// Its members match IComponentTemplateComponentType name for name, in the same slot order.
    /// </summary>
    [Guid("DAD5B22B-8FF1-4A4D-AD00-15A17ECCCB17")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentTemplateModelLink : IAbstractObject
    {
        nint I_ObjectAddress();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        void SetName([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDataType();

        void SetDataType([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsReadOnly();

        void SetIsReadOnly([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsHidden();

        void SetIsHidden([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsRequired();

        void SetIsRequired([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultValue();

        void SetDefaultValue([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();

        void SetDescription([MarshalAs(UnmanagedType.BStr)] string argValue);
    }

    /// <summary>
    /// Same Add/Remove/Clear/Contains/Get/GetCount shape as the component type list, typed for
    /// IComponentTemplateModelLink elements.
    /// </summary>
    [Guid("E9982099-5753-47F5-82CA-D5823D053790")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentTemplateModelLinkList : IAbstractObject
    {
        nint I_ObjectAddress();

        void Add([MarshalAs(UnmanagedType.Interface)] IComponentTemplateModelLink argModelLink);
        void Remove([MarshalAs(UnmanagedType.Interface)] IComponentTemplateModelLink argModelLink);
        void Clear();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Contains([MarshalAs(UnmanagedType.Interface)] IComponentTemplateModelLink argModelLink);

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentTemplateModelLink Get(int argI);

        int GetCount();
    }

    /// <summary>
    /// Beyond the fields the component type interface has, this adds ParamType, DefinitionType and
    /// DefinitionGUID, each as a string pair. Its default value is an interface pointer, so it is
    /// passed and returned as an object rather than as text.
    /// </summary>
    [Guid("9A0CD849-6DBB-4B1A-8E02-97EE6740C123")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentTemplateParameter : IAbstractObject
    {
        nint I_ObjectAddress();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        void SetName([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDataType();

        void SetDataType([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParamType();

        void SetParamType([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsReadOnly();

        void SetIsReadOnly([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsHidden();

        void SetIsHidden([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsRequired();

        void SetIsRequired([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The default comes back as an IComponentTemplateParameterValue; its text is read and
        /// changed through GetAsString and SetAsString on that object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentTemplateParameterValue GetDefaultValue();

        void SetDefaultValue([MarshalAs(UnmanagedType.Interface)] IComponentTemplateParameterValue argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();

        void SetDescription([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefinitionType();

        void SetDefinitionType([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefinitionGUID();

        void SetDefinitionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
    }

    /// <summary>
    /// Same list shape as the other collections here, typed for IComponentTemplateParameter. The
    /// template's SetParameters can also replace the whole list object.
    /// </summary>
    [Guid("BD6E3384-5905-4E17-9AC2-B6623FA915C4")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentTemplateParameterList : IAbstractObject
    {
        nint I_ObjectAddress();

        void Add([MarshalAs(UnmanagedType.Interface)] IComponentTemplateParameter argParameter);
        void Remove([MarshalAs(UnmanagedType.Interface)] IComponentTemplateParameter argParameter);
        void Clear();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Contains([MarshalAs(UnmanagedType.Interface)] IComponentTemplateParameter argParameter);

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentTemplateParameter Get(int argI);

        int GetCount();
    }

    /// <summary>
    /// Wraps a value behind a single string accessor pair. The interface exposes no typed view, so
    /// any conversion according to the parameter's data type is left to the caller.
    /// </summary>
    [Guid("8E0F079D-B017-48C3-9FAB-C527FC2084A7")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentTemplateParameterValue : IAbstractObject
    {
        nint I_ObjectAddress();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAsString();

        void SetAsString([MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
