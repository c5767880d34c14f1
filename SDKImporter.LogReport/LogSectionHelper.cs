using RT_Importer;

namespace SDKImporter.LogReport
{
    /// <summary>
    /// What the importers log through: formatted errors, warnings, events and sub-sections of a section.
    /// </summary>
    public static class LogSectionHelper
    {
        public static void AddError(this ILogSection section, string format, params object[] args)
        {
            section.AddLogText(TLogTextType.eLogTextType_Error, Format(format, args));
        }

        public static void AddWarning(this ILogSection section, string format, params object[] args)
        {
            section.AddLogText(TLogTextType.eLogTextType_Warning, Format(format, args));
        }

        public static void AddEvent(this ILogSection section, string format, params object[] args)
        {
            section.AddLogText(TLogTextType.eLogTextType_Event, Format(format, args));
        }

        public static ILogSection AddSubSection(ILogSection section, string format, params object[] args)
        {
            return section.AddSubSection(Format(format, args));
        }

        // A text given without arguments is taken as it is, so braces in it are kept.
        private static string Format(string format, object[] args)
        {
            return args == null || args.Length == 0 ? format : string.Format(format, args);
        }
    }
}
