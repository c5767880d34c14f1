namespace ComponentSync.Server;

/// <summary>
/// The server a configuration synchronizes to, as the destination chooser names it.
/// </summary>
public class DestinationServerInfo
{
}
