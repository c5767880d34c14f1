/*
 * Exposes an IDXPUtilsWrapper whose IsMelnotroViewer flag is always false.
 */
using Melnotro.Sch.Interfaces.Core;

namespace Melnotro.Sch.Base.InternalImplementations;

public sealed class InternalDXPUtilsWrapper : IDXPUtilsWrapper
{
    public bool IsMelnotroViewer { get; } = false;
}
