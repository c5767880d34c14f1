using PCB;

namespace PatternsGen.Classes.Providers;

/// <summary>
///     A class to provide primitives.
/// </summary>
internal abstract class AbstractPrimitiveProvider
{
    /// <summary>
    ///     Gets a list of primitives.
    /// </summary>
    /// <param name="layers">Printed Electronics layer set.</param>
    /// <returns>Returns a list of primitives.</returns>
    public virtual List<IPCB_Primitive> CollectPrimitives(
        IPCB_LayerSet layers
    )
    {
        // Null here; the tools read Count on the result, so a provider must override this.
        return null;
    }
}
