/*
 * Base drawing handler whose paint, update and highlight hooks do nothing; subclasses override
 * only the hooks their primitive kind needs.
 */
using SDFInterfaces;

namespace SimView
{
    public class TDrawPrimitive
    {
        public virtual void Export_ToScreen_Paint(IPrimitive argPrimitive, IPainter painter)
        {
        }

        public virtual void Export_ToScreen_Update(IPrimitive argPrimitive, double argNewXPlotValue, IPainter painter)
        {
        }

        public virtual void Export_ToScreen_HighLight(IPrimitive argPrimitive, bool hide, IPainter painter)
        {
        }
    }
}
