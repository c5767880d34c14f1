/*
 * Holds an application name. Default is the base directory's last folder, with a trailing
 * backslash trimmed so GetFileName isn't empty.
 */
namespace Melnotro.Rest.Http.HostApplicationName;

public sealed class HostApplicationName
{
    public static HostApplicationName Default { get; set; } = new(Path.GetFileName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\')));

    public HostApplicationName(string value)
        => Value = value;

    public string Value { get; }
}
