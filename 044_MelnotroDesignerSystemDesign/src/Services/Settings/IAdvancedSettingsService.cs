using RT_ClientServerInterface;

namespace Melnotro.Designer.SystemDesign.Services.Settings
{
    /// <summary>
    /// The system designer's advanced settings, read once from the client's internal options.
    /// </summary>
    public interface IAdvancedSettingsService
    {
        ConnectionSettings Connection { get; }

        void Initialize(IInternalOptions options);
    }

    /// <summary>
    /// How a dragged connection is rerouted: with a count above 0 only that many of its last
    /// segments are rebuilt, with 0 the whole connection.
    /// </summary>
    public class ConnectionSettings
    {
        public int RebuildSegmentsCount { get; set; }
    }
}
