/*
 * Position of an insert relative to a reference: before it, after it, or in it.
 */
namespace Melnotro.LayerStackManager.Services;

public enum LayerStackInsertDirection
{
    Before = 0,
    After = 1,
    In = 2
}
