/*
 * Defines two plain data holders: a log entry stamped with the local time when it is created, and
 * a snapshot of simulation progress that names the running simulator view model.
 */
using System.Windows;
using PDNAnalyzer;
using PDNAnalyzer.WPF.Dialogs;
using PDNA.DataModel;
using PDNA.Common;
using PDNA.Services;
using System;
using System.Linq.Expressions;

namespace PDNAnalyzer.WPF.ViewModel
{
    /// <summary>
    /// Log item for LogItem collection
    /// </summary>
    public class LogItem
    {
        public LogItem()
        {
            // Time has a private setter, so an entry keeps its creation moment for its whole
            // lifetime.
            Time = DateTime.Now;
        }
        public string Document { get; set; }
        public MessageClass MessageClass { get; set; }
        public string Message { get; set; }
        public DateTime Time { get; private set; }
    }

    public class ProgressState
    {
        public SimulatorViewModel RunningSimulatorVM { get; set; }
        public string ProgressMessage { get; set; }
        public double Percent { get; set; }
        public bool IsIndeterminate { get; set; }
    }
}
