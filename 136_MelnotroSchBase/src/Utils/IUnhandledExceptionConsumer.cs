namespace Melnotro.Sch.Base.Utils
{
    /// <summary>
    /// Takes an exception nothing else handled (a failed background load of a project's sheets),
    /// as the host registers it.
    /// </summary>
    public interface IUnhandledExceptionConsumer
    {
        void Process(Exception exception);
    }
}
