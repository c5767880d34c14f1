/*
 * Times schematic compile and spatial analysis runs per document path when scrap logging is on.
 * ScrapBegin starts or restarts a timer for the path, and ScrapEnd logs it with the path and
 * whether the run was aborted. When logging is off, ScrapEnd drops any timer for that path.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Performance;
using RT_AnalyticsSch;

namespace Melnotro.Sch.Core.Performance
{
    public class ScrapTracker : IScrapTracker
    {
        /// <summary>
        /// Paths are matched case-insensitively, so one file given with different casing shares a
        /// timer.
        /// </summary>
        private Dictionary<string, AbstractLogger> loggers = new Dictionary<string, AbstractLogger>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Builds names such as "ScrapCompile force: True allowAbort: False" from the flags.
        /// </summary>
        private string GetName(bool forceCompile, bool allowAbort, bool spatialAnalysis)
        {
            var result = new System.Text.StringBuilder();
            result.Append(spatialAnalysis ? "SpatialAnalysis" : "ScrapCompile");
            result.Append(" force: ");
            result.Append(forceCompile);
            result.Append(" allowAbort: ");
            result.Append(allowAbort);
            return result.ToString();
        }

        public void ScrapBegin(string path, bool forceCompile, bool allowAbort, bool spatialAnalysis)
        {
            if (!Debug.DebugAdapter.Instance.ScrapLoggingEnabled)
            {
                return;
            }

            // The name is fixed when the path's timer is first created, so later runs with
            // different flags keep the first name.
            if (!loggers.TryGetValue(path, out var log))
            {
                log = new AbstractLogger(GetName(forceCompile, allowAbort, spatialAnalysis));
                loggers.Add(path, log);
            }

            log.BeginLog();
        }

        public void ScrapEnd(string path, bool scrapAborted)
        {
            if (!Debug.DebugAdapter.Instance.ScrapLoggingEnabled)
            {
                loggers.Remove(path);
                return;
            }

            if (loggers.TryGetValue(path, out var log))
            {
                // The timer is removed and logged only when EndLog returns true; otherwise it
                // stays for the next ScrapEnd.
                if (log.EndLog())
                {
                    loggers.Remove(path);
                    var endStatus = scrapAborted ? "Abort" : "Done";
                    AbstractLogger.Logger.Info($"{log}    [{endStatus}] {path}");
                }
            }
        }
    }
}
