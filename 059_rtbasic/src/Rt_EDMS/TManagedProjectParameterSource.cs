namespace Rt_EDMS
{
    /// <summary>
    /// Where a managed project's parameter comes from: the project itself, a parameter generic to
    /// managed projects or one specific to this project. Crosses as the projects service's integer
    /// value.
    /// </summary>
    public enum TManagedProjectParameterSource
    {
        eProject,
        eManagedProjectParameter_Generic,
        eManagedProjectParameter_Specific
    }
}
