/*
 * Records usage of generic components through one shared AnalyticsMonitor whose scope is fixed to
 * "GenericComponent". Each method turns its arguments into a dotted feature name and tracks it as
 * a single feature event.
 */
using System;
using Melnotro.Edp.Search.Common.X2.Analytics;

namespace Melnotro.Edp.Search.Common.X2.Analytics;

public static class GenericComponentsMonitor
{
    private static AnalyticsMonitor monitor = new AnalyticsMonitor
    {
        Scope = "GenericComponent"
    };

    public static void TrackUiMode(bool isTilesView)
    {
        string value = (isTilesView ? "Tiles" : "List");
        string feature = "UIMode." + value;
        monitor.TrackFeature(feature);
    }

    public static void TrackComponentPlaced()
    {
        monitor.TrackFeature("Action.GCPlaced");
    }

    public static void TrackPlacedComponentType(string type)
    {
        string feature = "Action.GCPlaced." + type;
        monitor.TrackFeature(feature);
    }

    public static void TrackParameterModified(string parameterName, bool isCustomParameterValue)
    {
        string value = (isCustomParameterValue ? "CustomValue" : "ServerValue");
        string feature = "Action.ParameterModified.Source." + value;
        // Two events are sent, source first and then parameter name; a null parameterName yields
        // "Action.ParameterModified.ParameterName.".
        string parameterFeature = "Action.ParameterModified.ParameterName." + parameterName;
        monitor.TrackFeature(feature);
        monitor.TrackFeature(parameterFeature);
    }

    public static void TrackIsGenericComponentEnabled(bool isEnabled, bool isVisible)
    {
        // Disabled takes precedence over visibility: (false, true) gives "PanelState.Disabled",
        // (true, false) gives "PanelState.Off".
        string value = ((!isEnabled) ? "Disabled" : (isVisible ? "On" : "Off"));
        string feature = "PanelState." + value;
        monitor.TrackFeature(feature);
    }
}
