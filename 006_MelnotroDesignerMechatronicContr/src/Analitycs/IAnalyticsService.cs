/*
 * Contract for the analytics sink: callers set context properties for the product, MCAD host, user
 * and PDM, then report ids such as those in Events through the Track methods.
 */
namespace Melnotro.Designer.Mechatronic.Contracts.Analitycs;

public interface IAnalyticsService
{
    string ProductVersion { get; set; }

    string MCADType { get; set; }

    string MCADVersion { get; set; }

    string Organisation { get; set; }

    string UserId { get; set; }

    string UserName { get; set; }

    string UserEmail { get; set; }

    bool? IsOnPermServer { get; set; }

    bool? IsMelnotroUser { get; set; }

    string PdmName { get; set; }

    bool IsEnabled { get; }

    void TrackEvent(string eventId);

    void TrackValue(string valueId, long value);

    /// <summary>
    /// Start and stop are matched by processName, so both calls must pass the same string.
    /// </summary>
    void TrackProcessStart(string processName);

    void TrackProcessStop(string processName);

    string InstallationID { get; }
}
