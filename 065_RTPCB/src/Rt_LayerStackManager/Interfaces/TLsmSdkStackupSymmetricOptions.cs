namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// Passed to the stackup editor as is: which half (or the whole stackup) is mirrored onto the other side.
    /// </summary>
    public enum TLsmSdkStackupSymmetricOptions
    {
        MirrorTopHalfDown,
        MirrorBottomHalfUp,
        MirrorAllDown,
        MirrorAllUp,
    }
}
