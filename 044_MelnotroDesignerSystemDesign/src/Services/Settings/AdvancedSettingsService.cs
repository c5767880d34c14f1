using System.ComponentModel.Composition;
using RT_ClientServerInterface;

namespace Melnotro.Designer.SystemDesign.Services.Settings
{
    /// <summary>
    /// Reads the advanced settings from the internal options named after them; an option that is
    /// not set leaves its setting at 0.
    /// </summary>
    [Export(typeof(IAdvancedSettingsService))]
    internal class AdvancedSettingsService : IAdvancedSettingsService
    {
        internal const string RebuildSegmentsCountOption = @"SystemDesigner.Connection.RebuildSegmentsCount";

        public ConnectionSettings Connection { get; } = new ConnectionSettings();

        public void Initialize(IInternalOptions options)
        {
            if (options.OptionExists(RebuildSegmentsCountOption))
            {
                Connection.RebuildSegmentsCount = options.ReadInteger(RebuildSegmentsCountOption);
            }
        }
    }
}
