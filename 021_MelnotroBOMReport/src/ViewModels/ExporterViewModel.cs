using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Export;

namespace Melnotro.BOM.Report.ViewModels
{
    /// <summary>
    /// One entry of the report's file format list: an export mode and the exporter that writes it.
    /// </summary>
    public class ExporterViewModel
    {
        private ExporterViewModel(BomReportMode reportMode, IBomExporter exporter)
        {
            ReportMode = reportMode;
            Exporter = exporter;
        }

        public BomReportMode ReportMode { get; }

        public IBomExporter Exporter { get; }

        public bool SupportsTemplate => Exporter?.SupportsTemplate ?? false;

        public string DisplayName => Exporter?.DisplayName() ?? ReportMode.ToString();

        /// <summary>The entry for a mode; null for a mode that no exporter writes.</summary>
        public static ExporterViewModel ForMode(BomReportMode reportMode)
        {
            if (!Enum.IsDefined(typeof(BomReportMode), reportMode))
                return null;
            string name;
            try
            {
                name = reportMode.ToExporterName();
            }
            catch (BomException)
            {
                return null;
            }
            var exporter = BomExportFactory.ExportManager.GetExporterByName(name);
            return exporter == null ? null : new ExporterViewModel(reportMode, exporter);
        }

        /// <summary>
        /// One entry a mode whose exporter is available, in the modes' order; the given entries
        /// (the chosen one) are kept in place of new ones of their mode, and listed even when their
        /// exporter is not available.
        /// </summary>
        public static IEnumerable<ExporterViewModel> GetAllAvailable(IEnumerable<ExporterViewModel> current)
        {
            var held = (current ?? Enumerable.Empty<ExporterViewModel>()).Where(vm => vm != null).ToList();
            foreach (BomReportMode mode in Enum.GetValues(typeof(BomReportMode)))
            {
                var entry = held.FirstOrDefault(vm => vm.ReportMode == mode);
                if (entry == null)
                {
                    entry = ForMode(mode);
                    if (entry == null || !entry.Exporter.IsAvailable(out _))
                        continue;
                }
                yield return entry;
            }
        }

        public override bool Equals(object obj) => obj is ExporterViewModel other && other.ReportMode == ReportMode;
        public override int GetHashCode() => ReportMode.GetHashCode();
        public override string ToString() => DisplayName;
    }
}
