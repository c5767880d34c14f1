using RT_Importer;

namespace SDKImporter.LogReport
{
    /// <summary>
    /// Which kinds of texts the report writes: by default errors and warnings, not events
    /// (the defaults the importers' options read their preferences with).
    /// </summary>
    public class LogReportOption : ILogReportOption
    {
        private bool logAllErrors;
        private bool logAllWarnings;
        private bool logAllEvents;

        public LogReportOption()
        {
            SetState_Default();
        }

        public bool Get_LogAllErrors() { return logAllErrors; }

        public bool Get_LogAllWarnings() { return logAllWarnings; }

        public bool Get_LogAllEvents() { return logAllEvents; }

        public void Set_LogAllErrors(bool argValue) { logAllErrors = argValue; }

        public void Set_LogAllWarnings(bool argValue) { logAllWarnings = argValue; }

        public void Set_LogAllEvents(bool argValue) { logAllEvents = argValue; }

        public void SetState_Default()
        {
            logAllErrors = true;
            logAllWarnings = true;
            logAllEvents = false;
        }
    }
}
