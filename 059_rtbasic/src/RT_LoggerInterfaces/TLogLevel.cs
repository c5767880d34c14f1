namespace RT_LoggerInterfaces
{
    /// <summary>
    /// Severity of a host log entry, from the most to the least severe.
    /// </summary>
    public enum TLogLevel
    {
        TLOG_FATAL,
        TLOG_ERROR,
        TLOG_WARN,
        TLOG_INFO,
        TLOG_DEBUG,
        TLOG_TRACE,
    }
}
