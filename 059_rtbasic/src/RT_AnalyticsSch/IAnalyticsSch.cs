/*
 * Declares a COM interface that hands out tracker and logger interfaces, each method returning an
 * interface pointer. CreateBaseLogger alone takes an argument, a BSTR name.
 */
using System.Runtime.InteropServices;

namespace RT_AnalyticsSch;

[ComVisible(true)]
[Guid("B4948CE1-84B9-41A4-820B-7B27A24B39D6")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAnalyticsSch
{
    [return: MarshalAs(UnmanagedType.Interface)]
    IFeatureTracker FeatureTracker();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISelectionTracker SelectionTracker();

    [return: MarshalAs(UnmanagedType.Interface)]
    IDocumentTracker DocumentTracker();

    [return: MarshalAs(UnmanagedType.Interface)]
    IBasicLogger CreateBaseLogger([In, MarshalAs(UnmanagedType.BStr)] string argName);

    /// <summary>
    /// OpenDocumentTracker and CloseDocumentTracker both return IBulkOperationTracker, so opening
    /// and closing share its bulk and single begin and end calls.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IBulkOperationTracker OpenDocumentTracker();

    [return: MarshalAs(UnmanagedType.Interface)]
    IBulkOperationTracker CloseDocumentTracker();

    [return: MarshalAs(UnmanagedType.Interface)]
    IScrapTracker ScrapTracker();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISchematicUserActivitiesTracker SchematicUserActivitiesTracker();
}
