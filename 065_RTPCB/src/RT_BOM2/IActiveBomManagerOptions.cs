/*
 * Declares the active BOM option set, mostly as getter and setter pairs over columns, solutions,
 * suppliers, checks and view mode. Unlike its base, which has only setters, most values here can
 * be read back. Several settings travel as a single BSTR each: column aliases, custom columns,
 * check options and BOM sets.
 */
using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// The options of an ActiveBOM manager: columns, solutions and suppliers, checks, BOM sets and
    /// the view mode with its filter.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IActiveBomManagerOptions : IBomManagerOptions
    {
        /// <summary>
        /// The visible columns depend on the view mode passed in, and no setter is declared for
        /// them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVisibleColumns(TActiveBomViewMode viewMode);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetColumnsAliases();
        void SetColumnsAliases([MarshalAs(UnmanagedType.BStr)] string value);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCustomColumns();
        void SetCustomColumns([MarshalAs(UnmanagedType.BStr)] string value);
        /// <summary>
        /// Plain int counts, per item and per solution; the declaration enforces no range.
        /// </summary>
        int GetSolutionsPerItem();
        void SetSolutionsPerItem(int value);
        int GetSuppliersPerSolution();
        void SetSuppliersPerSolution(int value);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetFilterOutRiskySolutions();
        void SetFilterOutRiskySolutions([MarshalAs(UnmanagedType.I1)] bool value);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCheckOutdatedSolutionData();
        void SetCheckOutdatedSolutionData([MarshalAs(UnmanagedType.I1)] bool value);
        TDesignatorGroupingType GetDesignatorGrouping();
        void SetDesignatorGrouping(TDesignatorGroupingType value);
        /// <summary>
        /// Favorite suppliers are a sub-object with no setter here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IActiveBomFavoriteSuppliersOption GetFavoriteSuppliers();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCheckOptions();
        void SetCheckOptions([MarshalAs(UnmanagedType.BStr)] string value);
        /// <summary>
        /// BOM sets are read-only here, with no matching setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetBomSets();
        TActiveBomViewMode GetViewMode();
        void SetViewMode(TActiveBomViewMode value);
        /// <summary>
        /// The filter is read and set separately from the view mode it goes with.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetViewModeFilter();
        void SetViewModeFilter([MarshalAs(UnmanagedType.BStr)] string value);
    }
}
