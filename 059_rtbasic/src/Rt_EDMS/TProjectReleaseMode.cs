namespace Rt_EDMS
{
    /// <summary>
    /// How a project is released (written from 167, which keeps a project's mode; no mode set is
    /// the only value its files name).
    /// </summary>
    public enum TProjectReleaseMode
    {
        eprmNone,
    }
}
