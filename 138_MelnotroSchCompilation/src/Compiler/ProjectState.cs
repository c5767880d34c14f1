/*
 * Lists the states a project can be in, from unknown through open, loading and loaded to closed.
 */
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Graph;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Compiler
{
    public enum ProjectState
    {
        /// <summary>
        /// As the first member, eUnknown is the enum's zero default value.
        /// </summary>
        eUnknown,
        eOpen,
        eLoading,
        eLoaded,
        eClosed
    }
}
