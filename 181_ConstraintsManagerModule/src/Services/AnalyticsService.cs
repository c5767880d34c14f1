using System;
using System.Collections.Generic;
using ConstraintsManager.Contracts.Services;
using RT_AnalyticsMonitorInterface;

namespace ConstraintsManager.Module.Services;

/// <summary>
/// Feature-usage tracking through the host's analytics monitor, every scope prefixed with
/// "ConstraintManager." (as 039's AnalyticsService does). Between Start and Stop the records are
/// held and sent on Flush (Stop flushes too); outside a session they go at once. While a name is
/// suppressed, records whose scope or feature is that name are dropped; Suppress nests, and the
/// handle it returns lifts one level.
/// </summary>
public class AnalyticsService : IAnalyticsService
{
    private const string PrefixAnalytics = "ConstraintManager";

    private readonly IAnalyticsMonitor analyticsMonitor;
    private readonly List<Action<IAnalyticsMonitor>> pending = new();
    private readonly Dictionary<string, int> suppressed = new(StringComparer.Ordinal);
    private readonly object sync = new();
    private bool started;

    public AnalyticsService(IAnalyticsMonitor analyticsMonitor)
    {
        this.analyticsMonitor = analyticsMonitor;
    }

    public bool IsEnable => analyticsMonitor?.GetEnabled() ?? false;

    /// <summary>True when this call started the session, false when one was running.</summary>
    public bool Start()
    {
        lock (sync)
        {
            if (started)
            {
                return false;
            }

            started = true;
            return true;
        }
    }

    public void Stop()
    {
        Flush();
        lock (sync)
        {
            started = false;
        }
    }

    public void Flush()
    {
        List<Action<IAnalyticsMonitor>> toSend;
        lock (sync)
        {
            toSend = new List<Action<IAnalyticsMonitor>>(pending);
            pending.Clear();
        }

        if (!IsEnable)
        {
            return;
        }

        foreach (var send in toSend)
        {
            send(analyticsMonitor);
        }
    }

    public void TrackFeature(string scope, string feature) =>
        Record(scope, feature, monitor => monitor.TrackFeature(PrefixAnalytics + "." + scope, feature));

    public void TrackFeatureValue(string scope, string feature, int value) =>
        Record(scope, feature, monitor => monitor.TrackFeatureValue(PrefixAnalytics + "." + scope, feature, value));

    public void TrackFeatureBoolean(string scope, string feature, bool value) =>
        Record(scope, feature, monitor => monitor.TrackFeatureBoolean(PrefixAnalytics + "." + scope, feature, value));

    public IDisposable Suppress(string arguments)
    {
        lock (sync)
        {
            suppressed.TryGetValue(arguments ?? string.Empty, out var count);
            suppressed[arguments ?? string.Empty] = count + 1;
        }

        return new SuppressHandle(this, arguments ?? string.Empty);
    }

    public void ClearSuppress(string arguments)
    {
        lock (sync)
        {
            suppressed.Remove(arguments ?? string.Empty);
        }
    }

    /// <summary>The names suppressed now (for tests and diagnostics).</summary>
    public bool IsSuppressed(string name)
    {
        lock (sync)
        {
            return suppressed.ContainsKey(name ?? string.Empty);
        }
    }

    private void Record(string scope, string feature, Action<IAnalyticsMonitor> send)
    {
        lock (sync)
        {
            if (suppressed.ContainsKey(scope ?? string.Empty) || suppressed.ContainsKey(feature ?? string.Empty))
            {
                return;
            }

            if (started)
            {
                pending.Add(send);
                return;
            }
        }

        if (IsEnable)
        {
            send(analyticsMonitor);
        }
    }

    private void Release(string arguments)
    {
        lock (sync)
        {
            if (suppressed.TryGetValue(arguments, out var count))
            {
                if (count <= 1)
                {
                    suppressed.Remove(arguments);
                }
                else
                {
                    suppressed[arguments] = count - 1;
                }
            }
        }
    }

    private sealed class SuppressHandle : IDisposable
    {
        private AnalyticsService owner;
        private readonly string arguments;

        public SuppressHandle(AnalyticsService owner, string arguments)
        {
            this.owner = owner;
            this.arguments = arguments;
        }

        public void Dispose()
        {
            owner?.Release(arguments);
            owner = null;
        }
    }
}
