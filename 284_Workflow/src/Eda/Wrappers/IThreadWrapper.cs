/*
 * Declares a Sleep that takes a TimeSpan, behind an interface.
 */
using System;

namespace Workflow.EDA.Wrappers
{
    public interface IThreadWrapper
    {
        void Sleep(TimeSpan timeout);
    }
}
