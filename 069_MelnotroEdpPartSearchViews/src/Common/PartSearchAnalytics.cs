/*
 * Sends part search usage and timing events to one analytics monitor, taken from the service
 * factory when the type initialises. Event names are built from fixed prefixes and enum names;
 * part-action names also include the current server connection type. Timing methods return
 * disposables obtained from the monitor. The feature start, stop and value methods reset the
 * monitor's scope before each call.
 */
using System;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Analytics;
using Melnotro.Edp.Search.Common.Interfaces.Gui;
using Melnotro.Edp.Search.Common.Interfaces.Utils;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Dxp.Classes;


namespace Melnotro.Edp.PartSearch.Views.Common
{
    internal static class PartSearchAnalytics
    {
        private const string UiMode = "UIMode";
        private const string PerformanceSearch = "Performance.Search";
        private const string Actions = "Actions";

        private static readonly IAnalyticsMonitor Monitor = ServiceFactory.Instance.GetAnalyticsMonitor();

        public static void TrackUiMode(bool dialogMode, bool compactMode)
        {
            // Dialog mode takes priority over compact mode, so dialogMode true gives
            // "UIMode.Dialog" whatever compactMode is.
            var uiModeCategory = dialogMode ? "Dialog" : (compactMode ? "Compact" : "Normal");
            Monitor.TrackFeature($"{UiMode}.{uiModeCategory}");
        }

        public static IDisposable TrackSearch(SearchMode mode, SearchScope scope)
        {
            // Enum names fill the key, so Category scope with Text mode gives
            // "Performance.Search.Category.Text.Duration".
            var durationDispose = Monitor.TrackTiming(
                $"{PerformanceSearch}.{scope}.{mode}.Duration");

            var firstPageDispose = Monitor.TrackPerformance("MPS.BasicSearchFirstPage");

            // Both trackers are returned as one CompositeDisposable, so the caller disposes a
            // single object.
            return new CompositeDisposable(
                durationDispose,
                firstPageDispose);
        }

        public static void TrackAction(ActionType actionType)
        {
            Monitor.TrackFeature($"{Actions}.{actionType}");
        }

        public static IDisposable CreatePerformanceBenchmark(string feature, IUiDispatcher dispatcher = null)
        {
            return Monitor.CreateServerPerformanceBenchmark(feature, dispatcher);
        }

        public static void TrackPerformanceFeatureStart(string feature)
        {
            // The scope is set again on every call because the static monitor is shared by all
            // callers.
            Monitor.Scope = PerformanceAnalytics.GetServerPerformanceScope();
            Monitor.TrackFeatureStart(feature);
        }

        public static void TrackPerformanceFeatureStop(string feature)
        {
            Monitor.Scope = PerformanceAnalytics.GetServerPerformanceScope();
            Monitor.TrackFeatureStop(feature);
        }

        public static void TrackPerformanceFeatureValue(string feature, int value)
        {
            Monitor.Scope = PerformanceAnalytics.GetServerPerformanceScope();
            Monitor.TrackValue(feature, value);
        }

        public static void TrackPartActions(PartAction partAction, ActionSource actionSource)
        {
            // Example: Place from a button while offline gives "<Offline>.MPS.Place.<Button>".
            Monitor.TrackFeature($"<{GetServerType()}>.MPS.{partAction.ToString()}.<{actionSource.ToString()}>");
        }

        public static void TrackAddSupplierLink(bool withParams)
        {
            var actionSource = withParams ? "AddSupplierLinkAndParamsToPart" : "AddSupplierLinkToPart";
            Monitor.TrackFeature($"<{GetServerType()}>.MPS.{actionSource}");
        }

        private static string GetServerType()
        {
            // Offline unless a server is connected. A connected server reports A365 when connected
            // to a workspace and EVS otherwise.
            var serverType = ServerType.Offline;
            if (ServerStateHelper.IsServerConnected())
                serverType = ServerStateHelper.IsConnectionToWorkspace() ? ServerType.A365 : ServerType.EVS;

            return serverType.ToString();
        }

        public enum ActionType
        {
            DatasheetClick,
            ManufacturerNavigate,
            AlternativeNavigate,
        }

        public enum PartAction
        {
            Place,
            Acquire,
            Download
        }

        public enum ActionSource
        {
            Button,
            ContextMenu,
            Undefined
        }

        public enum SearchMode
        {
            Select,
            Text,
            Facet,
            None
        }

        public enum SearchScope
        {
            All,
            Category,
            None
        }

        public enum ServerType
        {
            A365,
            EVS,
            Offline
        }
    }
}
