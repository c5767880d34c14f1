using System;
using System.Runtime.InteropServices;

namespace Images
{
    /// <summary>
    /// Element type of TImageLocations; no caller names a member.
    /// </summary>
    public enum TImageLocationsValues : byte
    {
    }
}
