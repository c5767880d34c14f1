using System;

namespace Melnotro.Infrastructure.UndoRedo
{
    /// <summary>
    /// An open undo scope: Complete keeps what was recorded in it; disposing it without Complete
    /// takes the recorded changes back.
    /// </summary>
    public interface IUndoScope : IDisposable
    {
        void Complete();
    }
}
