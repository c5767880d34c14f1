namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// The result a stack object's unused-stub query gives when it cannot find the stub.
    /// </summary>
    public static class TBackDrill
    {
        public const int Error = -1;
    }
}
