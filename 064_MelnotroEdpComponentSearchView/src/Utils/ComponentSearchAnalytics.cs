/*
 * Wraps one analytics monitor with helpers that compose dotted feature and timing keys for
 * component search. Timing methods return the IDisposable produced by the monitor, and benchmark
 * methods pass an optional UI dispatcher through unchanged. Feature methods record one key per
 * call, built from a section constant, an enum value's text and, where given, column or parameter
 * names.
 */
using System;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Analytics;
using Melnotro.Edp.Search.Common.Interfaces.Gui;

namespace Melnotro.Edp.ComponentSearch.View.Utils;

internal static class ComponentSearchAnalytics
{
    /// <summary>
    /// The monitor is obtained once, when the class is first used, and is shared by every call.
    /// </summary>
    private static readonly IAnalyticsMonitor Monitor = ServiceFactory.Instance.GetAnalyticsMonitor();

    private const string PerformanceSearchSection = "Performance.Search";
    private const string PlacementSection = "Placement";
    private const string UiModeSection = "UIMode";
    private const string ColumnActionsSection = "ColumnActions";
    private const string FindSimilarComponents = "FindSimilarComponents";

    /// <summary>
    /// Builds keys of the form "Performance.Search.&lt;scope&gt;.&lt;mode&gt;.Duration", from the
    /// enum values' string forms.
    /// </summary>
    public static IDisposable TrackSearch(SearchMode mode, SearchScope scope)
        => Monitor.TrackTiming($"{PerformanceSearchSection}.{scope}.{mode}.Duration");

    public static IDisposable TrackSearch(TrackSearchSourceType type)
        => Monitor.TrackTiming($"{PerformanceSearchSection}.{type}.Duration");

    public static IDisposable CreatePerformanceBenchmark(string feature, IUiDispatcher dispatcher = null)
        => Monitor.CreatePerformanceBenchmark(feature, dispatcher);

    public static IDisposable CreateServerPerformanceBenchmark(string feature, IUiDispatcher dispatcher = null)
        => Monitor.CreateServerPerformanceBenchmark(feature, dispatcher);

    public static void TrackPlacement(PlacementInvokeMethod method)
        => Monitor.TrackFeature($"{PlacementSection}.{method}");

    public static void TrackUiMode(UiMode mode)
        => Monitor.TrackFeature($"{UiModeSection}.{mode}");

    /// <summary>
    /// The four column methods differ only in the ColumnAction segment, for example
    /// "ColumnActions.&lt;Group&gt;.&lt;columnName&gt;". The column name is inserted as given.
    /// </summary>
    public static void TrackGrouping(string columnName)
        => Monitor.TrackFeature($"{ColumnActionsSection}.{ColumnAction.Group}.{columnName}");

    public static void TrackSorting(string columnName)
        => Monitor.TrackFeature($"{ColumnActionsSection}.{ColumnAction.Sort}.{columnName}");

    public static void TrackFilter(string columnName)
        => Monitor.TrackFeature($"{ColumnActionsSection}.{ColumnAction.FilterFacet}.{columnName}");

    public static void TrackGridFilter(string columnName)
        => Monitor.TrackFeature($"{ColumnActionsSection}.{ColumnAction.FilterGrid}.{columnName}");

    /// <summary>
    /// The argument names are written into the key as literal labels, giving
    /// "FindSimilarComponents.&lt;OpenDialog&gt;.category='&lt;category&gt;'.componentName='&lt;componentName&gt;'".
    /// </summary>
    public static void TrackFindSimilarDialogOpening(string category, string componentName)
        => Monitor.TrackFeature($"{FindSimilarComponents}.{FindSimilarAction.OpenDialog}.{nameof(category)}='{category}'.{nameof(componentName)}='{componentName}'");

    /// <summary>
    /// The parameter name is a plain segment, and the accuracy is labelled, giving
    /// "...Apply.&lt;parameterName&gt;.searchAccuracy='&lt;accuracy&gt;'".
    /// </summary>
    public static void TrackFindSimilarAppliedFilter(string parameterName, ViewModels.FindSimilarComponents.SearchAccuracy searchAccuracy)
        => Monitor.TrackFeature($"{FindSimilarComponents}.{FindSimilarAction.Apply}.{parameterName}.{nameof(searchAccuracy)}='{searchAccuracy}'");

    public static void TrackFindSimilarAppliedCategory(string categoryName, ViewModels.FindSimilarComponents.SearchAccuracy searchAccuracy)
        => Monitor.TrackFeature($"{FindSimilarComponents}.{FindSimilarAction.Apply}.{nameof(categoryName)}='{categoryName}'.{categoryName}.{nameof(searchAccuracy)}='{searchAccuracy}'");
}
