using System;

namespace Melnotro.ActiveBOM.Server.Common
{
    /// <summary>
    /// A nested Begin/End update block (BeginEndUpdate).
    /// </summary>
    public interface IUpdatingController
    {
        event EventHandler<UpdatingEventArgs> StateChanged;
        void Begin();
        void End();
        bool IsPerformingNow { get; }
    }
}
