/*
 * Standard plot edit handler inheriting all TGraphicallyEditPlot behavior unchanged.
 */
namespace SimView
{
    public class TGraphicallyEditStandardPlot : TGraphicallyEditPlot
    {
    }
}
