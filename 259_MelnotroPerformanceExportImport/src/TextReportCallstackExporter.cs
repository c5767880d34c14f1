/*
 * Renders a human-readable report in three parts. First comes a padded name/value table of
 * selected parameters plus the number of callstacks. Next comes a list of loaded module paths.
 * Last comes each callstack with its thread, its capture time relative to the first callstack, and
 * its numbered frames. ExportToText gathers modules with GetCallstackModules and orders stacks
 * with GetSortedCallstacks before passing them to the writers. Empty frames are skipped because
 * the constructor turns that option on.
 */
namespace Melnotro.Performance.ExportImport
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Linq;

    using Melnotro.Performance.Common;
    using Melnotro.Performance.Contracts;


    /// <inheritdoc cref="CallstackExporter" />
    /// <summary>
    /// Exports callstack report as text. Parameters are exported to text as well.
    /// </summary>
    public sealed class TextReportCallstackExporter : CallstackTextExporter
    {
        /// <summary>
        /// Pairs a display label with its formatted value for one row of the parameter table.
        /// </summary>
        private readonly struct ParamNameValue
        {
            public readonly string Name;
            public readonly string Value;

            public ParamNameValue(string name, string value)
            {
                Name = name;
                Value = value;
            }
        }


        /// <inheritdoc />
        public TextReportCallstackExporter()
            : base(skipEmptyFrames: true)
        {
        }


        /// <summary>
        /// Only the keys listed in the switch are kept, each under a display label. Any other key
        /// is dropped, and so is any row whose value comes out null.
        /// </summary>
        private static ICollection<ParamNameValue> GetTextParameters(IParameters parameters)
        {
            List<ParamNameValue> paramsText = new List<ParamNameValue>(parameters.Count);
            for (int i = 0; i < parameters.Count; i++)
            {
                string key = parameters.GetKey(i);
                IParameterValue value = parameters.GetValue(i);

                string? paramName = null;
                string? paramValue = null;
                
                switch (key)
                {
                // The stored integer is read as DateTime ticks and printed with the invariant
                // culture, so the text does not depend on the machine's locale.
                case "TimeStamp": paramName = "Date/time"; paramValue = new DateTime(value.AsInteger()).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
                case "TargetProcess": paramName = "Target process"; paramValue = value.AsString(); break;
                case "ComputerName": paramName = "Computer name"; paramValue = value.AsString(); break;
                case "UserName": paramName = "User name"; paramValue = value.AsString(); break;
                case "WindowsVersionString": paramName = "Windows version"; paramValue = value.AsString(); break;
                case "TotalPhysicalMemory": paramName = "Total physical memory"; paramValue = MiscExtensions.ToStringByteSize(value.AsInteger()); break;
                case "FreePhysicalMemory": paramName = "Free physical memory"; paramValue = MiscExtensions.ToStringByteSize(value.AsInteger()); break;
                case "TotalDiskSpace": paramName = "Total disk space"; paramValue = MiscExtensions.ToStringByteSize(value.AsInteger()); break;
                case "FreeDiskSpace": paramName = "Free disk space"; paramValue = MiscExtensions.ToStringByteSize(value.AsInteger()); break;
                case "GDIHandlesCount": paramName = "GDI handles"; paramValue = value.AsInteger().ToString(); break;
                }

                if (!string.IsNullOrEmpty(paramName) && (paramValue != null))
                    paramsText.Add(new ParamNameValue(paramName, paramValue));
            }
            return paramsText;
        }


        /// <summary>
        /// The callstack-count row is appended last. ExportToText calls this only after checking
        /// that the list is non-empty, so that row is always present and Max never sees an empty
        /// list.
        /// </summary>
        private static void WriteParametersText(StringBuilder sb, IParameters parameters, ICallstackList? callstacks)
        {
            ICollection<ParamNameValue> paramList = GetTextParameters(parameters);
            if (callstacks != null && callstacks.Count > 0)
                paramList.Add(new ParamNameValue("Callstacks captured", callstacks.Count.ToString()));

            // Names are padded to the longest one so that every " : " lines up. For example, with
            // "User name" (9 characters) and "Total physical memory" (21 characters), the shorter
            // name gets 12 spaces.
            int maxNameLen = paramList.Max(p => p.Name.Length);
            foreach (var param in paramList)
                sb.AppendLine($"{param.Name.PadRight(maxNameLen)} : {param.Value}");
        }


        private static void WriteModulesText(StringBuilder sb, IEnumerable<ModuleInfo> modules)
        {
            // The leading "\n" leaves a blank line before the heading.
            sb.AppendLine("\nLoaded modules");
            foreach (var m in modules)
            {
                sb.AppendLine(m.LoadPath);
            }
        }


        private void WriteStacksText(StringBuilder sb, IList<ICallstack> callstacks)
        {
            long baseTimeStamp = 0;
            // ReSharper disable ForCanBeConvertedToForeach :: for speed.
            for (int iStack = 0; iStack < callstacks.Count; iStack++)
            {
                ICallstack callstack = callstacks[iStack];

                // The first callstack with a nonzero timestamp is the time origin, so a later one
                // taken 15000 ticks after it shows a capture time of 1.500.
                if (baseTimeStamp == 0)
                    baseTimeStamp = callstack.TimeStamp;
                string captureTime = new TimeSpan(callstack.TimeStamp - baseTimeStamp).TotalMilliseconds.ToString("#0.000");

                sb.AppendLine($"\nCallstack {iStack + 1} for thread Id{callstack.SourceThreadId}, capture time {captureTime}");

                // Frame numbers are padded to the width of the frame count, so with 120 frames,
                // frame 7 prints as "  7".
                int idxMaxLength = callstack.Frames.Count.ToString().Length;
                for (int iFrame = 0; iFrame < callstack.Frames.Count; iFrame++)
                {
                    ICallstackFrame frame = callstack.Frames[iFrame];
                    // Skipped frames keep their places in the numbering, so gaps appear where
                    // empty frames were.
                    if (SkipEmptyFrames && frame.IsEmpty)
                        continue;

                    sb.AppendLine($"{(iFrame + 1).ToString().PadLeft(idxMaxLength)} {frame.NameWithSourceLocation}");
                }
            }
            // ReSharper restore ForCanBeConvertedToForeach
        }


        /// <inheritdoc />
        public override string ExportToText(ICallstackList callstacks, IParameters parameters)
        {
            // Empty input yields an empty string, and no parameters are written.
            if (callstacks.Count == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();

            if (parameters != null)
                WriteParametersText(sb, parameters, callstacks);

            if (callstacks != null)
            {
                Dictionary<long, ModuleInfo> modules = GetCallstackModules(callstacks);
                WriteModulesText(sb, modules.Values);

                List<ICallstack> stacks = GetSortedCallstacks(callstacks);
                WriteStacksText(sb, stacks);
            }

            return sb.ToString();
        }
    }
}
