using System;
using Melnotro.Edp.Interfaces.Utils.CursorManager;

namespace Melnotro.Edp.Classes.Utils.CursorManager
{
    /// <summary>
    /// The cursor manager of a process without a screen (the schematic standalone process): no
    /// cursor is shown, and the returned object has nothing to put back.
    /// </summary>
    public class FakeCursorManager : ICursorManager
    {
        public IDisposable ShowCursor(CursorType cursorType) => new NoCursor();

        public IDisposable ShowWaitCursor() => ShowCursor(CursorType.Wait);

        private sealed class NoCursor : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }
}
