/*
 * Builds a plain-text diagnostics snapshot of the current process. The snapshot has three
 * sections: USER and GDI object counts, process and GC memory sizes, and the ".NET CLR Memory"
 * performance counters for this process's instance. GetReport appends the sections with blank
 * lines between them. It swallows any failure and returns whatever text was built up to that
 * point. The class is exposed to COM through the IReportData interface.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Melnotro.CrashReport.Imports;

namespace Melnotro.CrashReport
{
    [ComVisible(true)]
    public class CustomReportData : IReportData
    {
        private const string ClrMemoryCategoryName = ".NET CLR Memory";

        /// <summary>
        /// If a section throws, the later sections are skipped and the partial text is returned.
        /// That text may be an empty string.
        /// </summary>
        public string GetReport()
        {
            var builder = new StringBuilder();
            try
            {
                AppendGuiObjectsReport(builder);
                builder.AppendLine();

                AppendMemoryReport(builder);
                builder.AppendLine();

                AppendClrMemoryReport(builder);
            }
            catch
            {
            }
            return builder.ToString();
        }

        private void AppendGuiObjectsReport(StringBuilder builder)
        {
            builder.AppendLine("// GUI objects");
            // GetGuiResources returns the number of GUI object handles of the kind selected by the
            // User or Gdi flag for the given process handle.
            builder.AppendLine(
                $"user objects : {User32Dll.GetGuiResources(Process.GetCurrentProcess().Handle, (uint)GuiResourceUsage.User)}");
            builder.AppendLine(
                $"gdi objects  : {User32Dll.GetGuiResources(Process.GetCurrentProcess().Handle, (uint)GuiResourceUsage.Gdi)}");
        }

        private void AppendMemoryReport(StringBuilder builder)
        {
            builder.AppendLine("// Memory");
            // Sizes are in bytes. GetTotalMemory(false) does not force a collection, so it can
            // include garbage not yet reclaimed.
            builder.AppendLine($"virtual memory  : {Process.GetCurrentProcess().VirtualMemorySize64}");
            builder.AppendLine($"private memory  : {Process.GetCurrentProcess().PrivateMemorySize64}");
            builder.AppendLine($"gc total memory : {GC.GetTotalMemory(false)}");
        }

        private void AppendClrMemoryReport(StringBuilder builder)
        {
            // ToList runs the lazy iterator once, so every counter is read and disposed before Any
            // and Max look at the list.
            var counters = GetCategoryCounters(ClrMemoryCategoryName, GetInstanceName()).ToList();
            if (counters.Any())
            {
                // Names are padded to the longest one so the values line up. With a longest name
                // of 20 characters, every name becomes 20 wide. Values use fixed-point format.
                var maxNameLength = counters.Select(counter => counter.Key.Length).Max();

                builder.AppendLine($"// {ClrMemoryCategoryName}");
                foreach (var counter in counters)
                {
                    builder.AppendLine($"{counter.Key.PadRight(maxNameLength)} : {counter.Value:F}");
                }
            }
        }

        /// <summary>
        /// Yields nothing when the category does not exist. Each counter is disposed right after
        /// its one read, even if NextValue throws or the consumer stops early. Because each counter
        /// is sampled only once, counters computed from two samples report 0.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, float>> GetCategoryCounters(
            string name, string instanceName)
        {
            if (!PerformanceCounterCategory.Exists(name))
            {
                yield break;
            }
            var category = new PerformanceCounterCategory(name);
            foreach (var counter in category.GetCounters(instanceName))
            {
                try
                {
                    yield return new KeyValuePair<string, float>(counter.CounterName, counter.NextValue());
                }
                finally
                {
                    counter.Dispose();
                }
            }
        }

        /// <summary>
        /// The instance name is the executable's file name without its extension, so a module at
        /// C:\Apps\Tool.exe gives "Tool".
        /// </summary>
        private static string GetInstanceName()
        {
            var moduleName = Process.GetCurrentProcess().MainModule.FileName;
            return Path.GetFileNameWithoutExtension(moduleName);
        }
    }
}
