/*
 * Declares a captured call stack: its frames and module list, attached parameters, and the source
 * thread and timestamp of the capture.
 */
using System.Collections.Generic;

namespace Melnotro.Performance {
    public interface ICallstack {
        IList<ICallstackFrame> Frames { get; }
        IList<IModuleInfo> Modules { get; }

        IParameters Parameters { get; }

        int SourceThreadId { get; }
        long TimeStamp { get; }

        void ClearModuleInfos ();

        string ToString (bool includeFrameIndex = true, bool includeMethodName = true, bool includeSourceLocation = true);

        bool IsEqualTo (ICallstack other);
    }
}
