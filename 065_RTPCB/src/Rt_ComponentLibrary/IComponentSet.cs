/*
 * Declares the COM vtable contract through which managed code drives a component set object.
 * Accessors hand back further COM interfaces for its parameter, model, component-type and
 * part-choice collections and for its groups and template. Paired Get/Set methods exchange
 * identifier and name strings as BSTRs. Other calls load and save the set, pull in its template,
 * manage model display names and hold part-choice permission flags. Every bool crosses as a
 * one-byte value and every string as a BSTR, so these attributes are part of the binary contract
 * with the native side.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Melnotro;

namespace Rt_ComponentLibrary
{
    /// <summary>
    /// The fixed GUID is the interface ID used by QueryInterface. With an IUnknown-based layout,
    /// COM interop places only the members declared here after the three IUnknown slots, in
    /// declaration order. Inserting, removing or reordering any member shifts every later slot and
    /// breaks callers built against the old layout.
    /// </summary>
    [Guid("F2DDC4EF-6E9B-4D81-8BA6-9F1EFDF75AA4")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentSet : IAbstractObject
    {
        /// <summary>
        /// Returns a pointer-sized integer, so its width follows the process bitness: 4 bytes in a
        /// 32-bit process, 8 in a 64-bit one.
        /// </summary>
        nint I_ObjectAddress();

        [return: MarshalAs(UnmanagedType.Interface)]
        IRequiredParameterList RequiredParameters();

        [return: MarshalAs(UnmanagedType.Interface)]
        IRequiredModelList RequiredModels();

        [return: MarshalAs(UnmanagedType.Interface)]
        IRequiredComponentType RequiredComponentTypes();

        [return: MarshalAs(UnmanagedType.Interface)]
        IModelLinkList ModelLinks();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPartChoiceListLinkList PartChoiceListLinks();

        [return: MarshalAs(UnmanagedType.Interface)]
        ITopGroup TopGroup();

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroup DefaultGroup();

        /// <summary>
        /// A string returned as BSTR is converted by the marshaler into a managed string, and the
        /// native BSTR is then freed. Each Get/Set pair below works the same way for its own value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVaultGUID();

        void SetVaultGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVaultName();

        void SetVaultName([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFolderGUID();

        void SetFolderGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLifecycleDefinitionGUID();

        void SetLifecycleDefinitionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRevisionNamingSchemeGUID();

        void SetRevisionNamingSchemeGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemplateVaultGUID();

        void SetTemplateVaultGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemplateRevisionGUID();

        void SetTemplateRevisionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentTemplate ComponentTemplate();

        /// <summary>
        /// I1 makes the result a single byte. Without it, bool in a COM interface marshals as a
        /// two-byte VARIANT_BOOL, and the two sides would disagree on the width.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SaveToFile([MarshalAs(UnmanagedType.BStr), In] string argFileName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string argFileName);

        void LoadComponentTemplate([MarshalAs(UnmanagedType.I1)] bool argForceChange);

        /// <summary>
        /// Unlike LoadComponentTemplate, which takes only a one-byte flag, this variant takes its
        /// options as an interface object.
        /// </summary>
        void LoadComponentTemplateEx([MarshalAs(UnmanagedType.Interface), In] ILoadComponentTemplateConfig argConfig);

        [return: MarshalAs(UnmanagedType.Interface)]
        IRequiredPartChoiceList RequiredPartChoices();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModelDisplayName([MarshalAs(UnmanagedType.BStr), In] string argFileName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSingleComponent();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayName();

        /// <summary>
        /// The arguments go in this order: model file name, new display name, a one-byte flag, then
        /// document file name. GetModelDisplayName and IsModelExists look up by the same model file
        /// name string.
        /// </summary>
        void SetModelDisplayName([MarshalAs(UnmanagedType.BStr), In] string argFileName,
                                 [MarshalAs(UnmanagedType.BStr), In] string argDisplayName,
                                 [MarshalAs(UnmanagedType.I1)] bool argNeedToSave,
                                 [MarshalAs(UnmanagedType.BStr), In] string argDocumentFileName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsModelExists([MarshalAs(UnmanagedType.BStr), In] string argFileName);

        void LoadModelInfo([MarshalAs(UnmanagedType.BStr), In] string argDocumentFileName,
                           [MarshalAs(UnmanagedType.BStr), In] string argModelFileName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetDisabledPartChoices();

        void SetDisabledPartChoices([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCanChangePartChoices();

        void SetCanChangePartChoices([MarshalAs(UnmanagedType.I1)] bool argValue);

        void RefreshCanChangePartChoicesAsync([MarshalAs(UnmanagedType.I1)] bool argWaitUntilCompleted);

        void SyncComponentTypeFromTemplate();

        void OptimiseMapAsStringFields();

        void InitLifeCycleDefinition([MarshalAs(UnmanagedType.BStr), In] string argPreferredGUID);

        void InitRevisionNamingScheme([MarshalAs(UnmanagedType.BStr), In] string argPreferredGUID);

        /// <summary>
        /// The two result types are written with their RT_Catalog2 namespace because that namespace
        /// is not imported in this file. The third argument is a one-byte bool like every other
        /// flag here.
        /// </summary>
        void SetCanChangePartChoicesRequestsResult([MarshalAs(UnmanagedType.Interface), In] RT_Catalog2.ICanChangePartChoicesResult argCanChangePartChoicesResult,
                                                   [MarshalAs(UnmanagedType.Interface), In] RT_Catalog2.ICanChangeComponentPartChoicesListResult argCanChangeComponentPartChoicesListResult,
                                                   [MarshalAs(UnmanagedType.I1)] bool argSetOwnerDocumentModified);
    }
}
