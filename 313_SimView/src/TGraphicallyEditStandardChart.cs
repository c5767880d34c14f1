/*
 * Standard chart edit handler inheriting all TGraphicallyEditChart behavior unchanged.
 */
namespace SimView
{
    public class TGraphicallyEditStandardChart : TGraphicallyEditChart
    {
    }
}
