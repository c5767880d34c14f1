namespace Melnotro.Sch.Core.Design
{
    /// <summary>
    /// Helpers on the state of core objects, read statically by the entries.
    /// </summary>
    public static class CoreObjectStateHelper
    {
    }
}
