namespace Melnotro.Controls.Wpf.Reporting
{
    /// <summary>A sink for the UI log; <see cref="UILogger"/> passes each entry to every sink added to it.</summary>
    public interface ILogger
    {
        void Debug(string message);

        void Info(string message);

        void Error(string message);
    }
}
