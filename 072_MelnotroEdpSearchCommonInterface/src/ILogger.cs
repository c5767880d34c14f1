namespace Melnotro.Edp.Search.Common.Interfaces;

/// <summary>
/// The searches' log: messages by level, an exception after its optional message, debug text
/// formatted from parameters or written on a condition.
/// </summary>
public interface ILogger
{
    void Fatal(string message);

    void Info(string message);

    void Debug(string message);

    void Trace(string message);

    void Debug(string message, params object[] parameters);

    void Fatal(Exception exception, string message = null);

    void Debug(Exception exception, string message = null);

    void Trace(Exception exception, string message = null);

    void DebugIf(bool condition, string message);
}
