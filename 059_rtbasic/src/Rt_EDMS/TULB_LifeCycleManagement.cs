namespace Rt_EDMS
{
    /// <summary>
    /// How a life cycle definition is managed; its callers read the values by number.
    /// </summary>
    public enum TULB_LifeCycleManagement
    {
    }
}
