/*
 * Contract for any type that exposes one IProject through a read-only property.
 */
using RT_Workspace;

namespace BelviMex.VariantManager.Interfaces;

public interface IProjectProvider
{   
    IProject       Project { get; }
}
