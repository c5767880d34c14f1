/*
 * Declares an extension that creates a design variant from an id and name.
 */
using RT_PCB;

namespace Melnotro.PCB.FullComponents
{
    public interface IPCB_DesignVariants_Extender
    {
        IPCB_DesignVariant NewVariant(string variantId, string name);
    }
}
