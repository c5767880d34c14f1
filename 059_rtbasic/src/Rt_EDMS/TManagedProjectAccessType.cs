namespace Rt_EDMS
{
    /// <summary>
    /// How a managed project may be reached; crosses as the projects service's integer value.
    /// </summary>
    public enum TManagedProjectAccessType
    {
    }
}
