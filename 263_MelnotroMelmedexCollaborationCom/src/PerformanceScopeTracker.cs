/*
 * Times a feature for analytics: construction reports the start and Dispose reports the stop, so
 * wrapping work in a using block brackets it. Each call reads the current performance scope anew.
 */
using System;
using DXP;
using Melnotro.Dxp.Classes;

namespace Melnotro.Melmedex.Collaboration.Common;

public class PerformanceScopeTracker : IDisposable
{
    private string feature;
    public PerformanceScopeTracker(string feature)
    {
        this.feature = feature;
        GlobalVars.AnalyticsMonitor.TrackFeatureStart(PerformanceAnalytics.GetPerformanceScope(), this.feature);
    }

    public void Dispose()
    {
        GlobalVars.AnalyticsMonitor.TrackFeatureStop(PerformanceAnalytics.GetPerformanceScope(), feature);
    }
}
