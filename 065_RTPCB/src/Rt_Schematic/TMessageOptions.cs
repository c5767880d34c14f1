namespace Rt_Schematic;

/// <summary>
/// The hot-spot engine's robot messages that part 137's union editor sends about each object of a
/// group it moves: out of the hot spots while moved, back in after a move, the old spots restored
/// after a cancelled one. No file gives their numbers; they follow SCHInterfaces.SchEventId's last.
/// </summary>
public static class TMessageOptions
{
    public const ushort HOTSPOTENGINE_REMOVEOBJECTFROMHOTSPOTS = 0x15;
    public const ushort HOTSPOTENGINE_ADDOBJECTTOHOTSPOTS = 0x16;
    public const ushort HOTSPOTENGINE_RESTOREHOTSPOT = 0x17;
}
