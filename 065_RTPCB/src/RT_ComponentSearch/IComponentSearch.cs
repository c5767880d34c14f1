/*
 * Declares the COM interface that callers use to open component search and replace dialogs and to
 * pick components, models or connectors. Dialog methods return a result struct by value or, in the
 * multi-select case, an interface pointer. Each Try method returns a one-byte bool together with
 * its selection in an out struct. Strings such as library names, model types and the category GUID
 * travel as BSTRs.
 */
namespace RT_ComponentSearch
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComVisibleAttribute(true)]
    [GuidAttribute("5F810176-E656-4B64-B545-D3F2B8A0CF5E")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentSearch
    {

        /// <summary>
        /// The result struct is returned by value with default marshaling, so its managed layout
        /// has to match the native one.
        /// </summary>
        ManagedComponentSearchDialogResult ShowManagedComponentSearchDialog();

        ManagedComponentSearchDialogResult ShowManagedComponentReplaceDialog([In()] RT_ComponentSearch.ManagedComponentIdentifier argComponent);

        /// <summary>
        /// The multi-select variant returns an interface pointer rather than a struct, and also
        /// takes a dialog name as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ComponentSearch.IManagedComponentSearchDialogMultiSelectResult ShowManagedComponentReplaceMultiSelectDialog([In()] RT_ComponentSearch.ManagedComponentIdentifier argComponent, [In()] [MarshalAs(UnmanagedType.BStr)] string argOverridableDialogName);

        RT_ComponentSearch.ComponentSearchDialogResult ShowLibraryComponentReplaceDialog([In()] RT_ComponentSearch.LibraryComponentIdentifier argComponent);

        /// <summary>
        /// The out struct is marshaled only from callee to caller; the one-byte bool comes back
        /// alongside it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TrySelectComponentToReplace([In()] RT_ComponentSearch.ManagedComponentIdentifier argSourceComponent, out RT_ComponentSearch.TComponentSearchResult argDestComponent);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TrySelectLibraryComponentToReplace([In()] RT_ComponentSearch.LibraryComponentIdentifier argSourceComponent, out RT_ComponentSearch.TComponentSearchResult argDestComponent);

        /// <summary>
        /// The category GUID comes back as a BSTR string, not as a System.Guid.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetActiveCategoryGUID();

        void RefreshAll();

        RT_ComponentSearch.ManagedComponentSearchDialogResult ShowGenericComponentReplaceDialog([In()] RT_ComponentSearch.TGenericComponentSearchInfo argSearchInfo);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TrySelectGenericComponentToReplace([In()] RT_ComponentSearch.TGenericComponentSearchInfo argSearchInfo, out RT_ComponentSearch.TComponentSearchResult argDestComponent);

        /// <summary>
        /// The same Try shape as the replace methods, but the out value is a ModelIdentifier and
        /// the input is a model type string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TrySelectModel([In()] [MarshalAs(UnmanagedType.BStr)] string argModelType, out RT_ComponentSearch.ModelIdentifier argDestModel);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TrySelectSimModel([In()] [MarshalAs(UnmanagedType.BStr)] string argDefaultLibraryName, out RT_ComponentSearch.TModelInfo argDestModel);

        void UpdateGenericComponentsCache();

        [return: MarshalAs(UnmanagedType.I1)]
        bool TrySelectSimModelToReplace(out RT_ComponentSearch.TComponentSearchResult argDestComponent);

        void TrySetLibrarySelectedByName([In()] [MarshalAs(UnmanagedType.BStr)] string argLibraryName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TrySelectConnector([In()] RT_ComponentSearch.ManagedComponentIdentifier argSourceComponent, out RT_ComponentSearch.TComponentSearchResult argDestComponent);

        /// <summary>
        /// The options object comes back as a COM interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ComponentSearch.IComponentSearchOptions GetOptions();
    }
}
