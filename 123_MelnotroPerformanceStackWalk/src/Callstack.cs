using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Melnotro.Performance.StackWalk
{
    /// <summary>
    /// Represents the callstack of the source thread
    /// </summary>
    public sealed class Callstack : ICallstack
    {
        private readonly IList<ICallstackFrame> frames = new List<ICallstackFrame>();
        private readonly IList<IModuleInfo> modules = new List<IModuleInfo>();
        private IParameters parameters = new Parameters();

        /// <summary>
        /// Initializes a new instance of the <see cref="Callstack"/> class.
        /// </summary>
        /// <param name="sourceThreadId">The source thread identifier.</param>
        /// <param name="timestamp">The timestamp when callstack was captured.</param>
        public Callstack(int sourceThreadId, long timestamp)
        {
            SourceThreadId = sourceThreadId;
            TimeStamp = timestamp;
        }

        #region Implementation

        /// <summary>
        /// Clears the module informations.
        /// </summary>
        public void ClearModuleInfos()
        {
            // Frames keep their own module references, so they are cleared first; otherwise frames
            // would still point at modules no longer listed in Modules.
            foreach (var frame in frames)
                frame.ModuleInfo = null;
            modules.Clear();
        }

        #region ICallstack Members

        /// <summary>
        /// Gets the frames of the callstack.
        /// </summary>
        /// <value>
        /// The frames of the callstack.
        /// </value>
        public IList<ICallstackFrame> Frames => frames;

        /// <summary>
        /// Gets the loaded modules during callstack sampling.
        /// </summary>
        /// <value>
        /// The loaded modules during callstack sampling.
        /// </value>
        public IList<IModuleInfo> Modules => modules;

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        public IParameters Parameters => parameters;

        /// <summary>
        /// Gets the source thread id.
        /// </summary>
        /// <value>
        /// The source thread id.
        /// </value>
        public int SourceThreadId { get; }

        /// <summary>
        /// Gets the timestamp when callstack was captured.
        /// </summary>
        /// <value>
        /// The timestamp when callstack was captured.
        /// </value>
        public long TimeStamp { get; }

        string ICallstack.ToString(bool includeFrameIndex, bool includeMethodName, bool includeSourceLocation)
        {
            var result = new StringBuilder();
            // Frames are numbered from 1, and the last line gets no trailing newline, so three
            // frames produce "1 ...", "2 ...", "3 ..." with exactly two line breaks.
            for (var i = 0; i < frames.Count; i++)
            {
                var line = includeFrameIndex ? $"{i + 1} " : string.Empty;
                line += frames[i].ToString(includeMethodName, includeSourceLocation);
                if (i == frames.Count - 1)
                    result.Append(line);
                else
                    result.AppendLine(line);
            }
            return result.ToString();
        }

        /// <inheritdoc />
        public bool IsEqualTo(ICallstack argOther)
        {
            // The count, thread and timestamp checks run first because they are cheap, and
            // matching counts also keep the indexed loops below within range.
            if (argOther == null || Frames.Count != argOther.Frames.Count || Modules.Count != argOther.Modules.Count ||
                SourceThreadId != argOther.SourceThreadId || TimeStamp != argOther.TimeStamp)
                return false;
            // Check frames
            for (var i = 0; i < Frames.Count; i++)
            {
                if (!Frames[i].IsEqualTo(argOther.Frames[i]))
                    return false;
            }
            // Modules are compared by position, so the same modules listed in a different order
            // are not equal.
            for (var i = 0; i < Modules.Count; i++)
            {
                if (!Modules[i].IsEqualTo(argOther.Modules[i]))
                    return false;
            }

            // Parameters are compared last, after every frame and module has matched.
            return Parameters.IsEqualTo(argOther.Parameters);
        }

        #endregion

        #endregion
    }
}
